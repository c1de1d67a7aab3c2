using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Talks to a Carmina laser over TCP with ASCII text commands, each ended by CR LF. It caches
    /// the last wavenumber, bandwidth and emit mode because SET_OUTPUT carries all three, so a
    /// setter for one field resends the other two from the cache.
    /// </summary>
    public class CarminaCommunicator : IDisposable
    {
        #region Definitions

        /// <summary>
        /// Permitted Carmina emit modes.
        /// </summary>
        private readonly static EmitMode[] m_supportedEmitModes = { EmitMode.CW, EmitMode.ExternalPulse };

        /// <summary>
        /// Permitted Carmina bandwidth modes.
        /// </summary>
        private readonly static Bandwidth[] m_supportedBandwidths = { Bandwidth.Broadband, Bandwidth.Narrowband };

        /// <summary>
        /// An enumeration of carmina's actor errors
        /// </summary>
        [Flags]
        public enum ActorError
        {
            /// <summary>
            /// Each member is one bit of the number returned by a flag query. Zero-valued members
            /// never appear in GetSetBits results, since a zero mask never matches.
            /// </summary>
            None = 0,
            OPOCrystal              = 1 << 0,
            OPOCavity               = 1 << 1,
            OPOPiezos               = 1 << 2,
            DFGDelay                = 1 << 3,
            DFGDispersion           = 1 << 4,
            DFGCrystalSelect        = 1 << 5,
            DFGCrystal              = 1 << 6,
            OPOSignalShutter        = 1 << 7,
            OPOIdlerShutter         = 1 << 8,
            DFGOutputShutter        = 1 << 9,
            FilterDFG               = 1 << 10,
            PulseModulation         = 1 << 11,
            RESERVED_04             = 1 << 12,
            RESERVED_03             = 1 << 13,
            RESERVED_02             = 1 << 14,
            RESERVED_01             = 1 << 15,
        }

        /// <summary>
        /// An enumeration of carmina's busy satuses
        /// </summary>
        [Flags]
        public enum BusyStatus
        {
            Idle              = 0,
            WarmingUp         = 1 << 0,
            WaitForInit       = 1 << 1,
            Initializing      = 1 << 2,
            Tuning            = 1 << 3,
            OPOSearch         = 1 << 4,
            OPOOptimize       = 1 << 5,
            OPOStabilize      = 1 << 6,
            DFGSearch         = 1 << 7,
            DFGOptimize       = 1 << 8,
            Sweeping          = 1 << 9,
            RefTuning         = 1 << 10,
            LaserStartup      = 1 << 11,
            LaserWarmup       = 1 << 12,
            ShuttersMoving    = 1 << 13,
            RESERVED_02       = 1 << 14,
            RESERVED_01       = 1 << 15,
        }

        /// <summary>
        /// An enumeration of Carmina's device errors
        /// </summary>
        [Flags]
        public enum DeviceError
        {
            None                     = 0,
            InitializationFailed     = 1 << 0,
            ActorError               = 1 << 1,
            SensorError              = 1 << 2,
            TuningError              = 1 << 3,
            LaserError               = 1 << 4,
            ShutterTimeout           = 1 << 5,
            ModuleError              = 1 << 6,
            RESERVED_09              = 1 << 7,
            RESERVED_08              = 1 << 8,
            RESERVED_07              = 1 << 9,
            RESERVED_06              = 1 << 10,
            RESERVED_05              = 1 << 11,
            RESERVED_04              = 1 << 12,
            RESERVED_03              = 1 << 13,
            RESERVED_02              = 1 << 14,
            RESERVED_01              = 1 << 15,
        }

        /// <summary>
        /// An enumeration of Carmina's operational statuses
        /// </summary>
        [Flags]
        public enum OperStatus
        {
            None         = 0,
            Disconnected = 1 << 0,
            Connected    = 1 << 1,
            Initialized  = 1 << 2,
            Ready        = 1 << 3,
            Busy         = 1 << 4,
            Standby      = 1 << 5,
            DataError    = 1 << 6,
            SoftwareError= 1 << 7,
            DeviceError  = 1 << 8,
            Shutdown     = 1 << 9,
            ServiceMode  = 1 << 10,
            TcpIfActive  = 1 << 11,
            LaserWarmup  = 1 << 12,
            GUILocked    = 1 << 13,
            ShuttersLocked = 1 << 14,
            RESERVED_01  = 1 << 15,
        }

        /// <summary>
        /// An enumeration of the Carmina sensor faults.
        /// </summary>
        [Flags]
        public enum SensorError
        {
            None                    = 0,
            CaseHumidity            = 1 << 0,
            CaseTemperature         = 1 << 1,
            CavityHumidity          = 1 << 2,
            CavityTemperature       = 1 << 3,
            LaserPower              = 1 << 4,
            SignalPowerOPO          = 1 << 5,
            IdlerPowerOPO           = 1 << 6,
            OutputPower             = 1 << 7,
            SpectrometerSaturated   = 1 << 8,
            SpectrometerNoSignal    = 1 << 9,
            RESERVED_06             = 1 << 10,
            RESERVED_05             = 1 << 11,
            RESERVED_04             = 1 << 12,
            RESERVED_03             = 1 << 13,
            RESERVED_02             = 1 << 14,
            RESERVED_01             = 1 << 15,
        }

        /// <summary>
        /// An enumeration of Carmina's tuning errors.
        /// </summary>
        [Flags]
        public enum TuningError
        {
            None                    = 0,
            InvalidWavelength       = 1 << 0,
            NoPump                  = 1 << 1,
            ActorTimeout            = 1 << 2,
            ActorLimitReached       = 1 << 3,
            SignalSearchFailed      = 1 << 4,
            PowerMaxFailed          = 1 << 5,
            StabilizeWavelengthFailed = 1 << 6,
            StabilizePWRFailed      = 1 << 7,
            SweepParamsInvalid      = 1 << 8,
            TuningTimedOut          = 1 << 9,
            RESERVED_06             = 1 << 10,
            RESERVED_05             = 1 << 11,
            RESERVED_04             = 1 << 12,
            RESERVED_03             = 1 << 13,
            RESERVED_02             = 1 << 14,
            RESERVED_01             = 1 << 15,
        }

        /// <summary>
        /// An enumeration of output unit types in Carmina
        /// </summary>
        public enum OutputUnit
        {
            Nanometers,
            WaveNumber,
            TerraHertz,
            ElectronVolts
        }

        /// <summary>
        /// A friendly amalgamation of commands used by Carmina, a tunable laser
        /// </summary>
        private static class Cmds
        {
            public static readonly string Identity = "*IDN";
            public static readonly string Oper = "*OPER";
            public static readonly string Busy = "*BUSY";
            public static readonly string DeviceError = "*DEVICE_ERROR";
            public static readonly string TuningError = "*TUNING_ERROR";
            public static readonly string ActorError = "*ACTOR_ERROR";
            public static readonly string SensorError = "*SENSOR_ERROR";

            /// <summary>
            /// Sent bare as the periodic keep-alive, and with "?" to read the keep-alive interval.
            /// </summary>
            public static readonly string KeepAlive = "KEEPALIVE";

            public static readonly string Status = "STATUS";
            public static readonly string OutputMode = "MODE";
            public static readonly string OutputUnit = "UNIT";
            public static readonly string OutputValue = "SET_OUTPUT";
            public static readonly string OutputPower = "LASER_POWER";
            public static readonly string ShutterPosition = "SHUTTER";

            public static readonly string Sweep = "SWEEP";
            public static readonly string SweepStart = "SWEEP_START";
            public static readonly string SweepStop = "SWEEP_STOP";
            public static readonly string SweepSpeed = "SWEEP_SPEED";
            public static readonly string SweepPulse = "SWEEP_PULSE";

            /// <summary>
            /// Standby and Resume are sent bare to enter and leave standby; Standby with "?" reads
            /// the state.
            /// </summary>
            public static readonly string Standby = "STANDBY";
            public static readonly string Resume = "RESUME";
            public static readonly string Shutdown = "SHUTDOWN";

            public static readonly string WarmupTime = "WARMUP_TIME";


            /// <summary>
            /// Generates a query command
            /// </summary>
            /// <param name="cmd">The base command e.g. "KEEPALIVE"</param>
            /// <returns>The combined command e.g. KEEPALIVE?</returns>
            public static string GenerateQuery(string cmd)
            {
                if (string.IsNullOrEmpty(cmd))
                {
                    throw new ArgumentException();
                }

                // For example, "STATUS" becomes "STATUS?".
                return cmd + "?";
            }


            /// <summary>
            /// Generates a configuration command from a command and value.
            /// </summary>
            /// <typeparam name="T">The type of T; compatible by default is any descendant of System.IConvertable; T.ToString() expected</typeparam>
            /// <param name="cmd">The command; e.g. SET_OUTPUT</param>
            /// <param name="value">The value; e.g. 700+3,1</param>
            /// <returns>The combined command e.g. SET_OTPUT=700+3,1</returns>
            public static string GenerateSetter<T>(string cmd, T value)
            {
                if (string.IsNullOrEmpty(cmd) || value == null)
                {
                    throw new ArgumentException();
                }

                // Uses the value's own ToString, so true becomes "True"; for example, ("SHUTTER",
                // true) gives "SHUTTER=True".
                return cmd + "=" + value.ToString();
            }


            /// <summary>
            /// Generates a configuration command from a command and value.
            /// </summary>
            /// <typeparam name="T">The type of T; compatible by default is any descendant of System.IConvertable; T.ToString() expected</typeparam>
            /// <param name="cmd">The command; e.g. SET_OUTPUT</param>
            /// <param name="values">A list of values; e.g. { x, y } generates x,y</param>
            /// <returns>The combined command e.g. SET_OTPUT=700,3</returns>
            public static string GenerateSetter<T>(string cmd, IEnumerable<T> values)
            {
                // An empty list is rejected, so the trailing comma removed below always exists.
                // The sequence is enumerated twice, once by Count and once by the loop.
                if (string.IsNullOrEmpty(cmd) || values == null || values.Count() == 0)
                {
                    throw new ArgumentException();
                }

                StringBuilder builder = new StringBuilder(cmd + "=");
                foreach (T val in values)
                {
                    builder.Append(val.ToString() + ",");
                }
                // Drops the last comma; for example, { 700, 3 } gives "SET_OUTPUT=700,3".
                builder.Remove(builder.Length - 1, 1);

                return builder.ToString();
            }


            /// <summary>
            /// Generates a configuration command from a command and two values.
            /// </summary>
            /// <typeparam name="T1">The type of val1; compatible by default is any descendant of System.IConvertable; val1.ToString() expected</typeparam>
            /// <typeparam name="T2">The type of val2; compatible by default is any descendant of System.IConvertable; val2.ToString() expected</typeparam>
            /// <param name="cmd">The command; e.g. SET_OUTPUT</param>
            /// <param name="val1">First value; e.g. 700+3</param>
            /// <param name="val2">Second value; e.g. 1</param>
            /// <returns>The combined command e.g. SET_OUTPUT=700+3,1</returns>
            public static string GenerateSetter<T1, T2>(string cmd, T1 val1, T2 val2)
            {
                if (string.IsNullOrEmpty(cmd) || val1 == null || val2 == null)
                {
                    throw new ArgumentException();
                }

                // Invariant culture keeps '.' as the decimal point whatever the machine locale.
                // For example, (1500.5, 2) gives "SET_OUTPUT=1500.5, 2", with a space after the
                // comma.
                return string.Format(CultureInfo.InvariantCulture, "{0}={1}, {2}", cmd, val1, val2);
            }
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public CarminaCommunicator()
        {
            Initialize();
        }


        /// <summary>
        /// Constructor which assigns an existing logger object
        /// </summary>
        /// <param name="logger">An existing logger object</param>
        public CarminaCommunicator(Logger.Logger logger)
            : this()
        {
            m_logger = logger;
        }
        #endregion


        #region Properties and backing fields
        /// <summary>
        /// Carmina laser's ip address
        /// </summary>
        public IPAddress IPAddress { get; protected set; }

        /// <summary>
        /// Carmina laser's port
        /// </summary>
        public int Port { get; protected set; }

        /// <summary>
        /// Whether or not CarminaCommunicator is connected
        /// </summary>
        public virtual bool IsConnected
        {
            get
            {
                // Socket.Connected reflects the last socket operation. A dropped peer can still
                // read as connected until a send or receive fails.
                return m_socket != null && m_socket.Connected;
            }
        }

        /// <summary>
        /// Whether or not send/receive messages will be logged as debug messages
        /// </summary>
        public bool DoLogTxRx { get; set; }

        /// <summary>
        /// Whether or not Carmina is warming up.
        /// </summary>
        public bool IsWarmingUp
        {
            get
            {
                // Each read is a network round trip. It throws when not connected or when the
                // reply does not parse.
                return GetWarmupTime() > TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Permitted emit modes for the attached laser.
        /// </summary>
        public IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                return m_supportedEmitModes;
            }
        }


        /// <summary>
        /// Permitted bandwidth types for the attached laser.
        /// </summary>
        public IEnumerable<Bandwidth> SupportedBandwidths
        {
            get
            {
                return m_supportedBandwidths;
            }
        }


        /// <summary>
        /// Minimum pulse repetition rate (in kHz) supported by Carmina.
        /// </summary>
        public double PulseRateMin_kHz
        {
            get
            {
                return PULSE_RATE_MIN;
            }
        }

        /// <summary>
        /// Maximum pulse repetition rate (in kHz) supported by Carmina.
        /// </summary>
        public double PulseRateMax_kHz
        {
            get
            {
                return PULSE_RATE_MAX;
            }
        }

        /// <summary>
        /// Minimum pulse duty cycle (in percnet) supported by Carmina.
        /// </summary>
        public double PulseDutyCycleMin_Percent
        {
            get
            {
                return PULSE_DUTY_CYCLE_MIN;
            }
        }

        /// <summary>
        /// Maximum pulse duty cycle (in percent) supported by Carmina.
        /// </summary>
        public double PulseDutyCycleMax_Percent
        {
            get
            {
                return PULSE_DUTY_CYCLE_MAX;
            }
        }
        #endregion


        #region Initialization
        protected void Initialize()
        {
            m_socket = null;
            IPAddress = null;
            Port = 0;
        }
        #endregion


        #region Logging
        /// <summary>
        /// Facilitates logging function calls with caller member string.
        /// Prepends the message with [memberName].
        /// </summary>
        /// <param name="msg">The message to log</param>
        /// <param name="memberName">Used to automatically detect the calling method name if not explicitly specified</param>
        /// <param name="fileName">Used to automatically detect the calling file name if not explicitly specified</param>
        /// <param name="lineNumber">Used to automatically detect the calling code line number if not explicitly specified</param>
        protected void LogLine(string msg, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Logger.Instance.LogDebug(msg, null, memberName, fileName, lineNumber);
        }

        /// <summary>
        /// Facilitates logging function calls with caller member string when an exception is encountered.
        /// Prepends the message with [memberName].
        /// </summary>
        /// <param name="ex">The exception containing the message to log</param>
        /// <param name="memberName">Used to automatically detect the calling method name if not explicitly specified</param>
        /// <param name="fileName">Used to automatically detect the calling file name if not explicitly specified</param>
        /// <param name="lineNumber">Used to automatically detect the calling code line number if not explicitly specified</param>
        protected void LogLine(Exception ex, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Logger.Instance.LogDebug(ex, null, memberName, fileName, lineNumber);
        }


        /// <summary>
        /// Constructs a simple exception and logs it with caller member info.
        /// </summary>
        /// <param name="memberName">Used to automatically detect the calling method name if not explicitly specified</param>
        /// <param name="fileName">Used to automatically detect the calling file name if not explicitly specified</param>
        /// <param name="lineNumber">Used to automatically detect the calling code line number if not explicitly specified</param>
        protected Exception LogAndCreateException(string msg, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            LogLine(msg, memberName, fileName, lineNumber);
            return new Exception(msg);
        }

        /// <summary>
        /// Constructs an exception wrapping an inner exception and logs it with caller member info.
        /// </summary>
        /// <param name="innerEx">The inner exception</param>
        /// <param name="memberName">Used to automatically detect the calling method name if not explicitly specified</param>
        /// <param name="fileName">Used to automatically detect the calling file name if not explicitly specified</param>
        /// <param name="lineNumber">Used to automatically detect the calling code line number if not explicitly specified</param>
        protected Exception LogAndCreateException(string msg, Exception innerEx, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            var ex = new Exception(msg, innerEx);
            LogLine(ex, memberName, fileName, lineNumber);
            return ex;
        }
        #endregion


        #region Parsing
        /// <summary>
        /// Matching ignores case and accepts 0/1, f/t and false/true; anything else returns false
        /// with bBool false. Callers pass replies from SendReceive, which are never null or empty.
        /// </summary>
        protected bool TryParseResponseBoolean(string sBool, out bool bBool)
        {
            bBool = false;
            bool rslt = true;
            switch (sBool.ToLower())
            {
                case "0":
                case "f":
                case "false":
                    bBool = false;
                    break;

                case "1":
                case "t":
                case "true":
                    bBool = true;
                    break;

                default:
                    rslt = false;
                    break;
            }
            return rslt;
        }


        /// <summary>
        /// Encodes emit mode and bandwidth values in a form recognized by Carmina
        /// </summary>
        /// <param name="bandwidth">Narrowband linewidth or broadband laser outpput</param>
        /// <param name="emitMode">Continuous wave or variable-rate pulsed fluence</param>
        /// <returns>An integer encoding corresponding to the specificed bandwidth and emit mode combination</returns>
        protected int EncodeOutputMode(Bandwidth bandwidth, EmitMode emitMode)
        {
            if (!SupportedEmitModes.Contains(emitMode) || !SupportedBandwidths.Contains(bandwidth))
            {
                throw LogAndCreateException(string.Format("Invalid output type(s) specified, {0} and {1}", bandwidth, emitMode));
            }

            // The guard above admits only the four supported pairs, so -1 is never returned.
            // Codes: narrowband CW 0, narrowband pulse 1, broadband CW 2, broadband pulse 3.
            // DecodeOutputMode must use the same table.
            int opCode = -1;
            if (bandwidth == Bandwidth.Narrowband)
            {
                if (emitMode == EmitMode.CW)
                {
                    opCode = 0;
                }
                else if (emitMode == EmitMode.ExternalPulse)
                {
                    opCode = 1;
                }
            }
            else if (bandwidth == Bandwidth.Broadband)
            {
                if (emitMode == EmitMode.CW)
                {
                    opCode = 2;
                }
                else if (emitMode == EmitMode.ExternalPulse)
                {
                    opCode = 3;
                }
            }
            return opCode;
        }


        /// <summary>
        /// Decodes a mode integer returned by an inquiry in Carmina and resolves its
        /// corresponding emit mode and bandwidth values.
        /// </summary>
        /// <param name="code">The Carmina mode code to decode</param>
        /// <param name="bandwidth">The bandwidth type to assign the decoded value to</param>
        /// <param name="emitMode">The emit mode type to assign the decoded value to</param>
        /// <returns>Whether decoding was successful</returns>
        protected bool DecodeOutputMode(int code, out Bandwidth bandwidth, out EmitMode emitMode)
        {
            bandwidth = Bandwidth.Narrowband;
            emitMode = EmitMode.CW;

            // A code outside 0..3 returns false and leaves the defaults Narrowband and CW in the
            // outputs.
            if (code < 0 || code > 3) // 0, 1, 2, 3
            {
                return false;
            }

            switch (code)
            {
                case 0:
                    bandwidth = Bandwidth.Narrowband;
                    emitMode = EmitMode.CW;
                    break;

                case 1:
                    bandwidth = Bandwidth.Narrowband;
                    emitMode = EmitMode.ExternalPulse;
                    break;

                case 2:
                    bandwidth = Bandwidth.Broadband;
                    emitMode = EmitMode.CW;
                    break;

                case 3:
                    bandwidth = Bandwidth.Broadband;
                    emitMode = EmitMode.ExternalPulse;
                    break;
            }
            return true;
        }


        /// <summary>
        /// Checks if a flag flag is set in a binary number
        /// </summary>
        private bool IsBitSet<T>(T status, UInt32 bits)
        where T : IConvertible
        {
            // True when any bit of the member's value is set in bits.
            return (status.ToUInt32(null) & bits) != 0;
        }


        /// <summary>
        /// Gets a list of enumerated T values corresponding the provided binary value's set bits
        /// </summary>
        /// <typeparam name="T">Enumerated type</typeparam>
        /// <param name="bits">Binary value to parse the set bits of</param>
        /// <returns>A list of enumerated T values</returns>
        private IEnumerable<T> GetSetBits<T>(UInt32 bits)
        where T : IConvertible
        {
            // The IConvertible constraint also admits non-enum types, so the enum requirement is
            // checked at run time.
            if (!typeof(T).IsEnum)
            {
                throw new Exception("T must be an enumerated type.");
            }

            var setBitEnums = new List<T>();
            // For example, DeviceError with bits 33 (1 + 32) yields InitializationFailed and
            // ShutterTimeout. Bits with no member are dropped.
            foreach (T status in Enum.GetValues(typeof(T)).Cast<T>())
            {
                if (this.IsBitSet<T>(status, bits))
                {
                    setBitEnums.Add(status);
                }
            }
            return setBitEnums;
        }
        #endregion


        #region Messaging backing fields
        /// <summary>
        /// Milliseconds, used as Socket.ReceiveTimeout.
        /// </summary>
        protected const int TIMEOUT_RECEIVE = 5000;
        protected const double PULSE_RATE_MIN = 50.0;
        protected const double PULSE_RATE_MAX = 1500.0;
        /// <summary>
        /// Min and max are both 50, so the only duty cycle offered is 50 percent.
        /// </summary>
        protected const double PULSE_DUTY_CYCLE_MIN = 50;
        protected const double PULSE_DUTY_CYCLE_MAX = 50;

        protected Socket m_socket;
        protected Logger.Logger m_logger;
        private System.Timers.Timer m_timer;

        protected Bandwidth m_cachedBandwidth;
        protected EmitMode m_cachedEmitMode;
        protected double m_cachedWavenumber;
        #endregion


        #region Keep Alive
        public event EventHandler LaserKilled;


        public void InitializeKeepAlive(double timerRateSeconds)
        {
            // The Elapsed handler is attached only when the timer is created, so repeated calls do
            // not attach it twice.
            if (m_timer == null)
            {
                m_timer = new System.Timers.Timer();
                m_timer.Elapsed += Timer_Elapsed;
            }

            // For example, 2.5 s becomes 2500 ms. A rate of zero or less makes the Interval setter
            // throw.
            m_timer.Interval = timerRateSeconds * 1000;
            // The timer stays off until StartKeepAlive; calling this again also stops a running
            // keep-alive.
            m_timer.Enabled = false;
        }


        public void DeinitializeKeepAlive()
        {
            if (m_timer != null)
            {
                m_timer.Elapsed -= Timer_Elapsed;

                try
                {
                    m_timer.Dispose();
                }
                catch (Exception ex)
                {
                    LogLine(new Exception("Failed to dispose Carmina keep-alive timer.", ex));
                }

                // Cleared so that a later InitializeKeepAlive builds a fresh timer, and
                // StartKeepAlive throws until then.
                m_timer = null;
            }
        }


        public void StartKeepAlive()
        {
            if (m_timer == null)
            {
                throw LogAndCreateException("Keep-alive timer has not been properly initialized");
            }

            m_timer.Enabled = true;
            LogLine("Starting carmina keep-alive.");
        }


        public void StopKeepAlive()
        {
            if (m_timer != null)
            {
                m_timer.Enabled = false;
            }

            LogLine("Stopping carmina keep-alive.");
        }


        /// <summary>
        /// Sends the keepalive command to the laser if it is still alive; otherwise stops the keep-alive and raises LaserKilled.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a pool thread, so this runs alongside other
            // calls and relies on the socket lock. Any exception, including a lost connection,
            // counts as dead.
            bool alive = false;
            try
            {
                alive = VerifyAlive();
                if (alive)
                {
                    KeepAlive();
                }
            }
            catch (Exception ex)
            {
                LogLine(ex);
                alive = false;
            }

            if (!alive)
            {
                LogLine("Laser keep-alive has timed-out.");

                // The timer is stopped before LaserKilled is raised, and StartKeepAlive must be
                // called again to resume. The event is raised on the timer thread.
                StopKeepAlive();

                LaserKilled?.Invoke(this, new EventArgs());
            }
        }


        /// <summary>
        /// Queries the device status and validates if it has timed-out.
        /// </summary>
        /// <returns>True if carmina has not timed out; false otherwise</returns>
        protected virtual bool VerifyAlive()
        {
            // Only ShutterTimeout counts as dead; other device errors leave the keep-alive
            // running. When not connected the list is empty, and the KEEPALIVE send that follows
            // fails instead.
            var stati = GetDeviceErrors();
            return !stati.Contains(DeviceError.ShutterTimeout);
        }
        #endregion


        #region Connection
        public virtual void Connect(string ipAddress, int port)
        {
            IPAddress ipAdr = null;
            if (IPAddress.TryParse(ipAddress, out ipAdr))
            {
                Connect(ipAdr, port);
            }
            else
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina ip address: {0}", ipAddress));
            }
        }


        /// <summary>
        /// Connects to the laser by way of its IP address
        /// </summary>
        /// <param name="ipAddress">An IP address associated with the laser</param>
        /// <param name="port">port the laser uses to communicate over</param>
        public virtual void Connect(IPAddress ipAddress, int port)
        {
            IPEndPoint remoteEP = null;
            if (ipAddress != null) 
            {
                remoteEP = new IPEndPoint(ipAddress, port);
            }

            m_socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp); // TCP
            // Disables Nagle batching so each short command line goes out at once.
            m_socket.NoDelay = true;
            // TCP-level keep-alive, separate from the KEEPALIVE command sent by the timer.
            m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

            try
            {
                m_socket.Connect(remoteEP);
                // The first exchange fills the output caches. If it fails, the socket is discarded
                // and the connect counts as failed.
                GetOutputValues(out m_cachedWavenumber, out m_cachedBandwidth, out m_cachedEmitMode);
            }
            catch (Exception ex)
            {
                try
                {
                    m_socket.Dispose();
                }
                catch
                {
                }
                m_socket = null;
                throw LogAndCreateException(string.Format("Failed to connect to IP address {0}", ipAddress), ex);
            }

            // Stored only after a successful connect, so Reconnect always targets the last
            // endpoint that answered.
            IPAddress = ipAddress;
            Port = port;
        }


        public virtual void Disconnect()
        {
            // Uses the same lock as Send, Receive and SendReceive, so a disconnect waits for an
            // exchange in progress.
            lock (this)
            {
                if (m_socket != null)
                {
                    try
                    {
                        m_socket.Shutdown(SocketShutdown.Both);
                        m_socket.Close();
                        m_socket.Dispose();
                    }
                    finally
                    {
                        // The socket is dropped even if Shutdown or Close throws; that exception
                        // still reaches the caller.
                        m_socket = null;
                    }
                }
            }
        }


        public virtual void Reconnect()
        {
            // Reconnects only when disconnected and a previous Connect succeeded; otherwise it
            // just logs.
            if (!IsConnected && IPAddress != null)
            {
                Connect(IPAddress, Port);
            }
            else
            {
                LogLine("No TCP connection to reestablish");
            }
        }
        #endregion


        #region Send/Receive
        private void Send(string msg)
        {
            string logFail = string.Format("Command, {0}, unsuccessfully sent.", msg);

            if (!IsConnected)
            {
                throw LogAndCreateException(logFail + " Carmina is not connected.");
            }

            if ((msg == null) || (msg.Length == 0))
            {
                throw LogAndCreateException("Unable to send, no command specified.");
            }

            bool success = false;

            lock (this)
            {
                // attempt send of message
                byte[] msgBytes = System.Text.Encoding.ASCII.GetBytes(msg);
                // The ASCII encoding turns characters outside ASCII into '?'.
                int bytesOut = m_socket.Send(msgBytes);

                // attempt send of <CR><LF>
                byte[] ending = { 0x0d, 0x0a };
                // CR LF is sent only after the whole command went out, so a partial line is never
                // terminated.
                if (bytesOut == msgBytes.Length)
                {
                    success = m_socket.Send(ending) == ending.Length;
                }
            }

            if (!success)
            {
                throw LogAndCreateException(logFail);
            }
            else if (DoLogTxRx)
            {
                LogLine(string.Format("Sent: {0}", msg));
            }
        }


        private string Receive(int rxTimeoutMS=TIMEOUT_RECEIVE)
        {
            if ((m_socket == null) || !IsConnected)
            {
                throw LogAndCreateException("Unable to receive message. Carmina not connected.");
            }

            string rvs = null;

            lock (this)
            {
                m_socket.ReceiveTimeout = rxTimeoutMS;
                StringBuilder builder = new StringBuilder();

                byte[] buffer = new byte[256];
                // The first Receive blocks up to the timeout and throws SocketException when it
                // expires. Reading then continues only while bytes are already buffered.
                do
                {
                    int bytes = m_socket.Receive(buffer);
                    string replyRaw = System.Text.Encoding.ASCII.GetString(buffer, 0, bytes);
                    builder.Append(replyRaw);
                } while (m_socket.Available > 0);

                // Zero bytes, as from a closed peer, gives null, which is rejected below.
                rvs = builder.Length > 0 ? builder.ToString() : null;

                // trim carriage returns
                string cr = "\r";
                if (rvs != null && rvs.Contains(cr))
                {
                    // Keeps the text before the first CR; for example, "1500.5,2\r\n" becomes
                    // "1500.5,2". A reply that starts with CR becomes empty and is rejected.
                    rvs = rvs.Substring(0, Math.Max(rvs.IndexOf(cr), 0));
                }
            }

            if ((rvs == null) || (rvs.Length == 0))
            {
                throw LogAndCreateException("Failed to receive a response from the Carmina laser");
            }
            else if (DoLogTxRx)
            {
                LogLine(string.Format("Received: {0}", rvs));
            }
            return rvs;
        }


        private string SendReceive(string cmd, int rxTimeoutMS=TIMEOUT_RECEIVE)
        {
            lock (this)
            {
                // Stale bytes, such as replies to earlier Send-only commands, are discarded so the
                // reply read belongs to this command. The whole exchange holds the lock so
                // concurrent callers cannot interleave; the lock is re-entrant, so the nested
                // locks in Send and Receive do not block.
                Flush();
                Send(cmd);
                return Receive(rxTimeoutMS);
            }
        }


        private void Flush()
        {
            lock (this)
            {
                if (m_socket != null)
                {
                    int bytes = m_socket.Available;
                    if (bytes > 0)
                    {
                        byte[] buffer = new byte[bytes];
                        // Reads only what was buffered at the moment of the check.
                        m_socket.Receive(buffer);
                    }
                }
            }
        }
        #endregion


        #region Communication (API Wrapper)
        public virtual string GetIdentity()
        {
            string rvs = null;

            try
            {
                rvs = SendReceive(Cmds.GenerateQuery(Cmds.Identity));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to query identity of Carmina", ex);
            }

            return rvs;
        }


        public virtual string GetStatusString()
        {
            string rvs = null;

            try
            {
                rvs = SendReceive(Cmds.GenerateQuery(Cmds.Status));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get status from Carmina.", ex);
            }

            return rvs;
            }


        /// <summary>
        /// Queries a binary flag on the Carmina laser
        /// </summary>
        /// <param name="command">The flag command to query</param>
        /// <returns>The status flag; null if not connected</returns>
        public virtual uint? GetFlag(string command)
        {
            // Not being connected gives null rather than an exception. The Is/Has and Get*States
            // methods below turn null into false or an empty list.
            if (!IsConnected)
            {
                return null;
            }

            // try to query the flag bits
            string flagRaw = null;
            try
            {
                flagRaw = SendReceive(Cmds.GenerateQuery(command));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to query Carmina {0} flag.", command), ex);
            }

            // try to parse the flag bits
            UInt32 flag = UInt32.MinValue;
            // Only non-negative integers up to UInt32.MaxValue parse; anything else throws.
            if (!UInt32.TryParse(flagRaw, out flag))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina {0} flag. Received invalid response: {1}.", command, flagRaw));
            }

            return flag;
        }


        protected virtual void KeepAlive()
        {
            try
            {
                // No reply is read here; anything the device sends back is discarded by the next
                // SendReceive's Flush.
                Send(Cmds.KeepAlive);
            }
            catch (Exception)
            {
                throw new Exception("Failed to send keep alive command to Carmina.");
            }
        }


        public virtual double GetKeepAliveIntervalMS(int rxTimeoutMS=TIMEOUT_RECEIVE)
        {
            string response = null;
            try
            {
                response = SendReceive(Cmds.GenerateQuery(Cmds.KeepAlive), rxTimeoutMS); // use a smaller timeout value to test if we lost the connection
            }
            catch (SocketException ex)
            {
                // assume we either lost connection (assume timeout is result of that)
                // encountering device error, or error generating response
                // exit fast and attempt to handle connection error.
                LogLine(new Exception("Encountered socket exception while querying keep-alive interval.", ex));
                // After logging, a SocketException passes through unwrapped so callers can tell a
                // lost link from a bad reply. Not being connected raises a plain Exception from
                // Send and is wrapped below.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to query Carmina's keep alive interval.", ex);
            }

            double val = -1.0;
            if (!double.TryParse(response, out val))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina's keep alive interval: {0}.", response));
            }

            return val;
        }


        public virtual EmitMode GetEmitMode()
        {
            EmitMode em = EmitMode.CW;
            double wn = 0.0;
            Bandwidth bw = Bandwidth.Narrowband;

            // The Get* methods read the device but never refresh the caches. Only Connect and
            // SetOutputValues update them.
            GetOutputValues(out wn, out bw, out em);

            return em;
        }


        /// <summary>
        /// Sets the laser emit method to CW or pulsed.
        /// </summary>
        /// <param name="emitMode">The desired laser mode; one of LaserModeType</param>
        public virtual void SetEmitMode(EmitMode emitMode)
        {
            if (!SupportedEmitModes.Contains(emitMode))
            {
                throw LogAndCreateException(string.Format("{0} not supported by Carmina.", emitMode));
            }

            LogLine(string.Format("Setting carmina emit mode to {0}.", emitMode));
            // SET_OUTPUT carries wavenumber and mode together, so the cached wavenumber and
            // bandwidth are resent with the new emit mode.
            SetOutputValues(m_cachedWavenumber, m_cachedBandwidth, emitMode);
        }


        public virtual Bandwidth GetBandwidth()
        {
            Bandwidth bw = Bandwidth.Narrowband;
            double wn = 0.0;
            EmitMode em = EmitMode.CW;

            GetOutputValues(out wn, out bw, out em);

            return bw;
        }


        /// <summary>
        /// Sets the laser bandwidth to narrowband or broadband.
        /// </summary>
        /// <param name="bw">The desired laser bandwidth; one of Bandwidth</param>
        public virtual void SetBandwidth(Bandwidth bw)
        {
            if (!SupportedBandwidths.Contains(bw))
            {
                throw LogAndCreateException(string.Format("{0} not supported by Carmina.", bw));
            }

            LogLine(string.Format("Setting carmina bandwidth to {0}.", bw));
            SetOutputValues(m_cachedWavenumber, bw, m_cachedEmitMode);
        }

        /// <summary>
        /// Get the laser output units, i.e. wavenumbers, nanometers or terra hertz.
        /// </summary>
        /// <returns>The OutputUnit of the laser'</returns>
        public virtual OutputUnit GetOutputUnit()
        {
            OutputUnit unit = OutputUnit.WaveNumber;
            string unitRaw = null;
            try
            {
                unitRaw = SendReceive(Cmds.GenerateQuery(Cmds.OutputUnit));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query Carmina's output unit type.", e);
            }

            var msg = string.Format("Failed to parse Carmina's output unit type: {0}.", unitRaw);
            int val = -1;
            if (!int.TryParse(unitRaw, out val))
            {
                throw LogAndCreateException(msg);
            }

            // Device codes: 0 nm, 1 cm-1, 2 THz, 3 eV. SetOutputUnit uses the same table.
            switch (val)
            {
                case 0:
                    unit = OutputUnit.Nanometers;
                    break;
                case 1:
                    unit = OutputUnit.WaveNumber;
                    break;
                case 2:
                    unit = OutputUnit.TerraHertz;
                    break;
                case 3:
                    unit = OutputUnit.ElectronVolts;
                    break;
                default:
                    throw LogAndCreateException(msg);
            }

            return unit;
        }

        /// <summary>
        /// Sets the laser output units, i.e. wavenumbers, nanometers or terra hertz.
        /// </summary>
        /// <param name="outputUnit">The output unit to set to</param>
        public virtual void SetOutputUnit(OutputUnit outputUnit)
        {
            int unit;
            switch (outputUnit)
            {
                case OutputUnit.Nanometers:
                    unit = 0;
                    break;
                case OutputUnit.WaveNumber:
                    unit = 1;
                    break;
                case OutputUnit.TerraHertz:
                    unit = 2;
                    break;
                case OutputUnit.ElectronVolts:
                    unit = 3;
                    break;
                default:
                    throw LogAndCreateException(string.Format("Specified output unit, {0}, is not permitted with Carmina laser", outputUnit));
            }

            try
            {
                Send(Cmds.GenerateSetter(Cmds.OutputUnit, unit));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to set output unit of Carmina.", ex);
            }
        }


        /// <summary>
        /// Gets the laser's current wavenumber, in cm-1.
        /// </summary>
        /// <returns>The laser's current wavenumber, in cm-1</returns>
        public virtual double GetWavenumber()
        {
            double wn = 0.0;
            Bandwidth bw = Bandwidth.Narrowband;
            EmitMode em = EmitMode.CW;

            GetOutputValues(out wn, out bw, out em);

            return wn;
        }


        /// <summary>
        /// Sets the lasers wavenumber, without affecting its bandwidth and emit mode.
        /// </summary>
        /// <param name="wavenumber">The new wavenumber</param>
        public virtual void SetWavenumber(double wavenumber)
        {
            LogLine(string.Format("Setting carmina wavenumber to {0}", wavenumber));
            SetOutputValues(wavenumber, m_cachedBandwidth, m_cachedEmitMode);
        }


        /// <summary>
        /// Sets the Carmina's wavenumber and bandwidth, without affecting emit mode.
        /// </summary>
        /// <param name="wavenumber">The desired output wavenumber for Carmina</param>
        /// <param name="bandwidth">The desired bandwidth for Carmina</param>
        public virtual void SetWavenumberAndBandwidth(double wavenumber, Bandwidth bandwidth)
        {
            LogLine(string.Format("Setting carmina wavenumber to {0} and bandwidth to {1}.", wavenumber, bandwidth));
            SetOutputValues(wavenumber, bandwidth, m_cachedEmitMode);
        }


        /// <summary>
        /// Sets output values in the order expected by CarminaCommunicator
        /// </summary>
        /// <param name="wavenumber">The output wavenumber to set</param>
        /// <param name="bandwidth">The bandwidth type to set</param>
        /// <param name="emitMode">The emit mode type to set</param>
        protected virtual void SetOutputValues(double wavenumber, Bandwidth bandwidth, EmitMode emitMode)
        {
            int modeCode = EncodeOutputMode(bandwidth, emitMode);
            try
            {
                // For example, 1500.5 cm-1 with Broadband and CW sends "SET_OUTPUT=1500.5, 2". No
                // reply is read, so the device's acceptance is not checked here.
                Send(Cmds.GenerateSetter(Cmds.OutputValue, wavenumber, modeCode));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to set output values ({0}cm-1, {1}, {2}) of Carmina.", wavenumber, bandwidth, emitMode), ex);
            }

            // The caches change only after the send succeeded; on failure they keep the previous
            // values.
            m_cachedWavenumber = wavenumber;
            m_cachedBandwidth = bandwidth;
            m_cachedEmitMode = emitMode;
        }


        /// <summary>
        /// Gets output values in the order expected by CarminaCommunicator
        /// </summary>
        /// <param name="currWavenumber">The output wavenumber to get</param>
        /// <param name="currBandwidth">The bandwidth type to get</param>
        /// <param name="currEmitMode">The emit mode type to get</param>
        protected virtual void GetOutputValues(out double currWavenumber, out Bandwidth currBandwidth, out EmitMode currEmitMode)
        {
            // Out parameters must be set before any throw, so the defaults are assigned first.
            currWavenumber = 0.0;
            currBandwidth = Bandwidth.Narrowband;
            currEmitMode = EmitMode.CW;

            string rslt = null;
            try
            {
                rslt = SendReceive(Cmds.GenerateQuery(Cmds.OutputValue));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get Carmina output values.", ex);
            }

            // The reply must be exactly two fields, wavenumber and mode code; for example,
            // "1500.5,2" gives 1500.5 cm-1, Broadband and CW.
            var opData = rslt.Split(',');
            if (opData.Length != 2)
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina output values. Received invalid response: {0}.", rslt));
            }

            var wnRslt = opData[0];
            if (!double.TryParse(wnRslt, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out currWavenumber))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina wavenumber. Received invalid response: {0}.", wnRslt));
            }

            var modeRslt = opData[1];
            int mode = 0;
            bool rsltValidateOpMode = int.TryParse(modeRslt, out mode);
            if (rsltValidateOpMode)
            {
                rsltValidateOpMode = DecodeOutputMode(mode, out currBandwidth, out currEmitMode);
            }

            if (!rsltValidateOpMode)
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina bandwidth and emission modes. Received invalid response: {0}.", modeRslt));
            }
        }


        /// <summary>
        /// Query shutter open/closed state.
        /// </summary>
        /// <returns>True if shutter opened; false otherwise</returns>
        public virtual bool GetIsShutterOpen()
        {
            bool ret = false;
            string shutterStateRaw = null;
            try
            {
                shutterStateRaw = SendReceive(Cmds.GenerateQuery(Cmds.ShutterPosition));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query shutter state.", e);
            }

            if (!TryParseResponseBoolean(shutterStateRaw, out ret))
            {
                throw LogAndCreateException(string.Format("Failed to parse value of shutter state, {0}.", shutterStateRaw));
            }

            return ret;
        }


        /// <summary>
        /// Open or close the shutter
        /// </summary>
        /// <param name="doShutterOpen">Whether or not to open the shutter</param>
        public virtual void SetIsShutterOpen(bool doShutterOpen)
        {
            try
            {
                Send(Cmds.GenerateSetter(Cmds.ShutterPosition, doShutterOpen));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Failed to {0} Carmina shutter.", doShutterOpen ? "open" : "close"), e);
            }
        }


        /// <summary>
        /// Get output power
        /// </summary>
        /// <returns>The output power in mW</returns>
        public virtual int GetOutputPower()
        {
            int pOut = 0;
            string sPow = null;

            try
            {
                sPow = SendReceive(Cmds.GenerateQuery(Cmds.OutputPower));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query output power of Carmina.", e);
            }

            if (!int.TryParse(sPow, out pOut))
            {
                throw LogAndCreateException(string.Format("Failed to parse output power of Carmina. Received invalid response: {0}", sPow));
            }

            return pOut;
        }


        /// <summary>
        /// Queries the state of the laser standby mode
        /// </summary>
        /// <returns>True if the laser is in standby mode; false otherwise.</returns>
        public virtual bool GetIsStandingby()
        {
            bool bStandby = true;
            string sStandby = null;
            try
            {
                sStandby = SendReceive(Cmds.GenerateQuery(Cmds.Standby));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query Carmina standby state.", e);
            }

            if (!TryParseResponseBoolean(sStandby, out bStandby))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina standby state. Received invalid response: {0}", sStandby));
            }

            return bStandby;
        }


        /// <summary>
        /// Sets the laser standby mode state
        /// </summary>
        /// <param name="doStandby">True to place the laser in standby mode; False to release the laser from standby mode</param>
        public virtual void SetStandbyState(bool doStandby)
        {
            // Standby and resume are two bare commands, not one setter with a value.
            string cmdStandby = doStandby ? Cmds.Standby : Cmds.Resume;

            try
            {
                Send(cmdStandby);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Failed to send Carmina command to {0}.", doStandby ? "standby" : "resume"), e);
            }
        }


        /// <summary>
        /// Queries the warmup time of Carmina
        /// </summary>
        /// <returns>The warmup time</returns>
        public virtual TimeSpan GetWarmupTime()
        {
            string sWarmupMs = null;
            try
            {
                sWarmupMs = SendReceive(Cmds.GenerateQuery(Cmds.WarmupTime));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query Carmina warmup time.", e);
            }

            int iWarmupMs = 0;
            if (!int.TryParse(sWarmupMs, out iWarmupMs))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina warmup time. Received invalid response: {0}", sWarmupMs));
            }

            // The reply is in milliseconds; for example, "90000" is 1.5 minutes. Zero means not
            // warming up, which is what IsWarmingUp tests.
            return TimeSpan.FromMilliseconds(iWarmupMs);
        }


        /// <summary>
        /// Checks if carmina is busy.
        /// </summary>
        /// <returns>True if busy; false otherwise</returns>
        public virtual bool IsBusy()
        {
            var flag = GetFlag(Cmds.Busy);
            // Not being connected gives false, not an exception.
            return flag.HasValue && flag.Value != 0;
        }


        /// <summary>
        /// Gets the carmina busy states.
        /// </summary>
        /// <returns>An enumerable list of busy states</returns>
        public virtual IEnumerable<CarminaCommunicator.BusyStatus> GetBusyStates()
        {
            var flag = GetFlag(Cmds.Busy);

            if (!flag.HasValue)
            {
                return new CarminaCommunicator.BusyStatus[0];
            }

            return GetSetBits<CarminaCommunicator.BusyStatus>(flag.Value);
        }


        /// <summary>
        /// Checks if carmina has a device error.
        /// </summary>
        /// <returns>True if carmina has a device error; false otherwise</returns>
        public virtual bool HasError()
        {
            var flag = GetFlag(Cmds.DeviceError);
            return flag.HasValue && flag.Value != 0;
        }


        /// <summary>
        /// Gets the carmina device errors.
        /// </summary>
        /// <returns>An enumerable list of device errors</returns>
        public virtual IEnumerable<CarminaCommunicator.DeviceError> GetDeviceErrors()
        {
            var flag = GetFlag(Cmds.DeviceError);

            if (!flag.HasValue)
            {
                return new CarminaCommunicator.DeviceError[0];
            }

            return GetSetBits<CarminaCommunicator.DeviceError>(flag.Value);
        }


        /// <summary>
        /// Checks if the carmina has a tuning error.
        /// </summary>
        /// <returns>True if carmina has a tuning error; false otherwise</returns>
        public virtual bool HasTuningError()
        {
            var flag = GetFlag(Cmds.TuningError);
            return flag.HasValue && flag.Value != 0;
        }

        /// <summary>
        /// Gets the carmina tuning errors.
        /// </summary>
        /// <returns>An enumerable list of tuning errors</returns>
        public virtual IEnumerable<CarminaCommunicator.TuningError> GetTuningErrors()
        {
            var flag = GetFlag(Cmds.TuningError);

            if (!flag.HasValue)
            {
                return new CarminaCommunicator.TuningError[0];
            }

            return GetSetBits<CarminaCommunicator.TuningError>(flag.Value);
        }


        /// <summary>
        /// Queries and parses the laser's sweep status
        /// </summary>
        /// <returns>Whether the laser is sweeping</returns>
        public virtual bool IsSweeping()
        {
            string sSweeping = null;
            try
            {
                sSweeping = SendReceive(Cmds.GenerateQuery(Cmds.Sweep));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query Carmina sweep state.", e);
            }

            bool bSweep = false;
            // Boolean.TryParse accepts only "true" or "false" (any case), so "1" or "0" here
            // throws. TryParseResponseBoolean is the parser that accepts those.
            if (!Boolean.TryParse(sSweeping, out bSweep))
            {
                throw LogAndCreateException(string.Format("Failed to parse Carmina sweep state. Invalid response: {0}.", sSweeping));
            }

            return bSweep;
        }


        /// <summary>
        /// Starts sweep by sending the sweep start command.
        /// </summary>
        public virtual void StartSweep()
        {
            try
            {
                // Sends "SWEEP=True"; StopSweep sends "SWEEP=False".
                Send(Cmds.GenerateSetter(Cmds.Sweep, true));
            }
            catch (Exception e)
            {
                throw new Exception("Start Sweep command failed.", e);
            }
        }


        /// <summary>
        /// Stops sweep by sending the sweep stop command.
        /// </summary>
        public virtual void StopSweep()
        {
            try
            {
                Send(Cmds.GenerateSetter(Cmds.Sweep, false));
            }
            catch (Exception e)
            {
                throw new Exception("Stop Sweep command failed.", e);
            }
        }


        /// <summary>
        /// Configures the sweep parameters, in wavenumbers.
        /// Use this before calling Start/StopSweep
        /// </summary>
        /// <param name="startWN">The start wavenumber, in cm-1</param>
        /// <param name="endWN">The end wavenumber, in cm-1</param>
        /// <param name="wnPerSec">The number of wavenumbers per second to sweep, in cm-1*s-1</param>
        /// <param name="wnInterval">How many wavenumbers to sweep before pulsing the laser</param>
        public virtual void ConfigureSweep(int startWN, int endWN, int wnPerSec, int wnInterval)
        {
            try
            {
                // Four separate sends in the order start, stop, speed, pulse. If one fails, the
                // earlier ones have already gone to the device.
                Send(Cmds.GenerateSetter(Cmds.SweepStart, startWN));
                LogLine(string.Format("Configured sweep param: start {0}cm-1", startWN));
                Send(Cmds.GenerateSetter(Cmds.SweepStop, endWN));
                LogLine(string.Format("Configured sweep param: end {0}cm-1", endWN));
                Send(Cmds.GenerateSetter(Cmds.SweepSpeed, wnPerSec));
                LogLine(string.Format("Configured sweep param: speed {0}cm-1*s-1", wnPerSec));
                Send(Cmds.GenerateSetter(Cmds.SweepPulse, wnInterval));
                LogLine(string.Format("Configured sweep param: pulse interval {0}cm-1", wnInterval));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to configure sweep.", e);
            }
        }


        /// <summary>
        /// Queries the laser's sweep parameters, in wavenumbers.
        /// Use this before calling Start/StopSweep
        /// </summary>
        /// <param name="startWN">The start wavenumber, in cm-1</param>
        /// <param name="endWN">The end wavenumber, in cm-1</param>
        /// <param name="wnPerSec">The number of wavenumbers per second to sweep, in cm-1*s-1</param>
        /// <param name="wnInterval">How many wavenumbers to sweep before pulsing the laser</param>
        public virtual void GetSweepParameters(out int startWN, out int endWN, out int wnPerSec, out int wnInterval)
        {
            startWN = 0;
            endWN = 0;
            wnPerSec = 0;
            wnInterval = 0;

            string response = null;
            try
            {
                // Each value is its own round trip. A parse failure stops the sequence and is
                // wrapped again by the catch below.
                response = SendReceive(Cmds.GenerateQuery(Cmds.SweepStart));
                if (!int.TryParse(response, out startWN))
                {
                    throw LogAndCreateException(string.Format("Failed to parse sweep start value, {0}.", response));
                }

                response = SendReceive(Cmds.GenerateQuery(Cmds.SweepStop));
                if (!int.TryParse(response, out endWN))
                {
                    throw LogAndCreateException(string.Format("Failed to parse sweep stop value, {0}.", response));
                }

                response = SendReceive(Cmds.GenerateQuery(Cmds.SweepSpeed));
                if (!int.TryParse(response, out wnPerSec))
                {
                    throw LogAndCreateException(string.Format("Failed to parse sweep speed value, {0}.", response));
                }

                response = SendReceive(Cmds.GenerateQuery(Cmds.SweepPulse));
                if (!int.TryParse(response, out wnInterval))
                {
                    throw LogAndCreateException(string.Format("Failed to parse sweep pulse value, {0}.", response));
                }

                LogLine(string.Format("Queried carmina sweep params: start {0}cm-1, end {1}cm-1, speed {2}cm-1s-1, pulse interval {3}cm-1", startWN, endWN, wnPerSec, wnInterval));
            }
            catch (Exception e)
            {
                throw new Exception("Failed to query sweep parameters for Carmina.", e);
            }
        }

        #endregion


        #region Disposable
        public void Dispose()
        {
            // The socket is closed first, then the keep-alive timer is torn down.
            Disconnect();
            DeinitializeKeepAlive();
        }
        #endregion
    }
}
