using System;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.Metric;


namespace Lorvovia.Stage
{
    #region Abstract Class StageAxis

    public abstract class StageAxis
    {
        ///////////////////////////////////////////////////////////////////////
        protected double m_savedPosition = double.NaN;      // saved across reset
        public string Status = "Idle";
        protected MOTORINFO m_info;
        protected bool m_bOverrideHomePosition;
        protected double m_velocity;
        protected bool m_extendedLimitSwitch;

        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Specification for operational parameters for the firsh 2nd generation stage axis.
        /// </summary>
        [XmlType(TypeName = "StageAxis")]
        public class Configuration
        {
            /// <summary>
            /// Override indication to skip initialization.
            /// Use: Disable recalibration lock out on AFM STM switch.
            /// </summary>
            [XmlElement("defeatInitialize")]
            public string strDefeatInitialize;

            public virtual string GetConnectionToken() { return string.Empty; }

            ///////////////////////////////////////////////////////////////////////
            // Query methods.
            [XmlIgnore]
            public bool DefeatInit
            {
                get
                {
                    // A blank value means false. Any other text goes through ParseEnable and
                    // throws unless it is a recognized word.
                    if (string.IsNullOrWhiteSpace(strDefeatInitialize)) { return false; }
                    return ParseEnable(strDefeatInitialize);
                }
            }

            ///////////////////////////////////////////////////////////////////////
            /// <summary>
            /// Shallow copy of values to other stage axis configuration.
            /// </summary>
            /// <param name="other">Recipient</param>
            public void Copy(StageAxis.Configuration other)
            {
                // Only strDefeatInitialize is copied; fields added by derived configurations are
                // not.
                other.strDefeatInitialize = this.strDefeatInitialize;
            }
        }

        protected StageAxis() { }
        public abstract void Dispose();
        public abstract bool Initialize();
        public abstract bool CancelInitialize();
        public abstract bool Configure();
        public abstract bool ConnectionValid();
        public abstract void Disable();
        public abstract bool Home();
        public abstract bool Stop();
        public abstract bool MoveVelocity(double micronsPerSec);
        public abstract bool MoveRelative(double microns);
        public abstract bool MoveAbsolute(double micron);
        public abstract bool SetAcceleration(double micronsPerSec2);
        public abstract bool SetDeceleration(double micronsPerSec2);
        public abstract bool SetCurrents(double move, double hold);
        public abstract bool SetRange(double min, double max);
        public abstract bool SetRangeOffset(double offset);
        /// <summary>
        /// Write-only. The value goes into m_savedPosition, the same field kept across reset, and
        /// the override flag is set.
        /// </summary>
        public double HomePosition { set { m_bOverrideHomePosition = true; m_savedPosition = value; } }
        public abstract bool SetAxisInfo(MOTORINFO info);
        public abstract double GetPosition();
        public abstract bool IsMoving();
        public abstract bool IsStopped();

        // initialization / reset
        protected volatile bool m_cancelInitialize;

        ///////////////////////////////////////////////////////////////////////
        #region Stage Movement Notifications

        public event Action<double, double> Started;
        public event Action<double> Stopping;
        public event Action<double> Stopped;
        protected bool StartedEventRequired { get { return Started != null; } }
        protected bool StoppingEventRequired { get { return Stopping != null; } }
        protected bool StoppedEventRequired { get { return Stopped != null; } }
        protected void StartedNotify(double startPosition, double velocity)
        {
            if (Started != null) { Started(startPosition, velocity); }
        }
        protected void StoppingNotify(double position)
        {
            if (Stopping != null) { Stopping(position); }
        }
        protected void StoppedNotify(double position)
        {
            if (Stopped != null) { Stopped(position); }
        }

        #endregion

        #region non-virtual methods

        public double SpeedMin { get { return m_info.SpeedMin; } }
        public double SpeedMax { get { return m_info.SpeedMax; } }

        public double RangeMin { get { return m_info.RangeMin; } }
        public double RangeMax { get { return m_info.RangeMax; } }

        public double DiscreteSpeedMax
        {
            get
            {
                // Discrete speeds are ordered by magnitude, and the largest is taken with its
                // sign, converted to unprefixed units, then clamped into [SpeedMin, SpeedMax].
                // Without discrete speeds this is SpeedMax.
                return m_info.HasDiscreteSpeed ? Math.Min(SpeedMax, Math.Max(SpeedMin, (m_info.DiscreteSpeeds.OrderBy(item => Math.Abs(item.Value))).Last().ConvertValue(Prefix.None))) : SpeedMax;
            }
        }
        public double DiscreteSpeedMin
        {
            get
            {
                // Same as DiscreteSpeedMax, but takes the smallest magnitude; without discrete
                // speeds this is SpeedMin.
                return m_info.HasDiscreteSpeed ? Math.Min(SpeedMax, Math.Max(SpeedMin, (m_info.DiscreteSpeeds.OrderBy(item => Math.Abs(item.Value))).First().ConvertValue(Prefix.None))) : SpeedMin;
            }
        }

        public MOTORINFO AxisInfo
        {
            get { return m_info; }
            set { m_info = value; }
        }


        // By default all axis are movable and able to receive commands.
        // Some axis lose their ability to receive commands when a front end oscillation is started
        // and the axis controller controls the waveform - like axis 1 & 2 (X & Y) on the AFM and axis 5
        // on the SThM (TCU).
        // Add a virtual handle on IsDisabled along with a notification of a transition from, 
        // enabled to disabled. and vice versa.
        public virtual bool IsDisabled { get { return false; } }
        public virtual bool IsEngaging { set { } }

        public virtual string GetHardwareStateString() { return ("");}

        public virtual void AssignPosition(double pos) 
        {
            // The base throws, so only axes that override this may be given a position.
            throw new NotImplementedException("Must override 'AssignPosition' if it will be used.");
        }

        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// If the axis is in 'Move' state, wait until it transitions to 'Stopped.'
        /// Transition may not complete if 'Start' is not issued to axis.  Pay attention to the errors.
        /// Time out allows polling to complete without signalling events.
        /// </summary>
        /// <param name="timeout">Maxinum time to wait for completion.</param>
        /// <param name="cxEvent">Optional event wai</param>
        public void WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null)
        {
            // A zero timeout returns at once without checking the axis.
            if (timeout == TimeSpan.Zero) { return; }
            DateTime dtStart = DateTime.Now;
            // Without cxEvent, each pass calls IsStopped back to back with no pause; with cxEvent,
            // each pass waits up to 50 ms, and a signal ends the wait.
            while (DateTime.Now.Subtract(dtStart) < timeout)
            {
                if (IsStopped()) { return; }
                if ((cxEvent != null) && cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) { return; }
            }
            // If is moving, we may have missed a stopped signal or there may be a driver problem.
            if (IsMoving())
            {
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Preprocessor on velocities to guarantee not in exclusion range.
        /// Call of MoveVelocity and all other 'move' related methods is assumed to call this method first.
        /// </summary>
        /// <param name="micronsPerSec">Specified speed in microns per second.</param>
        /// <returns>Filter adjusted speed in microns per second.</returns>
        public virtual double LimitVelocity(double micronsPerSec)
        {

            // Separate out the sign.  Min percent velocity tells us how slow the motor can go.
            // ASSMUES: negative speed is permitted and is opposite direction speed positive.
            double signPerSec = (micronsPerSec < 0) ? -1 : +1;
            // A speed is first clamped into [SpeedMin, SpeedMax] by magnitude, so a request of 0
            // comes back as +SpeedMin.
            double limitPerSec = Math.Max(m_info.SpeedMin, Math.Min(m_info.SpeedMax, Math.Abs(micronsPerSec)));

            // Look for an exclusion zone.  We will try the closest way out.
            if (m_info.SpeedExclude != null)
            {
                // A speed strictly inside a zone goes to the nearer edge, and the midpoint goes to
                // Max. For example, zone 10..20 sends 14 to 10 and 15 to 20, while exactly 10 or
                // 20 is kept. Zones are applied in array order, so a later zone can move the
                // result again.
                foreach (Zone zValue in m_info.SpeedExclude)
                {
                    if (limitPerSec > zValue.Min && limitPerSec < zValue.Max)
                    {
                        if (limitPerSec < ((zValue.Min + zValue.Max) / 2))
                        { limitPerSec = zValue.Min; }
                        else
                        { limitPerSec = zValue.Max; }
                    }
                }
            }

            // The sign of the request is restored after limiting, so -14 with zone 10..20 gives
            // -10.
            return (signPerSec * limitPerSec);
        }

        /// <summary>
        /// Virtual method to enable user override of call to other updates.
        /// </summary>
        /// <param name="micronsPerSec">Specified speed.</param>
        /// <returns>Indication of completion.</returns>
        public virtual bool SetVelocity(double micronsPerSec)
        {
            // Only the magnitude is stored, so GetVelocity is never negative.
            m_velocity = LimitVelocity(Math.Abs(micronsPerSec));
            return (true);
        }

        /// <summary>
        /// Report stored velocity.
        /// </summary>
        /// <returns></returns>
        public double GetVelocity() { return (m_velocity); }

        /// <summary>
        /// Query interface indicated axis is online as member of stage motor chain.
        /// </summary>
        /// <returns>Status inidication (true means present).</returns>
        public virtual bool Test()
        {
            // All intelligent stage axis controllers must implement interface to query connected state.
            bool isOnline = ConnectionValid();

            // When an axis is off-line, be sure to disable the axis.
            if (!isOnline) { Disable(); }

            return (isOnline);
        }

        /// <summary>
        /// Force low level initialization of axis when it has previously reported disconnected.
        /// Specifically used for re-centering SThM axis controllers.
        /// </summary>
        /// <returns>Status flag.</returns>
        public virtual bool InitializeInPlace() { return false; }

        /// <summary>
        /// Reset low level initialization.
        /// User should Initialize instead (HOME).
        /// </summary>
        /// <returns></returns>
        public virtual bool Reset() { return false; }

        /// <summary>
        /// Renumber the connections to return 'families' to well ordered.
        /// </summary>
        /// <returns>Status flag.</returns>
        public virtual bool Renumber() { return false; }
        #endregion

        #region static members

        static public bool UseSharedController(StageAxis axisA, StageAxis axisB)
        {
            // A null axis never shares. Two axes that both keep the base StageCom of null compare
            // equal and count as shared.
            if (axisA == null || axisB == null) { return false; }
            return (axisA.StageCom == axisB.StageCom);
        }
        internal virtual StageCom StageCom { get { return null; } }

        public static bool ParseEnable(string strEnable)
        {
            // Matching is case-insensitive but does not trim, so " true" throws. Blank input
            // throws ArgumentNullException, and any unlisted word throws
            // ArgumentOutOfRangeException.
            if (string.IsNullOrWhiteSpace(strEnable)) { throw new ArgumentNullException("Enable", "Specified enable string may not be null."); }

            // Indications for true/false management.
            string[] arrBoolX = { "true", "enable", "enabled", "yes", "1" };
            string[] arrBoolN = { "false", "disable", "disabled", "no", "0" };

            // Determine parameter state.
            string strLocal = strEnable.ToLower();
            if (arrBoolX.Contains(strLocal)) { return true; }
            if (arrBoolN.Contains(strLocal)) { return false; }
            throw new ArgumentOutOfRangeException("Enable", strEnable, "Unable to interpret specified string.  Try 'true' or 'false'.");
        }

        public static TimeSpan ParseTimeSpan(string strDuration)
        {
            if (string.IsNullOrWhiteSpace(strDuration)) { throw new ArgumentNullException("strDuration", "Duration representation string may not be null."); }

            // Process the time span as XML per ISO-8601-1 if string is in proscribed format.
            //    PnYnMnDTnHnMnS
            //          P  list indicator
            //          5  number of years
            //          Y  designator (mandatory)
            //          6  number of months
            //          M  designator if applicable (mandatory)
            //          7  number of Days (always follows month)
            //          D  designator (mandatory)
            //          T  Designator (proceeds time elements) (mandatory)
            //          8  number of Hours
            //          H  designator if applicable (mandatory)
            //          6  number of Minutes (note shared designator M -> must have hours in the string)
            //          M  designator if applicable (mandatory)
            //          8.5  number of seconds (with any resolution, store as 64-bit real)
            //          S  designator (mandatory)

            strDuration = strDuration.Trim();
            // Only a string longer than two characters that starts with "PT" (any case) is parsed
            // as an XML duration; for example, "PT1M30S" gives 90 seconds. "PT" alone, or a
            // duration starting with "P1D", falls through to the seconds path.
            if (strDuration.Length > 2)
            {
                if (string.Equals("PT", string.Concat(strDuration.Take(2)), StringComparison.InvariantCultureIgnoreCase))
                { return (System.Xml.XmlConvert.ToTimeSpan(strDuration)); }
            }

            // If not conforming, default to a metric DataValue time representation in seconds.
            // Note that this parse method does not support prefix adjusted times.
            return (TimeSpan.FromSeconds(new DataValue("0 s") { String = strDuration }.Value));
        }
        #endregion
    }

    #endregion

    #region Motor Definition Structures

    /// <summary>
    /// Limit range specification.
    /// </summary>
    public class Zone
    {
        public double Min;
        public double Max;

        public Zone() { }
        public Zone(double min, double max) { Min = min; Max = max; }
    }

    /// <summary>
    /// Structure to hold common configuration from XML.
    /// </summary>
    public class MOTORINFO
    {
        public bool IsEnabled;
        public string Type;
        public string strIndex;
        public int Direction;               // Direction of positive velocity move (considered forward).
        public double SpeedMin;             // Minimum speed allowed for move (excluding zero speed.
        public double SpeedMax;             // Maximum speed allowed for move.
        public double RangeMin;             // Axis position for positive passage during initialize.
        public double RangeMax;             // Axis position for negative passage during initialize.
        public double RangeOffset;          // Axis position adjustment.
        public double Home;                 // Home position for move after initialze
        public Zone[] SpeedExclude;

        [XmlArray("DiscreteSpeed"), XmlArrayItem("speed")]
        public string[] discreteSpeed { get; set; }


        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Axis index parsed from the configured index string (0 when not set or invalid).
        /// </summary>
        [XmlIgnore]
        public int Index
        {
            get
            {
                string strValue = strIndex; Int32 iValue;
                // The index string is trimmed before parsing; a blank or non-integer value gives
                // 0.
                if (!string.IsNullOrWhiteSpace(strValue) && Int32.TryParse(strValue.Trim(), out iValue))
                {
                    return (iValue);
                }
                return (0);
            }
        }

        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Provides a unique identification usign character map for 1-9.
        /// Note: Only allows for a single character and requires less than 10 valid axis.
        /// </summary>
        [XmlIgnore]
        public string AxisId
        {
            get
            {
                int iIndex = Index;
                // The ID is a single character offset from '0'; for example, index 3 gives "3". A
                // disabled axis or index 0 gives the empty string.
                return ((IsEnabled && (iIndex != 0)) ? ("" + (char)('0' + iIndex)) : string.Empty);
            }
        }

        [XmlIgnore]
        public bool HasDiscreteSpeed { get { return (discreteSpeed != null && discreteSpeed.Length > 0); } }

        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<DataValue> DiscreteSpeeds
        {
            // Each string is parsed as a DataValue seeded with um/s. The Select is lazy, so the
            // strings are parsed again on every enumeration.
            get { return (discreteSpeed == null) ? new DataValue[] { } : discreteSpeed.Select(s => new DataValue("0 um/s") { String = s }); }
        }
    }

    /// <summary>
    /// Structure to hold analog SRAM writing stage configuration from XML
    /// </summary>
    public class MOTORINFO_ALLMOTION : MOTORINFO
    {
        public double UmPerStep;            // Microns per center step
        public int HomeDirection;           // Corrected for polarity change (0=RANGEMIN, 1=RANGEMAX)
        public int HomePolarity;            // 0 - same polarity, 1 - changed polarity
        public double Velocity;             // Default velocity, if not set by client software
        public double Acceleration;         // Ramp-up and ramp-down rate, if not set by client software
        public double MicrostepsPerStep;    // (0 = default) Microsteps per motor step
        public double MoveCurrent;          // Motor current used during movement
        public double HoldCurrent;          // Motor current used when idling
        public double EngageHoldCurrent;    // Motor current used after Engage command
        public string SpecialCommand;       // Used for axes where control does not go through DSP

        /// <summary>
        /// The int cast truncates toward zero. For example, with UmPerStep 2 and MicrostepsPerStep
        /// 16, 5 um gives 40 microsteps and 5.1 um gives 40.8, which becomes 40.
        /// </summary>
        public int Um2MicroSteps(double um) { return (int)((um / UmPerStep) * MicrostepsPerStep); }
        /// <summary>
        /// This is the inverse of Um2MicroSteps: 40 microsteps give 2 * 40 / 16 = 5 um.
        /// </summary>
        public double MicroSteps2Um(int uSteps) { return ((UmPerStep * uSteps) / MicrostepsPerStep); }

        #region Common conversion to motor positions (absolute) to/from um (relative)

        /// <summary>
        /// Assume: Converted in terms of micro-steps.
        /// </summary>
        /// <param name="umPos"></param>
        /// <returns></returns>
        public int Um2AbsoluteMotorPos(double umPos)
        {
            // Direction 1 places RangeMin at motor position RangeOffset. Any other Direction
            // mirrors the axis so that RangeMax sits there; for example, with RangeMin 0, RangeMax
            // 100 and offset 0, 30 um maps to 70 um of steps.
            if (Direction == 1)
            {
                return (Um2MicroSteps(RangeOffset - RangeMin + umPos));
            }
            else
            {
                return (Um2MicroSteps(RangeOffset + RangeMax - umPos));
            }
        }

        public double AbsoluteMotorPos2Um(int motorPos)
        {
            // This inverts Um2AbsoluteMotorPos exactly for each Direction, apart from the
            // truncation to whole microsteps.
            if (Direction == 1)
            {
                return RangeMin - RangeOffset + MicroSteps2Um(motorPos);
            }
            else
            {
                return (RangeOffset + RangeMax) - MicroSteps2Um(motorPos);
            }

        }
        #endregion
    }

    /// <summary>
    /// Container for Ibex IR6455One configuration structure.
    /// </summary>
    public class MOTORINFO_IR6455 : MOTORINFO_ALLMOTION
    {
        public double AntiBacklash;
    }

    /// <summary>
    /// Container object for xml load/store management.
    /// </summary>
    public abstract class MOTORINFO_EZHR17EN : MOTORINFO
    {
        public StageAxisEZHR17ENBase.BaseConfiguration Config;

        public MOTORINFO_EZHR17EN(StageAxisEZHR17ENBase.BaseConfiguration config)
        { Config = config; }
    }

    /// <summary>
    /// Container for EziStep serial port --or-- XL320 USB configuration structure.
    /// </summary>
    public class MOTORINFO_EZHR17ENSerial : MOTORINFO_EZHR17EN
    {
        /// <summary>
        /// This field hides the base Config. The constructor sets both to the same object, but code
        /// holding the base type reads the base field.
        /// </summary>
        public StageAxisEZHR17ENSerial.Configuration Config;

        public MOTORINFO_EZHR17ENSerial(StageAxisEZHR17ENSerial.Configuration config) : base(config)
        { Config = config; }
    }

    /// <summary>
    /// Container for XL320 IR6455USB configuration structure.
    /// </summary>
    public class MOTORINFO_EZHR17ENIR6455 : MOTORINFO_EZHR17EN
    {
        public StageAxisEZHR17ENIR6455.Configuration Config;

        public MOTORINFO_EZHR17ENIR6455(StageAxisEZHR17ENIR6455.Configuration config) : base(config)
        { Config = config; }
    }

    /// <summary>
    /// Container object for xml load/store management.
    /// </summary>
    public abstract class MOTORINFO_EZ4AXIS: MOTORINFO
    {
        public StageAxisEZ4AXISBase.BaseConfiguration Config;

        public MOTORINFO_EZ4AXIS(StageAxisEZ4AXISBase.BaseConfiguration config)
        { Config = config; }
    }

    /// <summary>
    /// Container for EziStep serial port --or-- TMCM USB configuration structure.
    /// </summary>
    public class MOTORINFO_EZ4AXISSerial : MOTORINFO_EZ4AXIS
    {
        /// <summary>
        /// This field hides the base Config. The constructor sets both to the same object, but code
        /// holding the base type reads the base field.
        /// </summary>
        public StageAxisEZ4AXISSerial.Configuration Config;

        public MOTORINFO_EZ4AXISSerial(StageAxisEZ4AXISSerial.Configuration config) : base(config)
        { Config = config; }
    }

    /// <summary>
    /// Container for TMCM IR6455USB configuration structure.
    /// </summary>
    public class MOTORINFO_EZ4AXISIR6455 : MOTORINFO_EZ4AXIS
    {
        public StageAxisEZ4AXISIR6455.Configuration Config;

        public MOTORINFO_EZ4AXISIR6455(StageAxisEZ4AXISIR6455.Configuration config) : base(config)
        { Config = config; }
    }

    /// <summary>
    /// Container for Prior configuration structure.
    /// </summary>
    public class MOTORINFO_PRIOR : MOTORINFO
    {
        public StageAxisPrior.Configuration Config;
    }

#pragma warning disable 0618
    /// <summary>
    /// Container for Thorlabs configuration structure.
    /// </summary>
    public class MOTORINFO_THORLABS : MOTORINFO
    {
        public StageAxisThorlabs.Configuration Config;
    }
#pragma warning restore 0618


    #endregion


}
