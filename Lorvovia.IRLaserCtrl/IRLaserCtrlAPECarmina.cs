/*
 * Controls an infrared laser through a communicator object, fitting it to the IRLaserCtrl base
 * class and the ILaserSweepable2 sweep interface. Connecting reads the nested Configuration from
 * the loaded laser config, builds a real or simulated communicator and checks it with an identity
 * query. Startup sets wavenumber units, closes the shutter, leaves standby, waits out warm-up and
 * configures a keep-alive timer that starting and stopping toggle around the shutter. Most device
 * changes lock the instance, skip work already in effect, send a command, then poll every 200 ms
 * until a condition holds or a timeout ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Holds three pieces of state: the communicator created by RunConnect and cleared by
    /// Disconnect, the Carmina configuration taken in RunConnect, and the stage array rebuilt by
    /// each SelectLaser overload. The stage-based members read m_lsrStages directly, so a
    /// SelectLaser call must have filled it first.
    /// </summary>
    public class IRLaserCtrlAPECarmina
      : IRLaserCtrl
      , ILaserSweepable2
    {
        #region Internal Classes & Delegates

        /// <summary>
        /// XML-serialized settings for this laser type, stored under the element name APECarmina.
        /// The constructor always supplies a KeepAlive object with its defaults, and Validate
        /// recreates it if it was set to null, so InitializeKeepAlive can read its intervals
        /// without a null check.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "APECarmina")]
        public class Configuration
          : LaserConfig
          , INetCom
          , ISimulatable
        {
            #region Constructor

            public Configuration()
            {
                IsSimulated = false;
                // Assigning the default object here means a config file without a KeepAliveSignal
                // element still gets a 30 s maximum, a 1 s minimum and 2 pings per interval.
                KeepAlive = new KeepAliveModel();
            }

            #endregion

            #region Configuration model

              [ XmlElement( "IPAddress"     ) ] public string         IPAddressStr            { get; set; }
              [ XmlElement( "Port"          ) ] public int            Port                    { get; set; }
              [ XmlElement( "IsSimulated"   ) ] public bool           IsSimulated             { get; set; }
              [ XmlElement( "KeepAliveSignal" ) ] public KeepAliveModel  KeepAlive               { get; set; }
              [ XmlElement( "DivertBeamBeforeChangingShutter" ) ] public bool           DoDivertBeamBeforeChangingShutter             { get; set; }
              [ XmlElement( "DoLogTxRx"     ) ] public bool           DoLogTxRx             { get; set; }
              /// <summary>
              /// Derived view over IPAddressStr, excluded from XML so only the string is stored.
              /// The getter parses on every read, so a null or malformed string makes
              /// IPAddress.Parse throw at the point of use, which is inside RunConnect's try block.
              /// </summary>
              [ XmlIgnore ] public IPAddress  IPAddress
            {
                get
                {
                    return IPAddress.Parse( IPAddressStr );
                }
                set
                {
                    IPAddressStr = value.ToString();
                }
            }

            #endregion

            #region LaserConfig methods

            /// <summary>
            /// Runs the base checks first, then replaces a null KeepAlive with defaults before
            /// validating it. A config missing the keep-alive section therefore passes with default
            /// values, while one with inconsistent values throws.
            /// </summary>
            public override void Validate()
            {
                base.Validate();

                if (KeepAlive == null)
                {
                    KeepAlive = new KeepAliveModel();
                }

                KeepAlive.Validate();
            }

            #endregion

            #region KeepAliveModel

            /// <summary>
            /// Bounds for the keep-alive ping timer used by InitializeKeepAlive. The ping interval
            /// is the laser's reported timeout divided by FrequencyOfPingPerInterval. It is capped
            /// at MaximumIntervalInSeconds and rejected when it falls below
            /// MinimumIntervalInSeconds.
            /// </summary>
            public class KeepAliveModel
            {
                [XmlElement("MaximumIntervalInSeconds")]
                public double MaximumIntervalInSeconds { get; set; } = 30;

                [XmlElement("MinimumIntervalInSeconds")]
                public double MinimumIntervalInSeconds { get; set; } = 1;

                /// <summary>
                /// Number of pings sent within one laser timeout period; with the default of 2 and
                /// a 30 s timeout, a ping goes out every 15 s.
                /// </summary>
                [ XmlElement( "FrequencyPerInterval" ) ] public double FrequencyOfPingPerInterval { get; set; } = 2;

                public virtual void Validate()
                {
                    // Collects every failed rule into one message before throwing, so a single
                    // exception reports all problems at once. For example, a minimum of 0 together
                    // with a frequency of 1 produces both sentences in the same message.
                    StringBuilder bldr = new StringBuilder("Failed to validate the keep-alive signal settings.");

                    bool hasError = false;
                    if (MinimumIntervalInSeconds <= 0)
                    {
                      bldr.Append(" The minimum interval time must be greater than 0.");
                      hasError = true;
                    }
                    
                    if (MaximumIntervalInSeconds < MinimumIntervalInSeconds)
                    {
                      bldr.Append(" The maximum interval time must be greater than the minimum interval time.");
                      hasError = true;
                    }

                    // A frequency of 1 or less would make the ping interval equal to or longer
                    // than the laser's own timeout; InitializeKeepAlive also divides by 2 when it
                    // meets such a value.
                    if (FrequencyOfPingPerInterval <= 1)
                    {
                      bldr.Append(" The ping frequency must be greater than 1 ping per interval.");
                      hasError = true;
                    }

                    if (hasError)
                    {
                        throw new Exception(bldr.ToString());
                    }
                }
            }

            #endregion
        }
        #endregion

        #region Constants

        /// <summary>
        /// Polling period for the wait loops; with a 10 s timeout, a loop queries the laser about
        /// 50 times.
        /// </summary>
        private const int SLEEP_TIME                = 200; // milliseconds
        /// <summary>
        /// Tolerance, in wavenumbers, for treating the current and requested wavenumber as equal.
        /// The comparison is strict, so 1000 against 1000.9 matches but 1000 against 1001 does not.
        /// </summary>
        private const int LASER_WAVENUM_RESOLUTION  = 1;    // wavenumber

        #endregion

        #region Members

        /// <summary>
        /// Null until RunConnect runs and again after Disconnect; otherwise it holds either the
        /// real communicator or the simulated one.
        /// </summary>
        private CarminaCommunicator   m_carminaCom;
        /// <summary>
        /// Set in RunConnect from the loaded laser config; SetShutter and InitializeKeepAlive read
        /// it, so both depend on RunConnect having run.
        /// </summary>
        private Configuration         m_cfgCarmina;
        /// <summary>
        /// Stages wrapped as LaserStageSweepable with 1-based indices; only CacheStages fills it,
        /// and it stays null while no stage list has been configured.
        /// </summary>
        private LaserStage[]          m_lsrStages;

        /// <summary>
        /// Lower bound for the bandwidth-change wait; SetBandwidth uses whichever of this value and
        /// DefaultTimeout is longer.
        /// </summary>
        private readonly TimeSpan     BANDWIDTH_CHANGE_TIMEOUT = TimeSpan.FromSeconds(60);

        #endregion

        #region Properties

        /// <summary>
        /// Starts as true and is recomputed by InitializeKeepAlive during startup. RunStartLaser
        /// and RunStopLaser start or stop the keep-alive pings only while it is true.
        /// </summary>
        private bool IsKeepAliveRequired { get; set; } = true;

        #endregion

        #region Constructor

        public IRLaserCtrlAPECarmina( )
        {
        }

        #endregion

        #region Private Utility Functions

        /// <summary>
        /// Rebuilds the stage cache after a laser selection, so the first configured stage gets
        /// index 1. When the config, the laser or the stage list is missing, the previous cache is
        /// kept unchanged.
        /// </summary>
        private void CacheStages()
        {
            if (m_fileLaserConfig != null && m_fileLaserConfig.Laser != null && m_fileLaserConfig.Laser.Stage != null)
            {
                m_lsrStages = m_fileLaserConfig.Laser.Stage
                    .Select((LaserStage stage, int i) => new LaserStageSweepable(stage, i+1))
                    .ToArray();
            }
        }

        #endregion

        #region AbstractLaser methods

        /// <summary>
        /// Each SelectLaser overload calls the base first and only then CacheStages, so the cache
        /// is built after the base selection has run.
        /// </summary>
        public override void SelectLaser( string name )
      {
            base.SelectLaser( name );

            CacheStages();
        }

      public override void SelectLaser( LaserConfig config )
      {
            base.SelectLaser( config );

            CacheStages();
        }

      public override void SelectLaser( ConfigFileLaser.LaserType type )
      {
            base.SelectLaser( type );

            CacheStages();
        }

        /// <summary>
        /// Hooks the laser-killed notification so that a keep-alive timeout is reported through the
        /// error event. RunConnect calls it once, right after creating the communicator.
        /// </summary>
        private void SubscribeToCommunicatorEvents()
        {
            if (m_carminaCom != null)
            {
                m_carminaCom.LaserKilled += CarminaCom_LaserKilled;
            }
        }

        /// <summary>
        /// Disconnect calls this before releasing the communicator, so the discarded instance keeps
        /// no handler pointing back at this controller.
        /// </summary>
        private void UnsubscribeFromCommunicatorEvents()
        {
            if (m_carminaCom != null)
            {
                m_carminaCom.LaserKilled -= CarminaCom_LaserKilled;
            }
        }

        //boolean indicates that we timed-out waiting for the laser to be ready
        private bool WaitForReady( TimeSpan timeout )
        {
            // Returns true once IsBusy reports false, and false when not connected or when the
            // timeout passes while the laser is still busy. The first query runs before any sleep,
            // so a laser that is already idle returns at once. Communication errors are wrapped
            // and thrown rather than returned as false.
            if (!IsConnected())
            {
                return false;
            }

            LogLine("Carmina laser will wait for a ready state.");
            DateTime stopDateTime = DateTime.Now + timeout;
            //according to the docs if we don't get an answer to this query, we should assume the laser
            //is still busy! If this doesn't work then we might need to flip the default to false
            bool isStillBusy = true;
            try
            {
                isStillBusy = m_carminaCom.IsBusy();

                while (isStillBusy)
                {
                    if (DateTime.Now > stopDateTime)
                    {
                        break;
                    }

                    Thread.Sleep(SLEEP_TIME);
                    isStillBusy = m_carminaCom.IsBusy();
                }
            }
            catch (Exception ex)
            {
                throw LogAndCreateException("Error encountered while waiting for the Carmina to update.", ex);
            }
            
            // On timeout, the busy states are logged to show why; this sends one more query to the
            // laser.
            if (isStillBusy)
            {
                //log some details here
                LogLine(string.Format("Carmina is in busy state: {0}", GetBusyStatus()));
            }

            return !isStillBusy;
        }

        //boolean indicates that we timed-out waiting for the laser to be ready
        private bool WaitForWarmedUp( TimeSpan timeout )
        {
            // Follows the same polling pattern as WaitForReady, but the laser counts as not ready
            // while either IsWarmingUp or IsBusy holds. Because of the short-circuit or, IsBusy is
            // queried only when IsWarmingUp is false. Returns true once both are false.
            if ( !IsConnected() )
            {
                return false;
            }

            LogLine(string.Format("Carmina laser will wait for laser to warm up. (Timeout: {0})", timeout));
            DateTime stopDateTime = DateTime.Now + timeout;
            //according to the docs if we don't get an answer to this query, we should assume the laser
            //is still busy! If this doesn't work then we might need to flip the default to false
            bool isWarmingUp = true;
            try
            {
                isWarmingUp = m_carminaCom.IsWarmingUp || m_carminaCom.IsBusy();

                while ( isWarmingUp )
                {
                    if ( DateTime.Now > stopDateTime )
                    {
                        break;
                    }

                    Thread.Sleep( SLEEP_TIME );
                    isWarmingUp = m_carminaCom.IsWarmingUp || m_carminaCom.IsBusy();
                }
            }
            catch (Exception ex)
            {
                throw LogAndCreateException("Error encountered while waiting for the Carmina to warm up.", ex);
            }
            LogLine(string.Format("Carmina laser is {0}warmed up.", ( isWarmingUp ? "not " : "" )));

            return !isWarmingUp;
        }

        /// <summary>
        /// Generic poll used for state changes. It evaluates the condition at once, then every 200
        /// ms until the condition holds or the deadline passes, and returns the last result. The
        /// condition is tested before the deadline, so one that becomes true on the final poll
        /// still counts. Exceptions thrown by the condition are wrapped and rethrown.
        /// </summary>
        private bool WaitForCondition( Func<bool> funcIsConditionMet, TimeSpan timeout )
        {
            if (!IsConnected())
            {
                return false;
            }

            LogLine("Carmina laser will wait for specified condition.");
            DateTime stopDateTime = DateTime.Now + timeout;

            bool bIsConditionMet = false;

            try
            {
                bIsConditionMet = funcIsConditionMet();
                while ( !bIsConditionMet )
                {
                    if ( DateTime.Now > stopDateTime )
                    {
                        break;
                    }

                    Thread.Sleep( SLEEP_TIME );
                    bIsConditionMet = funcIsConditionMet();
                }
            }
            catch (Exception ex)
            {
                throw LogAndCreateException("Error encountered while waiting for the Carmina to update.", ex);
            }

            return bIsConditionMet;
        }

        /// <summary>
        /// Derives the ping interval from the laser's own timeout. With default settings, a
        /// reported 30000 ms gives 30 s, and 30 / 2 = 15 s, which lies inside [1, 30]. A report of
        /// 200000 ms gives 100 s, which is capped to 30 s. A report of 1000 ms gives 0.5 s, below
        /// the 1 s minimum, and throws. A reported 0 turns keep-alive off.
        /// </summary>
        private void InitializeKeepAlive()
        {
            if (!IsConnected())
            {
                throw LogAndCreateException("Carmina keep-alive cannot be initialized because laser not connected.");
            }

            double keepAliveTimeout = 0;
            try //to query pulse rate
            {
                // The reply is in milliseconds; dividing by 1000.0 converts it to seconds.
                keepAliveTimeout = m_carminaCom.GetKeepAliveIntervalMS(500)/1000.0; // seconds
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                LogLine($"Error querying keep-alive timeout from carmina. Command may not be impelemented in this version of Carmina software. Error: {ex.Message}");

                // Only a SocketException is handled here; other failures propagate. The fallback
                // timeout is minimum times frequency, so after the division below the interval
                // equals the minimum exactly (defaults: 1 × 2 = 2 s, giving a 1 s interval) and
                // passes the range check.
                keepAliveTimeout = m_cfgCarmina.KeepAlive.MinimumIntervalInSeconds * m_cfgCarmina.KeepAlive.FrequencyOfPingPerInterval;
            }

            //enable keep-alive if the laser supports it
            IsKeepAliveRequired = keepAliveTimeout > 0;
            if (IsKeepAliveRequired)
            {
                double pingsPerInterval = m_cfgCarmina.KeepAlive.FrequencyOfPingPerInterval;
                // A frequency of 1 or less falls back to two pings per timeout instead of dividing
                // by that frequency.
                double keepAliveInterval = pingsPerInterval > 1 ? (keepAliveTimeout / pingsPerInterval) : (keepAliveTimeout / 2.0);

                //make sure the interval is between the minimum & maximum values
                if (keepAliveInterval > m_cfgCarmina.KeepAlive.MaximumIntervalInSeconds)
                {
                  // An interval that is too long is clamped to the maximum. One that is too short
                  // is rejected instead, because raising it would give fewer pings per timeout
                  // than configured.
                  keepAliveInterval = m_cfgCarmina.KeepAlive.MaximumIntervalInSeconds;
                }
                else if (keepAliveInterval < m_cfgCarmina.KeepAlive.MinimumIntervalInSeconds)
                {
                  throw LogAndCreateException($"Carmina keep-alive timer has been improperly configured. The timer interval, {keepAliveInterval}, is less than the specified minimum interval of {m_cfgCarmina.KeepAlive.MinimumIntervalInSeconds}");
                }

                // This only configures the timer; RunStartLaser later calls StartKeepAlive and
                // RunStopLaser calls StopKeepAlive.
                m_carminaCom.InitializeKeepAlive(keepAliveInterval);
            }
        }

        private bool IsCurrentWavenumberWithinTolerance(double currWn, double desiredWn) => Math.Abs(desiredWn - currWn) < LASER_WAVENUM_RESOLUTION;

        /// <summary>
        /// True when any cached stage of the given bandwidth contains the wavenumber after that
        /// stage converts it to hardware units; stages of other bandwidths are ignored.
        /// </summary>
        private bool IsWavenumberValidForBandwidth(double wn, Bandwidth bw) => m_lsrStages.Where(x => x.Bandwidth == bw).Any(stage => stage.Contains(stage.ConvertWavenumToHardware(wn)));

        /// <summary>
        /// Returns wn unchanged when some stage of the bandwidth accepts it. Otherwise it picks,
        /// among that bandwidth's stages, the one whose Min or Max bound lies nearest to wn, and
        /// returns that bound. Example for a rejected 1220 with stages 900–1200 and 1300–1700: the
        /// bound distances are 20 and 80, so 1200 is returned. On equal distances, the stage listed
        /// first is kept.
        /// </summary>
        private double GetClosestValidWavenumberForBandwidth(double wn, Bandwidth bw)
        {
            if (m_lsrStages.Count() == 0)
            {
                throw LogAndCreateException("No laser stages defined for Carmina.");
            }

            double closestValidWn = wn;

            if (!IsWavenumberValidForBandwidth(wn, bw))
            {
                IEnumerable<LaserStage> validStages = m_lsrStages.Where(x => x.Bandwidth == bw);

                Func<double, double, double> funcDistance = (double x, double y) => Math.Abs(x - y);
                Func<double, LaserStage, double> funcBoundsDistance = (double z, LaserStage ls) => Math.Min(funcDistance(z, ls.Min), funcDistance(z, ls.Max));

                LaserStage closestStage = null;
                double closestBoundPoint = double.MaxValue;
                foreach (LaserStage stage in validStages)
                {
                    double distance = funcBoundsDistance(wn, stage);
                    if (distance < closestBoundPoint)
                    {
                        closestStage = stage;
                        closestBoundPoint = distance;
                    }
                }

                double distToMinWn = funcDistance(wn, closestStage.Min);
                double distToMaxWn = funcDistance(wn, closestStage.Max);

                // Within the chosen stage, equal distances to Min and Max resolve to Max.
                closestValidWn = distToMinWn < distToMaxWn ? closestStage.Min : closestStage.Max;

                LogLine($"Wavenumber {wn} is invalid for all bandwidths. Closest valid wn is {closestValidWn}");
            }

            return closestValidWn;
        }

        /// <summary>
        /// Moves the shutter to the requested state and confirms the result by reading it back. It
        /// does nothing when the shutter is already there. Otherwise it waits for the laser to be
        /// idle, optionally diverts the beam, sends the command, then waits for the laser to turn
        /// busy and then idle again.
        /// </summary>
        private void SetShutter( bool doOpenShutter, TimeSpan? ShutterTimeout = null)
        {

            // Phrasing helpers for log and error text; for example, StringifyProState(true, true)
            // gives Opening and StringifyStS(false) gives closed.
            Func<bool, string> StringifyAction = (open) => open ? "open" : "close";
            Func<bool, string> StringifyStS = (open) => open ? "open" : "closed";
            Func<bool, bool, string> StringifyProState = ( open, capitalize ) => capitalize ? ( open ? "Opening" : "Closing" ) : ( open ? "opening" : "closing" );
            
            try
            {
                lock ( this ) // we don't want to run the risk of this value changing between our request to set the shutter and  our test to see whether or not the shutter opened (afterwhich the value will be set back to false)
                {
                    bool isShutterAlreadyOpen = m_carminaCom.GetIsShutterOpen();
                    LogLine( string.Format( "{0} shutter. Shutter is currently {1}.", StringifyProState( isShutterAlreadyOpen, true ), StringifyStS( isShutterAlreadyOpen ) ) );

                    //don't do anything if we're already at the requested state
                    if (isShutterAlreadyOpen != doOpenShutter)
                    {
                        // check to make sure the laser is ready - if it isn't, we throw is it 
                        if (!WaitForReady(DefaultTimeout))
                        {
                            throw LogAndCreateException(
                              $"Carmina failed to start due to busy status: {GetBusyStatus()}");
                        }

                        //divert the beam before changing the shutter, if configured
                        if (m_cfgCarmina.DoDivertBeamBeforeChangingShutter)
                        {
                            LogLine("Diverting Beam.");
                            // The unsafe event is raised before the shutter command. The matching
                            // safe event is raised only after a successful read-back, so a failed
                            // change leaves the beam diverted.
                            FireBeamSafetyEvent(new IRLaserBeamSafetyEventArgs { IsSafeOperation = false });
                        }

                        LogLine( string.Format( "{0} Shutter.", StringifyProState( doOpenShutter, true ) ) );
                        
                        m_carminaCom.SetIsShutterOpen( doOpenShutter );

                        Exception capturedException = null;
                        try
                        {
                            //we want to see if the laser gets busy for a bit to know whether or not we've been accepted
                            //pass in a function that will tell us if the laser is busy
                            if (!WaitForCondition(m_carminaCom.IsBusy, ShutterTimeout ?? DefaultTimeout))
                            {
                                throw LogAndCreateException( string.Format( "Shutter failed to begin {0}.", StringifyProState( doOpenShutter, false ) ) );
                            }

                            //wait to confirm we're out of the busy state so we know the requested operation has finished
                            if (!WaitForReady(ShutterTimeout ?? DefaultTimeout))
                            {
                                throw LogAndCreateException( string.Format( "Shutter failed to complete {0}.", StringifyProState( doOpenShutter, false ) ) );
                            }

                        }
                        catch (Exception excProcessing)
                        {
                            //we captured the exception from the shuttering process, 
                            //but we still want to see if we actually succeeded

                            capturedException = excProcessing;
                        }

                        //regardless of whether or not we encountered an exception, we should verify the result still
                        isShutterAlreadyOpen = m_carminaCom.GetIsShutterOpen();
                        // The read-back decides the outcome. Timeouts from the two waits were
                        // captured, so a shutter that moved anyway still counts as success. A
                        // mismatch throws, with any captured wait error as the inner exception.
                        if (isShutterAlreadyOpen != doOpenShutter)
                        {
                            throw new Exception(
                                $"Shutter failed to {StringifyAction(doOpenShutter)}",
                                capturedException);
                        }
                        LogLine(string.Format("Shutter is {0}", StringifyStS(isShutterAlreadyOpen)));
                        
                        //return the beam after the shutter has changed, if configured
                        if ( m_cfgCarmina.DoDivertBeamBeforeChangingShutter )
                        {
                            FireBeamSafetyEvent( new IRLaserBeamSafetyEventArgs { IsSafeOperation = true } );
                            LogLine( "Returning Beam" );
                        }
                    }
                    else
                    {
                        LogLine( string.Format( "Shutter is already in {0} position.", StringifyStS( isShutterAlreadyOpen ) ) );
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure inside, including the read-back mismatch, is wrapped once more
                // with the action in the message.
                throw LogAndCreateException($"Carmina failed to {StringifyAction(doOpenShutter)} shutter.", ex);
            }

        }

        /// <summary>
        /// Appends ", " after each item and then cuts the last two characters: [A, B] becomes "A,
        /// B, " and then "A, B". For an empty list, Math.Max keeps the length at 0, which gives an
        /// empty string.
        /// </summary>
        private string StringifyEnumerable<T>(IEnumerable<T> list)
        {
            var bldr = new StringBuilder();

            foreach (var el in list)
            {
                bldr.Append($"{el}, ");
            }

            string output = bldr.ToString();
            return output.Substring(0, Math.Max(output.Length - 2, 0));
        }

        /// <summary>
        /// Used in log and timeout messages; an empty string means the laser reported no busy
        /// states.
        /// </summary>
        private string GetBusyStatus() => StringifyEnumerable(m_carminaCom.GetBusyStates());

        /// <summary>
        /// Adds the busy states to a message only when there are any; querying the states sends one
        /// more request to the laser.
        /// </summary>
        private string AppendBusyStatusIfBusy(string msg)
        {
            string currStatus = GetBusyStatus();
            if (!string.IsNullOrEmpty(currStatus))
            {
                msg += $" Laser is busy: {currStatus}";
            }

            return msg;
        }

        #endregion

        #region IRLaserCtrl methods

        /// <summary>
        /// Creates the communicator, subscribes to its events and connects. The `as` cast yields
        /// null, and connecting aborts, when the selected laser config has another type.
        /// IsSimulated picks the simulated communicator, which receives the same Connect call.
        /// Every failure is wrapped into a single connect exception.
        /// </summary>
        protected override void RunConnect()
        {
            try
            {
                LogLine("Connecting to Carmina.");

                m_cfgCarmina = m_fileLaserConfig.Laser as Configuration;
                if (m_cfgCarmina == null)
                {
                    throw new Exception("Laser improperly configured.");
                }

                if (m_cfgCarmina.IsSimulated)
                {
                    this.m_carminaCom = new CarminaSim(Lorvovia.Logger.Logger.Instance);
                }
                else
                {
                    m_carminaCom = new CarminaCommunicator(Lorvovia.Logger.Logger.Instance);
                }

                m_carminaCom.DoLogTxRx = m_cfgCarmina.DoLogTxRx;
                
                SubscribeToCommunicatorEvents();
                IPAddress ipAddr = m_cfgCarmina.IPAddress;
                int port = m_cfgCarmina.Port;

                m_carminaCom.Connect( ipAddr, port );

                // A connected socket alone is not enough; TestConnection also requires an identity
                // reply.
                if ( !TestConnection() )
                {
                    throw new Exception( "Unable to verify device operation." );
                }
            }
            catch (Exception ex)
            {
                throw LogAndCreateException("Failed to connect to carmina.", ex);
            }
        }

        /// <summary>
        /// Returns early when no communicator exists, so repeated calls do nothing. Handlers are
        /// removed first. The field is cleared only after the communicator's Disconnect succeeds,
        /// so if that call throws, the communicator stays assigned.
        /// </summary>
        public override void Disconnect()
        {
            if (m_carminaCom == null)
            {
                return;
            }
            LogLine("Disconnecting from Carmina.");
            try
            {
                UnsubscribeFromCommunicatorEvents();

                this.m_carminaCom.Disconnect();
                this.m_carminaCom = null;
            }
            catch (Exception ex )
            {
                throw LogAndCreateException("Failed to disconnect from Carmina.", ex);
            }
        }

        /// <summary>
        /// False whenever the communicator is null, for example before RunConnect or after
        /// Disconnect; otherwise the communicator's own flag decides.
        /// </summary>
        public override bool IsConnected()
        {
            if (m_carminaCom == null)
            {
                return false;
            }
            return m_carminaCom.IsConnected;
        }

        /// <summary>
        /// Stronger than IsConnected: it also sends an identity query and requires a non-null
        /// reply.
        /// </summary>
        public override bool TestConnection()
        {
            if (m_carminaCom == null || !m_carminaCom.IsConnected)
            {
                return false;
            }

            return m_carminaCom.GetIdentity() != null;
        }

      public override ConfigFileLaser.LaserType LaserType
      {
        get
        {
          return ConfigFileLaser.LaserType.APE_CARMINA;
        }
      }

        /// <summary>
        /// Filtered views of the cached stages by bandwidth; a new array is built on each read, and
        /// both views need the cache to have been filled by SelectLaser.
        /// </summary>
        protected override LaserStage[] BroadbandLaserStages => m_lsrStages.Where(x => x.Bandwidth == Bandwidth.Broadband).ToArray<LaserStage>();

        protected override LaserStage[] NarrowbandLaserStages => m_lsrStages.Where(x => x.Bandwidth == Bandwidth.Narrowband).ToArray<LaserStage>();

        /// <summary>
        /// Steps run in order: fix the output unit and read it back, close the shutter, leave
        /// standby, wait out warm-up, and configure keep-alive last. Any failure, including one
        /// already wrapped by LogAndCreateException, is wrapped again as a start failure.
        /// </summary>
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            try
            {
                LogLine("Initializing Carmina laser.");

                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

                //set output units
                this.m_carminaCom.SetOutputUnit(CarminaCommunicator.OutputUnit.WaveNumber);

                // A read-back mismatch aborts startup before the shutter is touched.
                if (this.m_carminaCom.GetOutputUnit() != CarminaCommunicator.OutputUnit.WaveNumber)
                {
                    throw LogAndCreateException("Laser failed to set output units.");
                }

                //start to close the shutter while the laser warms up
                SetShutter(false);
                
                //if the laser is in standby, take it out of standby
                if (m_carminaCom.GetIsStandingby())
                {
                    // Waits until the laser reports that it is out of standby and warming up. The
                    // result of this wait is not checked, so a timeout here continues straight to
                    // the warm-up check.
                    m_carminaCom.SetStandbyState( false );

                    WaitForCondition( () => !m_carminaCom.GetIsStandingby() && m_carminaCom.IsWarmingUp, DefaultTimeout );
                }

                //wait for laser to finish warming up
                if (m_carminaCom.IsWarmingUp)
                {
                    // The limit is the laser's reported warm-up time plus one minute; for example,
                    // a reported 5 minutes allows up to 6 minutes.
                    TimeSpan warmupTime = m_carminaCom.GetWarmupTime();

                    TimeSpan stopTime = warmupTime + TimeSpan.FromMinutes(1);
                    if (!WaitForWarmedUp(stopTime))
                    {
                        throw LogAndCreateException($"Laser failed to leave standby state within time limit, {warmupTime}.");
                    }
                    // IsWarmingUp is queried again after a successful wait, so a laser that
                    // reports warming up on this second query still fails startup.
                    if (m_carminaCom.IsWarmingUp)
                    {
                        throw LogAndCreateException("Laser failed to leave standby state.");
                    }
                }

                //recognize the "keep-alive" functionality here
                InitializeKeepAlive();
            }
            catch ( Exception ex )
            {
                throw new Exception( "Failed to start Carmina laser.", ex );
            }
        }

        /// <summary>
        /// Closes the shutter before deinitializing keep-alive; an error in either step is wrapped
        /// as a shutdown failure.
        /// </summary>
        protected override void RunShutdown()
        {
            try
            {
                LogLine("Shutting down Carmina laser.");

                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

                SetShutter(false);

                //disable the keep-alive
                m_carminaCom.DeinitializeKeepAlive();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to shutdown Carmina laser.", ex);
            }
        }

        /// <summary>
        /// The only caller that opens the shutter. It starts the keep-alive pings first, so they
        /// are already running when the shutter opens.
        /// </summary>
        protected override void RunStartLaser()
        {
            try
            {
                LogLine("Starting Carmina laser for measurement.");

                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

                if (IsKeepAliveRequired)
                {
                    m_carminaCom.StartKeepAlive();
                }

                SetShutter(true);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to start Carmina laser.", ex);
            }
        }


        /// <summary>
        /// Closes the shutter before stopping the pings. If closing throws, StopKeepAlive is not
        /// reached and the pings keep running.
        /// </summary>
        protected override void RunStopLaser()
        {
            try
            {
                LogLine("Stopping Carmina laser.");

                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

                SetShutter(false);

                if (IsKeepAliveRequired)
                {
                    m_carminaCom.StopKeepAlive();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to stop Carmina laser.", ex);
            }
        }

        /// <summary>
        /// Adds emit mode and sweep speed to whatever the base class supports.
        /// </summary>
        public override bool SupportsParameter(Parameter param)
        {
            switch (param)
            {
                case Parameter.EMIT_MODE:
                case Parameter.SWEEP_SPEED:
                    return true;
                default: return base.SupportsParameter(param);
            }
        }

        /// <summary>
        /// Internal and ExternalPulse count as pulsed. Each read queries the laser. While
        /// disconnected, GetEmitMode returns CW, so this reads false.
        /// </summary>
        public override bool IsPulsed
        {
            get
            {
                EmitMode emitMode = GetEmitMode();
                return emitMode == EmitMode.Internal || emitMode == EmitMode.ExternalPulse;
            }
        }

        public override bool RequireConstantPulse => true;

        /// <summary>
        /// Also true while disconnected, because GetEmitMode then defaults to CW.
        /// </summary>
        public override bool IsCW => GetEmitMode() == EmitMode.CW;

        /// <summary>
        /// Returns Narrowband without any query when not connected.
        /// </summary>
        public override Bandwidth GetBandwidth()
        {
            Bandwidth bandwidth = Bandwidth.Narrowband;
            if (m_carminaCom != null && IsConnected())
            {
                bandwidth = m_carminaCom.GetBandwidth();
            }

            return bandwidth;
        }

        /// <summary>
        /// The connection and support checks run outside the lock; the change itself runs under the
        /// instance lock. If the current wavenumber fits no stage of the new bandwidth, the laser
        /// is retuned to the nearest stage bound in the same command. Completion is polled until
        /// the laser is idle and reports the new bandwidth.
        /// </summary>
        public override void SetBandwidth( Bandwidth bandwidth )
        {
            if (!IsConnected())
            {
                throw LogAndCreateException("Failed to set bandwidth, laser not connected.");
            }

            if (!SupportedBandwidths.Contains(bandwidth))
            {
                throw LogAndCreateException($"Bandwidth {bandwidth} is not supported by the laser.");
            }

            try
            {
                lock ( this ) // block to avoid race conditions
                {
                    LogLine($"Setting Carmina bandwidth to {bandwidth}");

                    //only set bandwidth if laser is not already set
                    if (bandwidth != GetBandwidth())
                    {
                        double currWn = m_carminaCom.GetWavenumber();
                        double validWn = GetClosestValidWavenumberForBandwidth(currWn, bandwidth);

                        // No retune is sent when the closest valid value is within 1 of the
                        // current value. That is always the case when
                        // GetClosestValidWavenumberForBandwidth returned the value unchanged.
                        bool doRetuneForBandwidth = !IsCurrentWavenumberWithinTolerance(currWn, validWn);
                        if (doRetuneForBandwidth)
                        {
                            LogLine($"Wavenumber {currWn} is not valid for all bandwidths. Setting Wavenumber to {validWn}.");

                            m_carminaCom.SetWavenumberAndBandwidth(validWn, bandwidth);
                        }
                        else
                        {
                            m_carminaCom.SetBandwidth(bandwidth);
                        }

                        Func<bool> funcBandwidthSetComplete = () => !m_carminaCom.IsBusy() && bandwidth == GetBandwidth();
                        // Uses the longer of DefaultTimeout and 60 s; for example, a 10 s default
                        // still waits up to 60 s.
                        TimeSpan timeout = DefaultTimeout > BANDWIDTH_CHANGE_TIMEOUT ? DefaultTimeout : BANDWIDTH_CHANGE_TIMEOUT;
                        if (!WaitForCondition(funcBandwidthSetComplete, timeout))
                        {
                            throw LogAndCreateException(AppendBusyStatusIfBusy("Timeout occurred while setting Carmina bandwidth."));
                        }

                        // Listeners get the bandwidth change first, then the new wavenumber, but
                        // only when a retune was sent.
                        FireBandwidthChangedEvent();

                        if (doRetuneForBandwidth)
                        {
                            FireWavelengthUpdatedEvent(validWn);
                        }
                    }
                    else
                    {
                        LogLine($"Bandwidth {bandwidth} is already set");
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps failures with the requested bandwidth. The not-connected and unsupported
                // checks above throw without this wrapper because they run outside this try.
                throw new Exception( $"Failed to set bandwidth, {bandwidth}, on Carmina.", ex );
            }
        }

        /// <summary>
        /// Returns CW without a query when not connected. Each call logs, so SetEmitMode's polling
        /// adds a log line on every poll where the laser is idle.
        /// </summary>
        public override EmitMode GetEmitMode()
        {
            EmitMode emitMode = EmitMode.CW;

            LogLine("Getting Carmina emit mode.");

            if (m_carminaCom != null && IsConnected())
            {
                emitMode = m_carminaCom.GetEmitMode();
            }

            return emitMode;
        }

        /// <summary>
        /// Same pattern as SetBandwidth without the retune. The checks run outside the lock, and
        /// the change is skipped when the mode is already set. Otherwise it polls until the laser
        /// is idle and reports the requested mode within DefaultTimeout.
        /// </summary>
        public override void SetEmitMode( EmitMode emitMode )
        {
            if (!IsConnected())
            {
                throw LogAndCreateException("Failed to set emit mode, laser not connected.");
            }

            if (!SupportedEmitModes.Contains(emitMode))
            {
                  throw LogAndCreateException($"Emit mode {emitMode} is not supported by the laser.");
            }

            try
            {
                lock ( this ) // block to avoid race conditions
                {
                    LogLine( $"Setting Carmina emit mode to {emitMode}." );

                    //only set emit mode if laser is not already set
                    if ( emitMode != GetEmitMode() )
                    {
                        m_carminaCom.SetEmitMode( emitMode );

                        Func<bool> funcEmitModeSetComplete = () => !m_carminaCom.IsBusy() && emitMode == GetEmitMode();
                        if ( !WaitForCondition( funcEmitModeSetComplete, DefaultTimeout ) )
                        {
                            throw LogAndCreateException( AppendBusyStatusIfBusy( "Timeout occured while setting Carmina emit mode." ) );
                        }
                    }
                    else
                    {
                        LogLine("Carmina emit mode already set.");
                    }
                }
            }
            catch ( Exception ex )
            {
                throw new Exception( $"Failed to set Carmina emit mode to {emitMode}.", ex );
            }
        }

      /// <summary>
      /// Empty when no communicator exists; otherwise the communicator's list is returned as it is.
      /// </summary>
      public override IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                if (m_carminaCom != null)
                {
                    return m_carminaCom.SupportedEmitModes;
                }
                else
                {
                    return new EmitMode[0];
                }
            }
        }

      protected override bool SupportsPulseRate
      {
        get
        {
          return false;
        }
      }

        /// <summary>
        /// Both limits stay 0 when no communicator exists; otherwise they come from the
        /// communicator's properties. The same applies to the duty-cycle limits below.
        /// </summary>
        protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            minkHz = 0;
            maxkHz = 0;

            if (m_carminaCom != null)
            {
                minkHz = m_carminaCom.PulseRateMin_kHz;
                maxkHz = m_carminaCom.PulseRateMax_kHz;
            }
        }

        protected override void GetLimitsDutyCycle(out double minPercent, out double maxPercent)
        {
            minPercent = 0;
            maxPercent = 0;

            if (m_carminaCom != null)
            {
                minPercent = m_carminaCom.PulseDutyCycleMin_Percent;
                maxPercent = m_carminaCom.PulseDutyCycleMax_Percent;
            }
        }

        #endregion

        #region ILaser methods

        /// <summary>
        /// Starts a tune without waiting for it to finish. The wavenumber is truncated to an int
        /// for the command, so 1234.7 is sent as 1234. The method only waits for the laser to turn
        /// busy, as a sign the command was accepted. The update event carries the requested,
        /// untruncated value. Nothing is sent when the current wavenumber is already within 1 of
        /// the request.
        /// </summary>
        public override void ASyncSetWavelength( double invCm, DGMode dgMode, int m12 )
        {
            try
            {
                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

                lock ( this ) // block to avoid race conditions
                {
                    LogLine($"Setting Carmina wavelength to {invCm}");

                    double currWavenum = m_carminaCom.GetWavenumber();
                    if (!IsCurrentWavenumberWithinTolerance(currWavenum, invCm))
                    {
                        m_carminaCom.SetWavenumber( ( int ) invCm );

                        if (!WaitForCondition(m_carminaCom.IsBusy, DefaultTimeout))
                        {
                            throw new Exception("Failed to start tuning laser.");
                        }

                        FireWavelengthUpdatedEvent(invCm);
                    }
                    else
                    {
                        LogLine($"Laser already tuned to wavelength within tolerance. Specified: {invCm} cm-1; Current: {currWavenum} cm-1.");
                    }
                }
            }
            catch ( Exception ex )
            {
                throw new Exception( $"Failed to tune laser to {invCm} cm-1", ex );
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            ASyncSetWaveLengthComplete(CurrentWavelength);
        }

        /// <summary>
        /// Finishes a tune started by ASyncSetWavelength by polling until the laser is idle and its
        /// wavenumber is within 1 of invCm. A truncated command still matches: a request of 1234.7
        /// sent as 1234 differs by 0.7. While the laser is busy, each poll logs the busy states and
        /// counts as not done.
        /// </summary>
        public override void ASyncSetWaveLengthComplete( double invCm )
        {
            try
            {
                LogLine($"Waiting for Carmina to complete tuning to wavenumber {invCm}");

                if (!IsConnected())
                {
                    throw new Exception("Not connected to Carmina.");
                }

              Func<bool> fnIsBusy = () =>
              {
                if (m_carminaCom.IsBusy())
                {
                  LogLine(GetBusyStatus());
                  return false;
                }
                else
                {
                  return Math.Abs( invCm - ( m_carminaCom.GetWavenumber() ) ) < LASER_WAVENUM_RESOLUTION;
                }
              };
                if ( !WaitForCondition( fnIsBusy, DefaultTimeout ) )
                {
                    throw LogAndCreateException( AppendBusyStatusIfBusy( "Timeout occured while waiting for Carmina tuning to finish.") );
                }
            }
            catch ( Exception ex )
            {
                throw new Exception( $"Failed to tune laser to {invCm} cm-1.", ex );
            }
        }

        #endregion

        #region ILaserSweepable2 methods

        bool ILaserSweepable2.IsFixedInterval => false;

        double ILaserSweepable2.FixedInterval => 0;

        /// <summary>
        /// With a callback, this method runs again on a thread-pool thread with a null callback,
        /// and the caller returns at once. The callback then receives CurrentWavelength and any
        /// exception. Without a callback, it tunes synchronously by starting the tune and then
        /// waiting for it to complete.
        /// </summary>
        void ILaserSweepable2.Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            if (callback != null)
            {
                bool queued = ThreadPool.QueueUserWorkItem(delegate (object state)
                {
                    Exception capturedException = null;
                    // Set before the attempt so that, when tuning throws, the callback still gets
                    // the wavelength from before the attempt.
                    double wavenumberSet = CurrentWavelength;
                    try
                    {
                        ((ILaserSweepable2)this).Tune(wavenumber, cxEvent, callback: null);
                        wavenumberSet = CurrentWavelength;
                    }
                    catch (Exception ex)
                    {
                        capturedException = ex;
                    }
                    finally
                    {
                        callback(wavenumberSet, capturedException);
                    }
                });
                // False means the work item was not queued, so the callback would never run; the
                // caller gets an exception instead.
                if (!queued)
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            else
            {
                ASyncSetWavelength(wavenumber);
                ASyncSetWaveLengthComplete(wavenumber);
            }
        }

        /// <summary>
        /// Runs synchronously when completeCallback is null; otherwise it re-enters itself on a
        /// thread-pool thread and reports through completeCallback. The synchronous path runs
        /// entirely under the instance lock. It stops any running sweep, configures the parameters
        /// and reads them back. Then, for each repeat, it readies the stage, starts the sweep and
        /// waits while the laser is busy. A cancellation returns normally, without an exception.
        /// </summary>
        void ILaserSweepable2.Sweep(double wavenumStart, double wavenumInterval, int numPoints, double sweepRate, int repeatCount, WaitHandle cxEvent, Func<double, ILaserStage, bool> stageReadyCallback, Action<Exception> completeCallback)
        {
            // Checks the cancel handle without blocking and logs where in the sequence the
            // cancellation was seen.
            Func<string, bool> CheckCancelled = (msgTail) => 
              {
                bool isCancelled = cxEvent.WaitOne(0);
                if( isCancelled )
                {
                  this.LogLine( "Sweep aborted, " + msgTail );
                }
                return isCancelled;
              };

            // If infinite repeats requested
            if (repeatCount <= 0)
            {
                // This check comes before the branch, so a repeat count of zero or less is
                // rejected on both the synchronous and the thread-pool paths, before any device
                // access.
                throw new NotImplementedException("Laser module does not support infinite number of sweeps.");
            }

            if (completeCallback == null)
            {
                try
                {
                    lock ( this ) // block to avoid race conditions
                    {
                        if (!IsConnected())
                        {
                            throw new Exception("Carmina is not connected, so we cannot sweep.");
                        }

                        LogLine("Beginning Carmina sweep.");

                        if (m_carminaCom.IsSweeping())
                        {
                            LogLine("Laser is currently sweeping. Attempting to stop sweep");
                            m_carminaCom.StopSweep();
                        }

                        if (CheckCancelled("after checking if already sweeping."))
                        {
                            return;
                        }

                        // Values are truncated to int for the laser. Start 1000.0, interval 2.0
                        // and 101 points give an end of 1000 + 100 × 2 = 1200. The end is computed
                        // from the doubles before truncation: start 1000.5, interval 2.5 and 3
                        // points give an end of 1005, while start and interval become 1000 and 2.
                        int startWn  = (int) wavenumStart;
                        int interval = (int) wavenumInterval;
                        int endWn    = (int) (wavenumStart + ( ( numPoints - 1 ) * wavenumInterval ));
                        int rate     = (int) sweepRate;

                        LogLine( string.Format( "Configuring ir laser sweep params. start:{0}, end:{1}, rate:{2}, wn interval:{3}", startWn, endWn, rate, interval ) );
                        m_carminaCom.ConfigureSweep( startWn, endWn, rate, interval );

                        if (CheckCancelled("after configuring params."))
                        {
                            return;
                        }

                        LogLine( "Verifying ir laser sweep configuration parameters set." );
                        int cfgStartWn, cfgEndWn, cfgRate, cfgInterval;
                        double err = 1;
                        m_carminaCom.GetSweepParameters( out cfgStartWn, out cfgEndWn, out cfgRate, out cfgInterval );
                        // Each configured value must differ from the requested integer by less
                        // than 1, so only exact matches pass. The single & evaluates all four
                        // comparisons.
                        bool bParamOk = Math.Abs( startWn - cfgStartWn ) < err & Math.Abs( endWn    - cfgEndWn    ) < err
                                        &
                                        Math.Abs( rate    - cfgRate    ) < err & Math.Abs( interval - cfgInterval ) < err;
                        if( !bParamOk )
                        {
                          LogLine( string.Format( "Failed to configure sweep params. Specified [start:{0}, end:{1}, rate:{2}, wn interval:{3}]Configured [start:{4}, end:{5}, rate:{6}, wn interval:{7}]", startWn, endWn, rate, interval, cfgStartWn, cfgEndWn, cfgRate, cfgInterval ) );
                          throw new Exception( "Failed to configure sweep parameters." );
                        }

                        if (CheckCancelled("after verifying sweep params."))
                        {
                            return;
                        }

                        ILaserStage stage = null;
                        // The first active stage is passed to stageReadyCallback on every repeat,
                        // or null when there is no active stage.
                        LaserStage[] stages = this.ActiveLaserStages;
                        if( stages != null && stages.Any() )
                        {
                          stage = stages.First();
                        }

                        for (int i = 0; i < repeatCount; ++i)
                        {
                            LogLine(string.Format("Beginning ir laser sweep {0} of {1}", i+1, repeatCount));

                            if( stageReadyCallback != null )
                            {
                                LogLine( "Wait for stage and system to be ready before beginning sweep." );
                                // Called before each repeat with the truncated start wavenumber.
                                // This call is synchronous and runs while the instance lock is
                                // held.
                                stageReadyCallback(startWn, stage);
                            }


                            if (CheckCancelled("after checking stage ready."))
                            {
                                return;
                            }

                            LogLine("Starting Carmina sweep.");
                            m_carminaCom.StartSweep();

                            // Wait for the sweep to complete
                            bool cancelRequested = false;
                            // WaitOne with a 100 ms timeout both paces the loop and detects
                            // cancellation. The loop ends once the event is set or the laser stops
                            // being busy.
                            while (!cancelRequested && m_carminaCom.IsBusy())
                            {
                                // Note: polling in a loop is slightly more Evil than WaitHandle.WaitAny(), but
                                //       we really need to wait on a compound condition here...
                                cancelRequested = cxEvent.WaitOne(TimeSpan.FromMilliseconds(100));
                            }

                            // If cancellation was seen or the laser still reports sweeping, the
                            // sweep is stopped and the remaining repeats are skipped without an
                            // exception.
                            if ( /* re-validate */( CheckCancelled("whilst sweeping.") || m_carminaCom.IsSweeping() ) )
                            {
                                m_carminaCom.StopSweep();
                                return;
                            }
                            
                            LogLine( string.Format("Ending ir laser sweep {0} of {1}.",   i+1, repeatCount ) );
                        }
                    }
                }
                catch( Exception ex )
                {
                    throw new Exception( "Carmina laser sweep failed.", ex );
                }
                finally
                {
                    // Logged on every exit, including cancellation returns and failures.
                    LogLine("Carmina sweep done.");
                }
            }
            else // Async
            {
                // Any exception from the synchronous sweep becomes the completeCallback argument.
                // The callback receives null both on success and on cancellation.
                bool queued = ThreadPool.QueueUserWorkItem(delegate (object state)
                {
                    // Perform the actual sweep...
                    Exception error = null;
                    try
                    {
                        ((ILaserSweepable2)this).Sweep(wavenumStart, wavenumInterval, numPoints, sweepRate, repeatCount, cxEvent, stageReadyCallback, null);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {   // Here we report on the sweep outcome at the completion of the sweep
                        completeCallback(error);
                    }
                });
                if (!queued)
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Forwards the communicator's laser-killed notification as an error event, passing true as
        /// the second argument. It is subscribed in RunConnect and removed in Disconnect.
        /// </summary>
        private void CarminaCom_LaserKilled( object sender, EventArgs e )
        {
            FireErrorDetectedEvent( "Laser \"keep alive\" timer has timed-out and laser has shutdown for its safety.", true );
        }

        #endregion
    }
}
