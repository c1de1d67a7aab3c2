/*
 * Controls a pulsed infrared laser through a network controller proxy, implementing the
 * IRLaserCtrl hooks for connecting, startup, start and stop, emit mode, pulse parameters and
 * asynchronous tuning. RunConnect builds the proxy from the configured address, checks it with
 * TestConnection and loads factory limits through FetchParameterLimits, and only then marks the
 * instance connected; most operations check that flag first. Connect, startup, start and stop, and
 * the tune work item run their device calls under lock(this). Alarm handling goes through
 * TryAlarms, which tolerates only the laser_emission_in_progress alarm. Tuning runs on a
 * thread-pool work item: ASyncSetWavelength queues it, and ASyncSetWaveLengthComplete waits on
 * tuneComplete and surfaces any stored exception.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lorvovia.Metric;
using System.Globalization;


#endregion Using Directives

namespace Lorvovia.IRLaserCtrl
{
    // -------------------------------------------------------------------------------- IRLaserCtrlBlockIXROTOR15
    public class IRLaserCtrlBlockIXROTOR15 : IRLaserCtrl, ILaserPulseLimits
    {

        // -------------------------------------------------------------------------------- DerivedSettings
        [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LaserConfigBlockIXROTOR15")]
        public class Configuration : LaserConfig
        {
            /// <summary>
            /// Serialized under the element name NetworkAddress, and passed unchanged to the proxy
            /// constructor in RunConnect.
            /// </summary>
            [System.Xml.Serialization.XmlElement("NetworkAddress")]
            public string URL { get; set; }
        }

        // --------------------------------------------------------------------------- members
        protected Configuration Config { get; set; }
        /// <summary>
        /// Created in RunConnect and set back to null when connecting fails and in Disconnect. Most
        /// methods call it directly, so they depend on RunConnect having succeeded or on their
        /// IsConnected checks.
        /// </summary>
        protected Block.SELDERO.Controller.Proxy proxy;
        /// <summary>
        /// Read by FetchParameterLimits. Its duty-cycle limit and pulse-duration bounds seed the
        /// three limit ranges.
        /// </summary>
        protected Block.SELDERO.Controller.FactorySettingsType factorySettings;
        /// <summary>
        /// ASyncSetWavelength overwrites this with the hardware wavenumber before tuning, and
        /// RunStartLaser reuses it so the laser starts at the last requested position.
        /// </summary>
        protected double m_lastWavenumber = 1460.0;     //  Default wavenumber on startup
        /// <summary>
        /// Signaled whenever no tune work item is running. It starts signaled so the first
        /// ASyncSetWavelength does not block. It is reset before a work item is queued and set
        /// again in that item's finally, or at once if queueing fails.
        /// </summary>
        protected System.Threading.ManualResetEvent tuneComplete = new ManualResetEvent(true);
        /// <summary>
        /// Raised by ASyncSetWavelength while it waits for a previous tune, then lowered.
        /// Parameters named cxEvent in TrapFPGAErrorAndRetry and RunStartup hide this field.
        /// </summary>
        protected System.Threading.ManualResetEvent cxEvent = new ManualResetEvent(false);
        /// <summary>
        /// Holds the last emit mode set or read. It stays null until SetEmitMode or GetEmitMode
        /// succeeds.
        /// </summary>
        protected EmitMode? cachedEmitMode = null;

        /// <summary>
        /// Becomes true only after RunConnect has created the proxy, passed TestConnection and
        /// fetched limits. It is cleared when connecting fails and in Disconnect's finally.
        /// </summary>
        protected bool m_bConnected;
        /// <summary>
        /// Holds the failure of the latest tune work item and is cleared before each queueing.
        /// ASyncSetWaveLengthComplete reads it only after waiting on tuneComplete, so it reflects a
        /// finished work item.
        /// </summary>
        protected Exception asyncTuneException;



        /// <summary>  Empty constructor  </summary>
        public IRLaserCtrlBlockIXROTOR15()
        {
        }

        // -------------------------------------------------------------------------------- 
        #region ILaserPluseLimits

        // --------------------------------------------------------------------------- properties
        private Range LimitsPulseRateHz { get; set; }

        /// <summary>
        /// Nanoseconds, taken from the factory pulse-duration bounds and then adjusted by
        /// CheckConfigPulseWidthLimits.
        /// </summary>
        private Range LimitsPulseWidthNanoSec { get; set; }

        /// <summary>
        /// Percent, from 0 up to the factory duty-cycle limit, or 0 when the device reports no
        /// limit.
        /// </summary>
        private Range LimitsDutyCyclePercent { get; set; }

        #endregion ILaserPluseLimits


        // -------------------------------------------------------------------------------- 
        // Common alarm checking and clearing...   NOTE:  Must be called from a locked section.
        protected void TryAlarms()
        {
            // Polls alarms until no critical or error alarm remains. Any critical or error alarm
            // other than laser_emission_in_progress throws at once. If only that alarm is present,
            // it is cleared and polled again every 100 ms, and after five seconds the deadline
            // makes it throw as well.
            var until = DateTime.Now + TimeSpan.FromSeconds(5.0);
            while (true)
            {
                LogMethod("Proxy.GetAlarms");
                var result = proxy.GetAlarms();
                LogResult(((result == null) || (result.Count < 1)) ? "<none>" : string.Join(", ", result));

                // The success path: an empty list, or one holding only non-critical and non-error
                // alarms, returns without clearing anything.
                if (!(from alarm in result where alarm.IsCritical() || alarm.IsError() select alarm).Any())
                    break;      // Okay, we're done; check passes...

                // The inner query keeps critical and error alarms, and the outer query drops
                // laser_emission_in_progress. For example, a list holding only that alarm, flagged
                // as an error, skips this block and is cleared and retried below until the
                // deadline.
                if ((from alarm in
                         (from alarm in result where alarm.IsCritical() || alarm.IsError() select alarm)
                     where alarm != Block.SELDERO.Controller.AlarmType.laser_emission_in_progress
                     select alarm).Any() || (DateTime.Now > until))
                {
                    // If any of the alarms are critical, then clear them, then stop,
                    // then report the errors to the calling application...
                    var message = "The laser is reporting the following problems: \r\n";
                    // The message lists every alarm returned, including non-critical ones, not
                    // only those that triggered the throw.
                    foreach (var item in result)
                        message = message + item.ToString() + "\r\n";

                    // A failure to clear is appended to the message instead of being thrown, so
                    // the caller still receives the alarm list.
                    try
                    {
                        LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                        proxy.ClearAlarms();
                    }
                    catch (Exception ex)
                        { message = message + ex.Message + "\r\n"; }

                    throw new Exception(message);
                }

                // Otherwise, clear alarms...
                LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                proxy.ClearAlarms();
                // There is a 100 ms pause between polls, so the five-second deadline allows
                // roughly fifty clear-and-poll rounds.
                Thread.Sleep(TimeSpan.FromMilliseconds(100.0));
            }
        } // TryAlarms



        // --------------------------------------------------------------------------- Trap FPGA error and retry
        // Execute 'action' traping and retrying on exception...
        protected void TrapFPGAErrorAndRetry(Action action, System.Threading.WaitHandle cxEvent, TimeSpan timeout)
        {
            // Runs action once. Only the messages 'no connection to fpga' and 'not ready' lead to
            // retries; any other exception is rethrown unchanged, with its stack intact.
            try
            {
                action();
            }
            catch (Exception ex)
            {
                LogLine(string.Format(" ** Trapped exception: {0} ** ", ex.Message ?? "<null>"));
                // The message is trimmed and compared case-insensitively, so surrounding
                // whitespace or a different letter case from the device still matches.
                var message = ex.Message.Trim();

                if (string.Equals(message, "no connection to fpga", StringComparison.InvariantCultureIgnoreCase)
                 || string.Equals(message, "not ready", StringComparison.InvariantCultureIgnoreCase))
                {   // Retry...
                    // The deadline is checked only after a retry has failed, so the last attempt
                    // can start just before the deadline.
                    var until = DateTime.Now + timeout;

                    while (true)
                    {
                        try
                        {
                            LogLine(ex);
                            LogLine("** Retrying **");
                            // Each retry first waits up to 100 ms on the handle. If the handle is
                            // signaled, the method returns without running action and without
                            // throwing. With a null handle, a fresh unsignaled event is used, so
                            // the wait always times out and acts as a 100 ms delay.
                            if (!(cxEvent ?? new ManualResetEvent(false)).WaitOne(TimeSpan.FromMilliseconds(100.0)))
                            {
                                // Alarms are cleared before every retry of action.
                                LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                                proxy.ClearAlarms();
                                action();
                                return;
                            }
                            return;  // Cancelled (silently exit for now)
                        }
                        catch (Exception ex2)
                        {
                            LogLine(string.Format(" ** New exception (inside trap): {0} ** ", ex2.Message ?? "<null>"));
                            // Retries continue until the deadline passes, and then the first
                            // exception is thrown, not the latest one. For example, with a 20 s
                            // timeout and attempts that fail at once, a retry runs about every 100
                            // ms for 20 s.
                            if (DateTime.Now > until)
                                throw ex;   // fall-through and retrhow ex.
                        }
                    }
                }
                else
                    throw;
            }
        } // TrapFPGAErrorAndRetry


        // --------------------------------------------------------------------------- FetchParameterLimits
        private void FetchParameterLimits()
        {
            // Builds the three limit ranges from the factory settings and then narrows them with
            // configuration values. Any failure, including a missing proxy, is wrapped in one
            // 'Error querying parameter limits' exception.
            try
            {
                if (proxy == null)
                    throw new Exception("No connection.");

                lock (this)
                {
                    LogMethod("Proxy.GetFactorySetttings");
                    // Only the proxy call is locked; the calculations below read the stored
                    // factorySettings outside the lock.
                    factorySettings = proxy.GetFactorySetttings();
                    LogResult(factorySettings);
                }

                // A zero duty limit makes max_rate_hz zero below, which collapses the pulse-rate
                // range to 0..0.
                var max_dutycycle_percent = factorySettings.LaserDutyCycleLimit ?? 0.0;   // null -> 0.0
                // Durations arrive as strings that DurationToSeconds turns into seconds, which are
                // scaled here to nanoseconds. For example, 'PT0.00000002S' gives 2e-8 s, which is
                // 20 ns.
                var min_pulse_ns = DurationToSeconds(factorySettings.LaserPulseDurationLimit.lowerBound) * 1000000000.0;
                var max_pulse_ns = DurationToSeconds(factorySettings.LaserPulseDurationLimit.upperBound) * 1000000000.0;

                int min_dutycycle_percent = 0;
                int min_rate_hz = 0;
                // The highest rate is the one that reaches the duty limit with the shortest pulse.
                // For example, 70 percent at 20 ns gives 70e7 / 20 = 3.5e7 Hz.
                double max_rate_hz = CalcPulseRate(max_dutycycle_percent, min_pulse_ns);

                LimitsPulseRateHz = new Range(min_rate_hz, max_rate_hz);
                LimitsPulseWidthNanoSec = new Range(min_pulse_ns, max_pulse_ns);
                LimitsDutyCyclePercent = new Range(min_dutycycle_percent, max_dutycycle_percent);

                // modify limits with values from config file if present...
                if (Config.PulseRateLimitsSpecified)
                {
                    // Configuration values can only narrow the range: the minimum is raised to the
                    // configured minimum and the maximum lowered to the configured maximum. The
                    // range is never widened.
                    var limits = Config.PulseRateLimits;
                    if (limits.Minimum != null)
                        LimitsPulseRateHz.Min = Math.Max(LimitsPulseRateHz.Min, limits.Minimum.Value);
                    if (limits.Maximum != null)
                        LimitsPulseRateHz.Max = Math.Min(LimitsPulseRateHz.Max, limits.Maximum.Value);
                }

                // Apply limits changes to Block's limits:  
                // Note:  These generally don't change the active limtis, only the defaults that are presented by the device.
                //  We do this so the laser doesn't get commanded to a spec'd limit so if it does, it'll station in error fault.
                double min_d = LimitsDutyCyclePercent.Min, max_d = LimitsDutyCyclePercent.Max;
                // The helper receives both bounds by ref, and whatever it leaves in them is copied
                // back into the range.
                CheckConfigDutyCycleLimits(ref min_d, ref max_d);
                LimitsDutyCyclePercent.Min = min_d;
                LimitsDutyCyclePercent.Max = max_d;

                double min_width = LimitsPulseWidthNanoSec.Min, max_width = LimitsPulseWidthNanoSec.Max;
                // Pulse width uses the same by-ref pattern, in nanoseconds. max_rate_hz was
                // computed from the factory values before these adjustments and is not recomputed.
                CheckConfigPulseWidthLimits(ref min_width, ref max_width);
                LimitsPulseWidthNanoSec.Min = min_width;
                LimitsPulseWidthNanoSec.Max = max_width;

            }
            catch (Exception ex)
                { throw new Exception("Error querying parameter limits.", ex); }
        } // FetchParameterLimits

        // calculate duty cycle from pulse rate, pulse width(nanosec)
        private double CalcDutyCycle(double pulse_rate_hz, double pulse_width_ns)
            { return (pulse_width_ns * 1.0E-7) * pulse_rate_hz; }

        // calculate pulse rate from denominator dutycycle, numerator pulse width (nanosec)
        private double CalcPulseRate(double duty_cycle_percent, double pulse_width_ns)
            { return (duty_cycle_percent * 1.0E+7) / pulse_width_ns; }

        // convert the duration string (units of seconds) to double
        private double DurationToSeconds(Block.Common.duration obj)
        {
            // Captures the text between 'PT' and the final 'S' and parses it with the invariant
            // culture, so 'PT0.0001S' yields 1e-4. A failed match, a null object or a null string
            // all end in the catch and are rethrown with the offending text.
            try
                { return Double.Parse(Regex.Match(obj.durationStr, "PT(.+)S", RegexOptions.Singleline).Groups[1].Value, CultureInfo.InvariantCulture); }
            catch(Exception ex)
            {
                var message = string.Format("Unable to extract 'duration' from '{0}'.", ((obj == null)||(obj.durationStr==null)) ? "<null>" : obj.durationStr);
                throw new Exception(message, ex);
            }
        } // DurationToSeconds


        // convert double to duration string
        private Block.Common.duration SecondsToDuration(double seconds)
            { return new Block.Common.duration(string.Format(CultureInfo.InvariantCulture, "PT{0:0.##############################}S", seconds)); }




        // -------------------------------------------------------------------------------- GetLaserType
        public override ConfigFileLaser.LaserType LaserType { get { return ConfigFileLaser.LaserType.BLOCK_IXROTOR15; } }


        // -------------------------------------------------------------------------------- Connect
        protected override void RunConnect()
        {
            // The steps run in order under the lock: resolve the config, create the proxy, verify
            // it, load limits, and only then set m_bConnected. A failure at any step resets proxy
            // and the flag and wraps the error.
            lock (this)
            {
                try
                {
                    LogLine("++Connect()++");

                    // The loaded laser config must be this class's Configuration subtype;
                    // otherwise the 'as' cast gives null and connecting fails.
                    Config = m_fileLaserConfig.Laser as Configuration;
                    if (Config == null)
                        throw new Exception("Invalid configuration data.");

                    if (string.IsNullOrWhiteSpace(Config.URL))
                        throw new Exception("Invalid network address.");

                    LogMethod("new Block.SELDERO.Controller.Proxy", Config.URL);
                    proxy = new Block.SELDERO.Controller.Proxy(Config.URL);
                    if (proxy == null)
                        throw new Exception("Unable to create network connection.");
                        

                    // TestConnection needs proxy to be assigned, so it runs after the constructor.
                    if (!TestConnection())
                        throw new Exception("Unable to verify device operation.");

                    // FetchParameterLimits needs both proxy and Config. It runs before the flag is
                    // set, so limits exist whenever IsConnected reports true.
                    FetchParameterLimits();

                    m_bConnected = true;

                    LogLine("--Connect:ok--");

                }
                catch (Exception ex)
                {
                    m_bConnected = false;
                    proxy = null;
                    LogLine(ex);
                    LogLine("--Connect:fail--");

                    throw new Exception("Error connecting to Block IXROTOR-15 laser.", ex);
                }
            }
        } // Connect


        // -------------------------------------------------------------------------------- Disconnect
        public override void Disconnect()
        {
            // StopLaser and Shutdown must run before the finally clears m_bConnected and proxy,
            // because the stop and shutdown steps check IsConnected. Monitor locks are reentrant,
            // so a nested lock(this) on the same thread does not block.
            lock (this)
            {
                try
                {
                    LogLine("++Disconnect()++");

                    StopLaser();
                    Shutdown();
                    LogLine("--Disconnect:ok--");
                }
                catch (Exception ex)
                {
                    LogLine(ex);
                    LogLine("--Disconnect:fail--");
                    throw new Exception("Error disconnecting from laser.", ex);
                }
                finally
                {
                    // This runs even when stopping fails, so the instance always ends up
                    // disconnected.
                    m_bConnected = false;
                    proxy = null;
                }
            } // lock
        } // Disconnect


        // -------------------------------------------------------------------------------- IsConnected
        public override bool IsConnected()
        {
            // Reports only the local flag and does not contact the device; TestConnection does
            // that.
            return m_bConnected;
        } // IsConnected


        // -------------------------------------------------------------------------------- TestConnection
        public override bool TestConnection()
        {
            // Uses a read of the user settings as a liveness probe, where a null reply or a null
            // LaserTemperature counts as no response. Errors are logged and returned as false
            // rather than thrown, and RunConnect turns a false result into its own exception.
            LogLine("++QCL:TestConnection()++");

            try
            {
                // Test if the connection is alive...
                if (proxy == null)
                    throw new Exception("No proxy connection to laser device is present.");

                LogMethod("Proxy.GetUserSettings");
                var result = proxy.GetUserSettings();
                if ((result == null) || (result.LaserTemperature == null))
                    throw new Exception("No response from laser device.");
                LogResult(result);

                LogLine("--TestConnection:ok--");

                return true;
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--TestConnection:fail--");
                return false;
            }
        } // TestConnection


        // -------------------------------------------------------------------------------- Test For Errors
        // Throws exception if FPGA indicates errors...
        public override void TestForErrors()
        {
            // Delegates to TryAlarms and rethrows its exception after logging. No lock is taken
            // here.
            try
            {
                LogLine("++TestForErrors()++");

                TryAlarms();

                LogLine("--TestForErrors:ok--");
            }
            catch(Exception ex)
            {
                LogLine("--TestForErrors:fail--");
                throw ex;
            }
        }  // TestForErrors()


        // -------------------------------------------------------------------------------- Startup
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            // Clears alarms once unconditionally, then TryAlarms confirms that nothing beyond the
            // tolerated emission alarm remains. The cxEvent parameter is not used.
            try
            {
                LogLine("++Startup()++");

                lock (this)
                {
                    if (!IsConnected())
                        throw new Exception("No connection.");

                    // Clear alarms...
                    LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                    proxy.ClearAlarms();

                    TryAlarms();
                    LogLine("--Startup:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--Startup:fail--");
                throw new Exception("Error starting up laser.", ex);
            }
        } // Startup


        // -------------------------------------------------------------------------------- Shutdown
        protected override void RunShutdown()
        {
            // Sends only StopLasers. The proxy and connection stay in place; Disconnect is what
            // tears them down.
            try
            {
                LogLine("++Shutdown()++");

                lock (this)
                {
                    if (!IsConnected())
                        throw new Exception("No serial connection.");

                    LogMethod("Proxy.StopLasers");
                    proxy.StopLasers();

                    LogLine("--Shutdown:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--Shutdown:fail--");
                throw new Exception("Error shutting down laser.", ex);
            }
        }  // Shutdown



        // -------------------------------------------------------------------------------- StartLaser
        // Will throw exception on error.
        protected override void RunStartLaser()
        {
            // The laser is started by a MoveTune to m_lastWavenumber with an immediate on/off
            // transition; this method issues no separate emission command.
            try
            {
                LogLine("++StartLaser()++");

                lock (this)
                {
                    if (!IsConnected())
                        throw new Exception("No serial connection.");

                    // Clear alarms.
                    for (int i = 0; i < 3; ++i)
                    {
                        // Runs up to three rounds of clear, tune and alarm check. Any alarm left
                        // after the tune, even a non-critical one, starts another round. A
                        // non-empty list on the third round raises nothing here.
                        LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                        proxy.ClearAlarms();

                        // The tune is wrapped so that 'not ready' and FPGA-connection errors are
                        // retried for up to 20 s. With a null handle, that retry loop cannot be
                        // cancelled.
                        TrapFPGAErrorAndRetry(() => { //Doubtful, but retry the whole thing if this happens (this instrument isn't very reliable)
                            // Configure tuning rate...
                            LogMethod("Proxy.MoveTune", m_lastWavenumber);
                            LogResult(proxy.MoveTune(m_lastWavenumber, Block.SELDERO.Controller.LaserOnOffTransitionType.immediate));
                        }, null, TimeSpan.FromSeconds(20.0));

                        // Issue alarm check...
                        LogMethod("Proxy.GetAlarms");
                        var alarms = proxy.GetAlarms();
                        LogResult(((alarms == null) || (alarms.Count <1)) ? "<none>" : string.Join(", ", alarms));

                        // Retry if necessary...
                        if ((alarms != null) && (alarms.Count > 0))
                            continue;

                        break;  // Done (hopefully);
                    }

                    LogLine("--StartLaser:ok--");
                }
            }
            catch (Exception ex)
            {
                // Attempt to stop laser before throwing exception...
                try
                {
                    // This stop is best effort: its own errors are swallowed so that the original
                    // exception is the one reported.
                    LogMethod("Proxy.StopLasers");
                    proxy.StopLasers();
                }
                catch { }

                LogLine(ex);
                LogLine("--StartLaser:fail--");
                throw new Exception("Error starting laser.", ex);
            }

        } // RunStartLaser



        // -------------------------------------------------------------------------------- StopLaser
        protected override void RunStopLaser()
        {
            // Makes the same StopLasers call as RunShutdown, and both reject the call when not
            // connected.
            try
            {
                LogLine("++StopLaser()++");

                lock (this)
                {
                    if (!IsConnected())
                        throw new Exception("No serial connection.");

                    LogMethod("Proxy.StopLasers");
                    proxy.StopLasers();

                    LogLine("--StopLaser:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--StopLaser:fail--");
                throw new Exception("Error stopping laser.", ex);
            }
        }  // StopLaser



        // -------------------------------------------------------------------------------- SupportsParameter
        public override bool SupportsParameter(Parameter param)
        {
            // SWEEP_SPEED is accepted in addition to whatever the base class supports.
            if (param == Parameter.SWEEP_SPEED) return true;

            return base.SupportsParameter(param);
        }



        // -------------------------------------------------------------------------------- GetParameterLimits
        public override void GetParameterLimits(Parameter param, out double min, out double max, out double? granularity)
        {
            // The minimum and maximum come from the base class; only the granularity is decided
            // here.
            base.GetParameterLimits(param, out min, out max);

            if (param == Parameter.PULSE_WIDTH)
                granularity = 10.0;     // 10 nano seconds per step
            else
                granularity = null;
        } // GetParameterLimits


        // -------------------------------------------------------------------------------- SupportsEmitMode
        // Can set modes: External-Pulsed, Internal-Pulsed (, External-Trig)
        public override bool IsPulsed { get { return true; } }
        /// <summary>
        /// The capabilities are fixed: pulsed only, never CW. SupportsPulseRate, SupportsDutyCycle
        /// and SupportsPulseWidth below all mirror IsPulsed, so they report true as well.
        /// </summary>
        public override bool IsCW { get { return false; } }
        public override bool SupportsEmitMode { get { return true; } }


        // -------------------------------------------------------------------------------- SetEmitMode
        public override void SetEmitMode(EmitMode emitMode)
        {
            // This check sits outside the try, so an unsupported mode surfaces as a bare
            // ArgumentOutOfRangeException rather than the wrapped failure thrown below.
            if (!SupportedEmitModes.Contains(emitMode))
                throw new ArgumentOutOfRangeException();
            
            try
            {
                LogLine(string.Format("++SetEmitMode({0})++", emitMode));
                if (!IsConnected())
                    throw new Exception("No connection.");
                if (!SupportsEmitMode)
                    throw new MissingMethodException();

                // A new settings object is sent with only LaserControlMode assigned. This mapping
                // is the inverse of the one in GetEmitMode.
                var settings = new Block.SELDERO.Controller.UserSettingsType();
                switch (emitMode)
                {
                    case EmitMode.ExternalPulse:
                        settings.LaserControlMode = Block.SELDERO.Controller.LaserControlModeType.external_pulsed;
                        break;
                    case EmitMode.ExternalTrig:
                        settings.LaserControlMode = Block.SELDERO.Controller.LaserControlModeType.external_trigger;
                        break;
                    case EmitMode.InternalPulse:
                        settings.LaserControlMode = Block.SELDERO.Controller.LaserControlModeType.internal_pulsed;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("EmitMode");
                }

                // Only the device call is locked; the connection check above runs outside the
                // lock.
                lock (this)
                {
                    LogMethod("Proxy.SetUserSettings", settings);
                    proxy.SetUserSettings(settings);
                }

                // The cache changes only after SetUserSettings returns without throwing.
                cachedEmitMode = emitMode;
                LogLine("--SetEmitMode:ok--");
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--SetEmitMode:fail--");
                throw new Exception("Failed to set laser emit mode.", ex);
            }

        }  // SetEmitMode



        // -------------------------------------------------------------------------------- GetEmitMode
        public override EmitMode GetEmitMode()
        {
            // Always queries the device instead of returning cachedEmitMode; it updates the cache
            // from the reply and returns that value. A device mode outside the three mapped values
            // throws.
            try
            {
                LogLine("++GetEmitMode()++");

                lock (this)
                {
                    if (!IsConnected())
                        throw new Exception("No connection.");
                    if (!SupportsEmitMode)
                        throw new MissingMethodException();

                    LogMethod("Proxy.GetUserSettings", "LaserControlMode");
                    var settings = proxy.GetUserSettings();
                    if ((settings == null) || (settings.LaserControlMode == null))
                        throw new Exception("No response from laser.");
                    var result = settings.LaserControlMode.Value;
                    LogResult(result);

                    switch (result)
                    {
                        case Block.SELDERO.Controller.LaserControlModeType.external_pulsed:
                            cachedEmitMode = EmitMode.ExternalPulse;
                            break;
                        case Block.SELDERO.Controller.LaserControlModeType.external_trigger:
                            cachedEmitMode = EmitMode.ExternalTrig;
                            break;
                        case Block.SELDERO.Controller.LaserControlModeType.internal_pulsed:
                            cachedEmitMode = EmitMode.InternalPulse;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("SELDERO.Controller.LaserControlModeType");
                    }
                }

                LogLine(string.Format("--GetEmitMode:ok-- : {0}", cachedEmitMode.ToString()));

                return cachedEmitMode.Value;
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--GetEmitMode:fail--");
                throw new Exception("Failed to read laser emit mode.", ex);
            }
        } // GetEmitMode



        // -------------------------------------------------------------------------------- SupportedEmitModes
        public override IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                // This is an iterator, so the sequence is rebuilt on every enumeration, including
                // the Contains check in SetEmitMode.
                yield return EmitMode.ExternalPulse;
                yield return EmitMode.InternalPulse;
                yield return EmitMode.ExternalTrig;
            }
        }


        // -------------------------------------------------------------------------------- PulseRate
        protected override bool SupportsPulseRate { get { return IsPulsed; } }


        // -------------------------------------------------------------------------------- GetLimitsPulseRate
        protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            // Limits are stored in Hz and exposed in kHz, so a 3.5e7 Hz maximum becomes 35000 kHz.
            minkHz = LimitsPulseRateHz.Min / 1000.0;
            maxkHz = LimitsPulseRateHz.Max / 1000.0;
        }


        // -------------------------------------------------------------------------------- SetPulseRate
        protected override void SetPulseRate(double kHz)
        {
            // Converts the rate to a period, writes it, reads the period back and passes the
            // device's value to base.SetPulseRate, so the base records what the laser accepted
            // rather than what was requested.
            LogLine(string.Format("++SetPulseRate( {0} )++", kHz));

            try
            {
                var settings = new Block.SELDERO.Controller.UserSettingsType();
                // The period in seconds is 1/(kHz*1000), which equals 1e-3/kHz. For example, 100
                // kHz gives 1e-5 s, sent as 'PT0.00001S'; the custom format keeps exponent
                // notation out of the string.
                settings.PulsePeriod = SecondsToDuration(1.0e-3 / kHz);

                LogMethod("Proxy.SetUserSettings", settings);
                proxy.SetUserSettings(settings);

                LogMethod("Proxy.GetUserSettings", "PulsePeriod");
                var result = proxy.GetUserSettings();
                if ((result == null) || (result.PulsePeriod == null))
                    throw new Exception("No response from laser.");
                LogResult(result.PulsePeriod);

                // This is the reverse conversion: a returned 'PT0.00001S' gives 1e-3/1e-5 = 100
                // kHz. From this point on, the error message below shows the read-back rate,
                // because it reuses this variable.
                kHz = 1.0e-3 / DurationToSeconds(result.PulsePeriod);
                base.SetPulseRate(kHz);

                LogLine("--SetPulseRate:ok--");
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--SetPulseRate:fail--");
                throw new Exception(string.Format("Failed to set laser pulse rate to '{0} kHz'.", kHz), ex);
            }
        }  // SetPulseRate



        // -------------------------------------------------------------------------------- Pulse Duty Cycle
        protected override bool SupportsDutyCycle { get { return IsPulsed; } }


        // -------------------------------------------------------------------------------- GetLimitsDutyCycle
        protected override void GetLimitsDutyCycle(out double minPercent, out double maxPercent)
        {
            // Percent values are returned as stored, with no unit conversion.
            minPercent = LimitsDutyCyclePercent.Min;
            maxPercent = LimitsDutyCyclePercent.Max;
        }


        // -------------------------------------------------------------------------------- SetDutyCycle
        protected override void SetDutyCycle(double percent)
        {
            // No device command is sent for the duty cycle; the value only goes to the base class.
            base.SetDutyCycle(percent);
        }




        // -------------------------------------------------------------------------------- Pulse Width
        protected override bool SupportsPulseWidth { get { return IsPulsed; } }


        // -------------------------------------------------------------------------------- GetLimitsPulseWidth
        protected override void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
        {
            // Nanoseconds are returned as stored.
            minNanoSec = LimitsPulseWidthNanoSec.Min;
            maxNanoSec = LimitsPulseWidthNanoSec.Max;
        }



        // -------------------------------------------------------------------------------- SetPulseWidth
        protected override void SetPulseWidth(double widthNanoSec)
        {
            // Writes the pulse duration with up to three attempts, reads it back, and passes the
            // device's width to base.SetPulseWidth.
            LogLine(string.Format("++SetPulseWidth( {0} )++", widthNanoSec));

            try
            {
                var settings = new Block.SELDERO.Controller.UserSettingsType();
                // For example, 120 ns gives 1.2e-7 s, sent as 'PT0.00000012S'.
                settings.PulseDuration = SecondsToDuration(1.0e-9 * widthNanoSec);

                // The post-decrement test runs the body with i at 2, 1 and 0. Only the attempt
                // where i is 0 rethrows directly.
                for (int i = 3; i-- > 0; )
                {
                    try
                    {
                        LogMethod("Proxy.SetUserSettings", settings);
                        proxy.SetUserSettings(settings);
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (i > 0)
                        {
                            // Sometimes, exception is thrown on first attempt to set pulse width when it comes out of CW mode.
                            // This code, traps exceptions on set pulse width.

                            LogLine(new Exception("First chance exception.", ex));
                            // Before a retry, alarms are read. Any critical or error alarm other
                            // than laser_emission_in_progress passes control to TryAlarms, and ex
                            // is thrown if TryAlarms returns.
                            LogMethod("Proxy.GetAlarms");
                            var alarms = proxy.GetAlarms();
                            LogResult(((alarms == null) || (alarms.Count < 1)) ? "<none>" : string.Join(", ", alarms));

                            if ((from alarm in alarms where alarm.IsCritical() || alarm.IsError() select alarm)
                                    .Where(alarm => alarm != Block.SELDERO.Controller.AlarmType.laser_emission_in_progress).Any())
                            {   // TryAlarms will throw exception because of other critical problem (not 'emission in progress').
                                TryAlarms();   // normally, TryAlarms throws its own exception, so we want it do that.
                                // fall through and throw original exception (in case TryAlarms didn't throw).
                                throw ex;
                            }

                            // A remaining alarm list is cleared and checked again, and TryAlarms
                            // throws if anything other than the emission alarm persists.
                            if (alarms.Any())  // clear 'emission_in_progress' alarms
                            {
                                LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                                proxy.ClearAlarms();
                                TryAlarms();   // throw exception if other problem present.
                            }

                            // Its probably normal, but pulse width was changed while pulsing, the following crap seems to recover from that situation...
                            if (LimitsPulseRateHz.Min > 0.0)
                                SetPulseRate(LimitsPulseRateHz.Min / 1000.0); // set a low rate, normal of thing of what to do here...
                            // The pulse rate drops to the range minimum only when that minimum is
                            // above zero; then a 50 ms pause comes before the next attempt.
                            Thread.Sleep(TimeSpan.FromMilliseconds(50.0));
                        }
                        else
                            throw;    // fall through
                    }
                } // for                

                LogMethod("Proxy.GetUserSettings", "PulseDuration");
                var result = proxy.GetUserSettings();
                if ((result == null) || (result.PulseDuration == null))
                    throw new Exception("No response from laser.");
                LogResult(result.PulseDuration);

                // Converts the read-back value to nanoseconds. base.SetPulseWidth receives the
                // device's value, which may differ from the request.
                widthNanoSec = DurationToSeconds(result.PulseDuration) * 1.0E9;
                base.SetPulseWidth(widthNanoSec);

                LogLine("--SetPulseWidth:ok--");
            }
            catch (Exception ex)
            {
                LogLine(ex);
                LogLine("--SetPulseWidth:fail--");
                throw new Exception(string.Format("Failed to set laser pulse width to '{0} ns'.", widthNanoSec), ex);
            }
        }  // SetPulseWidth





        // -------------------------------------------------------------------------------- Wavelength / wavenumber 
        public override void ASyncSetWavelength(double invCm)
        {

            // Returns once the tune is queued, not when it finishes; callers pair it with
            // ASyncSetWaveLengthComplete to wait and to see errors. The wavelength-updated event
            // is raised with the requested invCm right after queueing, before the tune completes.
            try
            {
                LogLine(string.Format("++AsyncSetWavelength({0})++", invCm));

                if (!IsConnected())
                    throw new Exception("No serial connection.");

                // The requested value passes through GetHardwareWavenumber, and the result is
                // stored in m_lastWavenumber, which both the work item and RunStartLaser read.
                double wavenumber = GetHardwareWavenumber(invCm);
                m_lastWavenumber = wavenumber;

                // This blocks until tuneComplete is signaled, which an earlier work item does in
                // its finally. The first call passes at once because the event starts signaled.
                cxEvent.Set();      // Raise cancellation flag.
                tuneComplete.WaitOne();
                cxEvent.Reset();    // Lower cancellation flag.

                tuneComplete.Reset(); // Raised by Tune Thread when Tune to new wavenumber either completes or is cancelled.


                // Cleared before queueing, so ASyncSetWaveLengthComplete reports only this tune's
                // failure.
                asyncTuneException = null;
                if (!ThreadPool.QueueUserWorkItem(_ =>
                        {   // Thread...
                            try
                            {
                                // The work item runs on a pool thread and takes the same lock as
                                // connect, start and stop, so it waits for any of them already in
                                // progress.
                                lock (this)
                                {
                                    // This is the same three-round clear, tune and check sequence
                                    // as RunStartLaser, using m_lastWavenumber as it stands once
                                    // the lock is held.
                                    for (int i = 0; i < 3; ++i)
                                    {
                                        LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                                        proxy.ClearAlarms();

                                        TrapFPGAErrorAndRetry(() =>
                                        {
                                            // Configure tuning rate...
                                            LogMethod("Proxy.MoveTune", m_lastWavenumber);
                                            LogResult(proxy.MoveTune(m_lastWavenumber, Block.SELDERO.Controller.LaserOnOffTransitionType.immediate));
                                        }, null, TimeSpan.FromSeconds(20.0));

                                        LogMethod("Proxy.GetAlarms");
                                        var alarms = proxy.GetAlarms();
                                        LogResult(((alarms == null) || (alarms.Count < 1)) ? "<none>" : string.Join(", ", alarms));

                                        // Retry if necessary...
                                        if ((alarms != null) && (alarms.Count > 0))
                                            continue;

                                        break;  // Done (hopefully);
                                    }
                                }
                            }
                            catch (Exception ex)
                                { asyncTuneException = ex; }
                            finally
                                { tuneComplete.Set(); }
                        }))
                { // Thread Pool Fail...
                    // QueueUserWorkItem returned false, so no work item will set tuneComplete. It
                    // is set here so that later callers do not block forever.
                    tuneComplete.Set();
                    throw new Exception("Could not tune laser due to threading congestion.");
                }

                // Notify via event...
                this.FireWavelengthUpdatedEvent(invCm);

                LogLine("--ASyncSetWavelength:ok--");

            }
            catch (Exception ex)
            {
                // Attempt to stop on failure...
                try
                {
                    // This stop is best effort; StopLasers errors are ignored so that the wrapped
                    // exception describes the original failure.
                    LogMethod("Proxy.StopLasers");
                    proxy.StopLasers();
                }
                catch { }

                LogLine(ex);
                LogLine("--ASyncSetWavelength:fail--");
                throw new Exception("Error setting laser wavelength.", ex);
            }

        }   // AsyncSetWavelength




        // -------------------------------------------------------------------------------- ASyncSetWavelength 2
        public override void ASyncSetWavelength(double invCm, DGMode dgMode)
        {
            // Not used for BLOCK laser...
            ASyncSetWavelength(invCm);
        }


        // -------------------------------------------------------------------------------- ASyncSetWavelength 3
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            // Not used for BLOCK laser...
            ASyncSetWavelength(invCm);
        }


        // ---------------------------------------------------------------- AsyncSetWavelengthComplete ~~
        public override void ASyncSetWaveLengthComplete()
        {
            // Blocks until the current work item signals tuneComplete, or passes at once if none
            // is pending. A stored tune exception is rethrown wrapped; otherwise TryAlarms checks
            // the final alarm state.
            try
            {
                LogLine("++ASyncSetWaveLengthComplete()++");

                if (!IsConnected())
                    throw new Exception("No serial connection.");

                tuneComplete.WaitOne();
                if (asyncTuneException != null)
                    throw new Exception("Error tuning laser.", asyncTuneException);
                TryAlarms();
                LogLine("--ASyncSetWaveLengthComplete:ok--");
            }
            catch (Exception ex)
            {
                // Attempt to stop on failure...
                try
                {
                    // As in ASyncSetWavelength, a failure stops the laser on a best-effort basis
                    // before the exception is rethrown.
                    LogMethod("Proxy.StopLasers");
                    proxy.StopLasers();
                }
                catch { }

                LogLine(ex);
                LogLine("--ASyncSetWaveLengthComplete:fail--");
                throw new Exception("Error setting laser wavelength.", ex);
            }

        } // ASyncSetWaveLengthComplete


        #region ILaserPulseLimits

        /// <summary>
        /// These explicit interface views build a new Range from the Get*Limits methods on each
        /// access, so here pulse rate appears in kHz even though it is stored in Hz.
        /// </summary>
        Range ILaserPulseLimits.PulseWidth_ns
        {
            get { double min, max; GetLimitsPulseWidth(out min, out max); return new Range(min, max); }
        }

        Range ILaserPulseLimits.PulseRate_kHz
        {
            get { double min, max; GetLimitsPulseRate(out min, out max); return new Range(min, max); }
        }

        Range ILaserPulseLimits.DutyCycle_percent
        {
            get { double min, max; GetLimitsDutyCycle(out min, out max); return new Range(min, max); }
        }

        // Check pulse params against the laser's pulse power curves...
        PulseParams ILaserPulseLimits.Validate(PulseParams p)
        {
            // Clips rate and width into their ranges, then caps the duty cycle at a
            // width-dependent fraction of the stored maximum. The changes are made on p, and p is
            // returned.
            var duty_pct_max = LimitsDutyCyclePercent.Max;

            // The comparison happens in Hz, but clipped values are written back in kHz. For
            // example, 40000 kHz against a 3.5e7 Hz maximum becomes 35000 kHz.
            var pulse_rate_hz = p.Rate_kHz * 1000.0;   // kHz to Hz

            // clip upper and lower pulse rate...
            if (pulse_rate_hz < LimitsPulseRateHz.Min)
                p.Rate_kHz = LimitsPulseRateHz.Min * 0.001;
            else if (pulse_rate_hz > LimitsPulseRateHz.Max)
                p.Rate_kHz = LimitsPulseRateHz.Max * 0.001;

            // clip upper and lower pulse width (ns)...
            if (p.Width_ns < LimitsPulseWidthNanoSec.Min)
                p.Width_ns = LimitsPulseWidthNanoSec.Min;
            else if (p.Width_ns > LimitsPulseWidthNanoSec.Max)
                p.Width_ns = LimitsPulseWidthNanoSec.Max;

            // The cap uses the already clipped width. For example, 150 ns falls in the 200 ns
            // tier, so the cap is 0.64 of the maximum. A clipped width above 300 ns throws.
            double duty_max_pct;

            // Extend upper duty limits if pulse width is small...
            if (p.Width_ns <= 50.0)
                duty_max_pct = duty_pct_max;          // i.e. 70%  
            else if (p.Width_ns <= 100.0)
                duty_max_pct = 0.8 * duty_pct_max;    // i.e. 56%  (80% of 70%)
            else if (p.Width_ns <= 200.0)
                duty_max_pct = 0.64 * duty_pct_max;   // i.e. 44.8%  (64% of 70%)
            else if (p.Width_ns <= 300.0)
                duty_max_pct = 0.51 * duty_pct_max;   // i.e. 35.7%  (51% of 70%)
            else
                throw new Exception("Instructions unclear.  Block laser pulse width limits are in conflict.");

            // The duty cycle is clipped on its own, and rate and width are not adjusted to match
            // it. Its minimum comes from the stored range, while its maximum comes from the width
            // tier.
            var duty_pct = p.DutyCycle_percent;

            // clip upper and lower duty cycle...
            if (duty_pct < LimitsDutyCyclePercent.Min)
                p.DutyCycle_percent = LimitsDutyCyclePercent.Min;
            else if (duty_pct > duty_max_pct)
                p.DutyCycle_percent = duty_max_pct;

            return p;   // Modified paramters
        }

        #endregion 

    } // cblock;
}
