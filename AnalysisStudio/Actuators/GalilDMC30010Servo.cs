/*
 * Drives one servo axis through a serial port shared via HardwareContainer, by sending text
 * commands and reading replies that end in ':'. The nested Configuration holds gains, travel
 * limits, speed, acceleration and port settings for XML storage, and Step holds the fixed jog
 * sizes offered through IActuator. Initialize must run first: it opens the port, resets and
 * configures the controller, drives the axis to its negative end to fix the zero reference, then
 * starts a move to encoder position 0. After that, every command goes through Send or QueryDouble
 * into QueryString, which locks the port so each reply is read before the next command is written.
 * Positions cross the interfaces in real units and are converted to encoder counts with the
 * configured encoder pitch.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Globalization;
using System.Threading;
using Lorvovia.Metric;
using Lorvovia.Config;

namespace AnalysisStudio.Actuators
{
  public class GalilDMC30010Servo : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase
    {
      #region Types

      [global::System.Serializable]
      [System.Xml.Serialization.XmlType(TypeName = "GalilDMC30010Servo")]
      public class Configuration : ActuatorConfig, IEquatable<Configuration>
      {
        /// <summary>
        /// The three gains are sent as KD, KP and KI in the configuration command that Initialize
        /// builds; the gain properties clamp them before use.
        /// </summary>
        [System.Xml.Serialization.XmlElement("iGain")] public double igain = 0.1;
        [System.Xml.Serialization.XmlElement("pGain")] public double pgain = 1;
        [System.Xml.Serialization.XmlElement("dGain")] public double dgain = 10;
        /// <summary>
        /// Travel limits in encoder counts. Initialize assigns rangeMin to the negative end of
        /// travel, and MoveNeg and MovePos move to these two values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("rangeMin")] public int rangeMin = -60000;
        [System.Xml.Serialization.XmlElement("rangeMax")] public int rangeMax = 60000;
        [System.Xml.Serialization.XmlElement("encoderPitch")] public double encoderPitchUm = 0.1;
        [System.Xml.Serialization.XmlElement("velocityMin")] public int velocityMin = 1;
        [System.Xml.Serialization.XmlElement("velocityMax")] public int velocityMax = 15000000;
        [System.Xml.Serialization.XmlElement("velocity")] public int velocity = 20000;
        /// <summary>
        /// Only EncoderVelocityToReal divides by this factor and only RealVelocityToEncoder
        /// multiplies by it; positions and accelerations ignore it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("velocityScaleFactor")] public double velocityScalar = 1;
        [System.Xml.Serialization.XmlElement("acceleration")] public int acceleration = 500000;
        /// <summary>
        /// Placed verbatim at the front of the configuration command in Initialize. Its semicolons
        /// make QueryString send each part as a separate command. A blank value adds nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("special")] public string special = @"AU0;BR1;TL5.5;TK9.998;ER1000;OE1;CN-1;TM500";

        /// <summary>
        /// Port settings handed to HardwareContainer.OpenSharedPort; the initializer supplies the
        /// defaults.
        /// </summary>
        [System.Xml.Serialization.XmlElement("serial")]
        public SerialPortConfig Port = new SerialPortConfig
        {
          Port = "COM10",
          Baud = 115200,
          Handshake = Handshake.RequestToSend,
          DataBits = 8,
          Parity = Parity.None,
          StopBits = StopBits.One
        };

        public Configuration() { }
        /// <summary>
        /// The field initializer has already made this instance's own Port, so Copy fills that
        /// object instead of sharing the source's reference.
        /// </summary>
        public Configuration(Configuration obj) : base(obj) { Copy(obj); }

        /// <summary>
        /// Null gives false and the same reference gives true; otherwise the base fields, each
        /// listed setting and the port settings must all match.
        /// </summary>
        public bool Equals(Configuration obj)
        {
          if (obj == null)
            return false;
          if (ReferenceEquals(this, obj))
            return true;

          return base.Equals(obj) &&
                 igain.Equals(obj.igain) &&
                 pgain.Equals(obj.pgain) &&
                 dgain.Equals(obj.dgain) &&
                 rangeMin.Equals(obj.rangeMin) &&
                 rangeMax.Equals(obj.rangeMax) &&
                 encoderPitchUm.Equals(obj.encoderPitchUm) &&
                 velocityMin.Equals(obj.velocityMin) &&
                 velocityMax.Equals(obj.velocityMax) &&
                 velocity.Equals(obj.velocity) &&
                 acceleration.Equals(obj.acceleration) &&
                 string.Equals(this.special, obj.special) &&
                 Port.Equals(obj.Port);
        }

        public override object Clone()
        {
          // Clones through the copy constructor, so the base fields and Copy both run.
          return new Configuration(this);
        }

        /// <summary>
        /// Declared with 'new', so this hides the base Copy. A call through a base-typed reference
        /// runs only the base version and skips these fields.
        /// </summary>
        public new void Copy(Configuration obj)
        {
          base.Copy(obj);

          this.igain = obj.igain;
          this.pgain = obj.pgain;
          this.dgain = obj.dgain;
          this.rangeMin = obj.rangeMin;
          this.rangeMax = obj.rangeMax;
          this.encoderPitchUm = obj.encoderPitchUm;
          this.velocityMin = obj.velocityMin;
          this.velocityMax = obj.velocityMax;
          this.velocity = obj.velocity;
          this.velocityScalar = obj.velocityScalar;
          this.acceleration = obj.acceleration;
          this.special = obj.special;

          this.Port.Copy(obj.Port);
        }

        public override IActuator Create(HardwareContainer hardware)
        {
          // The hardware argument is not used. The servo keeps this same Configuration object, so
          // its gain and speed setters write back into it.
          return new GalilDMC30010Servo(this);
        }
      }

      /// <summary>
      /// A named jog size. Value is a signed count of encoder steps that StepPos and StepNeg pass
      /// to MoveRelativeEncoder.
      /// </summary>
      public class Step : IStep, IComparable
      {
        #region IStep

        string IStep.Label { get { return Label; } }

        #endregion

        #region Ctor

        public Step() { }
        public Step(string label, int value)
        {
          Label = label;
          Value = value;
        }

        #endregion

        #region Properties

        public string Label { get; private set; }
        public int Value { get; private set; }

        #endregion

        #region Functions

        /// <summary>
        /// Orders steps by Value. A null sorts before any step, and any other type throws
        /// ArgumentException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
          if (obj == null) 
            return 1;

          var step = obj as Step;
          if (step != null)
            return Value.CompareTo(step.Value);

          throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
        }

        #endregion
      }
      
      #endregion

      #region Ctor

      /// <summary>
      /// Only stores the configuration reference. No port is opened until Initialize.
      /// </summary>
      public GalilDMC30010Servo(Configuration config)
      {
        m_config = config;
      }

      #endregion

      #region IActuator Members

      public string Name
      {
        get
        {
          // Falls back from the configured name to the guid and then to the type name, so the
          // result is never blank.
          if (!string.IsNullOrWhiteSpace(m_config.name))
            return m_config.name;
          if (!string.IsNullOrWhiteSpace(m_config.guid))
            return m_config.guid;
          return typeof(GalilDMC30010Servo).ToString();
        }
      }

      public bool IsEnabled
      {
        get { return m_config.enabled; }
      }

      public Configuration Config
      {
        get { return m_config; }
      }

      public int RangeMin
      {
        // Returns 0 when there is no configuration. The gain, speed and acceleration properties
        // read Config without this check.
        get { return Config == null ? 0 : Config.rangeMin; }
      }

      public int RangeMax
      {
        get { return Config == null ? 0 : Config.rangeMax; }
      }

      public int VelocityMin
      {
        get { return Config == null ? 0 : Config.velocityMin; }
      }

      public int VelocityMax
      {
        get { return Config == null ? 0 : Config.velocityMax; }
      }

      /// <summary>
      /// The getter clamps the stored value to 0–255.999 without changing it. The setter clamps,
      /// stores the result in the shared Config and sends KI. For example, setting 300 stores
      /// 255.999 and sends "KI255.999".
      /// </summary>
      public double IGain
      {
        get
        {
          var max = 255.999;
          return Math.Max(0, Math.Min(max, Config.igain));
        }
        set
        {
          var max = 255.999;
          var min = 0.0;

          Config.igain = Math.Max(min, Math.Min(max, value));
          Send(string.Format("KI{0}", Config.igain));
        }
      }

      /// <summary>
      /// Same pattern as IGain with an upper bound of 1023.875, sent as KP.
      /// </summary>
      public double PGain
      {
        get
        {
          var max = 1023.875;
          return Math.Max(0, Math.Min(max, Config.pgain));
        }
        set
        {
          var max = 1023.875;
          var min = 0.0;

          Config.pgain = Math.Max(min, Math.Min(max, value));
          Send(string.Format("KP{0}", Config.pgain));
        }
      }

      /// <summary>
      /// Same pattern as IGain with an upper bound of 4095.875, sent as KD.
      /// </summary>
      public double DGain
      {
        get
        {
          var max = 4095.875;
          return Math.Max(0, Math.Min(max, Config.dgain));
        }
        set
        {
          var max = 4095.875;
          var min = 0.0;

          Config.dgain = Math.Max(min, Math.Min(max, value));
          Send(string.Format("KD{0}", Config.dgain));
        }
      }

      /// <summary>
      /// Clamped to 0–15000000 regardless of Config.velocityMin and velocityMax, which only the
      /// IContinuousVelocity setter applies.
      /// </summary>
      public int Velocity
      {
        get
        {
          var max = 15000000;
          return Math.Max(0, Math.Min(max, Config.velocity));
        }
        set
        {
          var max = 15000000;
          var min = 0;

          Config.velocity = Math.Max(min, Math.Min(max, value));
          Send(string.Format("SP{0}", Config.velocity));
        }
      }

      /// <summary>
      /// The lower bound is 1024, so setting 500 stores and sends 1024. One value goes out as both
      /// AC and DC, which keeps acceleration and deceleration equal.
      /// </summary>
      public int Acceleration
      {
        get
        {
          var max = 1073740800;
          return Math.Max(1024, Math.Min(max, Config.acceleration));
        }
        set
        {
          var max = 1073740800;
          var min = 1024;

          Config.acceleration = Math.Max(min, Math.Min(max, value));
          Send(string.Format("AC{0};DC{0}", Config.acceleration));
        }
      }

      /// <summary>
      /// With a null callback the whole sequence runs on the calling thread under lock(this) and
      /// throws on failure. Otherwise it queues itself on the thread pool with a null callback and
      /// reports the outcome through the callback. A null cxEvent is replaced by an event that is
      /// never set, so the sequence cannot be cancelled. Each cancellation check closes the port
      /// and returns without an error.
      /// </summary>
      public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
      {
        if (cxEvent == null)
          cxEvent = new ManualResetEvent(false);

        if (callback == null)
        {
          try
          {
            lock (this)
            {
              // If a port is already held, ClosePort stops the axis, turns the servo off and
              // releases the shared port before a fresh open.
              ClosePort(); // In case already open
              OpenPort(cxEvent);

              // WaitOne(0) tests for cancellation without blocking, so a cancel raised while the
              // port was opening ends the sequence at once.
              if (cxEvent.WaitOne(0))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }

              try
              {
                // Only a failure of ID is ignored. A failure of any later Send reaches the outer
                // catch.
                Send("ID"); // For indentification if supported
              }
              catch
              {}

              Send("RS"); //Software Reset
              Send("EO0"); // Turn off encoder chatter
              Send("ST"); // Stop any previous motion or routines
            
              // Waits for IsBusy to turn false, using the 50 ms cancel wait as the poll interval.
              while (IsBusy())
              {
                if (cxEvent.WaitOne(50))
                {
                  try
                  {
                    ClosePort();
                  }
                  catch { }
                  return;
                }
              }

              // configure actuator
              var cmd = string.Format(CultureInfo.InvariantCulture, "{0};KD{1};KP{2};KI{3};SP{4};AC{5};DC{5}", string.IsNullOrWhiteSpace(m_config.special) ? string.Empty : m_config.special, m_config.dgain, m_config.pgain, m_config.igain, m_config.velocity, m_config.acceleration);
              // With the default settings the command ends in
              // "KD10;KP1;KI0.1;SP20000;AC500000;DC500000" after the special string.
              // InvariantCulture keeps '.' as the decimal mark whatever the thread culture is.
              Send(cmd);

              // Ready for SH
              Send("SH");
              if (cxEvent.WaitOne(200))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }

              // Each part separated by ';' is sent on its own, so the jog is set and begun as two
              // exchanges.
              Send("OE0;JG-20000;BG"); // Jog toward negative end of scale to initialize negative limit (TEA ends up faster)

              // TEA overshoots limits when lock picked up. Wait for max error to be between -50um (-500) and 0 before hitting stop.
              do
              {
              } while (Math.Abs(QueryDouble("TEA")) < 500 && !cxEvent.WaitOne(50));

              // The loop above polls TEA every 50 ms. It exits as soon as the magnitude of the
              // reply reaches 500 or cancellation is signalled, and ST then halts the jog.
              Send("ST");
              if (cxEvent.WaitOne(100))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }
              Send("SH");
              if (cxEvent.WaitOne(200))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }

              // Initialize does not continue to ST and SH until this relative move is no longer
              // busy.
              Send("IP100"); // Wind positive 100 encoder counts, toward positive limit.
              while (IsBusy())
              {
                if (cxEvent.WaitOne(50))
                {
                  try
                  {
                    ClosePort();
                  }
                  catch { }
                  return;
                }
              }
              Send("ST");
              if (cxEvent.WaitOne(100))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }
              Send("SH");
              if (cxEvent.WaitOne(100))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }

              // Redefines the current position as rangeMin. With the default -60000, the end of
              // travel reads -60000 and encoder position 0 lies 60000 counts into the travel.
              Send(string.Format("DP*={0}", m_config.rangeMin)); // Set zero position at negative limit

              // Set pgain and other gains.
              if (cxEvent.WaitOne(200))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }
              // Sends the same configuration command again, after SH.
              Send(cmd);
              if (cxEvent.WaitOne(200))
              {
                try
                {
                  ClosePort();
                }
                catch { }
                return;
              }

              // Starts a move to the new zero. MoveToEncoderPos does not wait for the move to
              // finish, so Initialize can return while the axis is still moving.
              MoveToEncoderPos(0);
            }
          }
          catch (Exception ex)
          {
            // Stop and close errors are discarded so that the exception that ended the sequence is
            // the one rethrown.
            try
            {
              Stop();
            }
            catch { }
            try
            {
              ClosePort();
            }
            catch { }

            throw ex;
          }
        }
        else
        {
          // QueueUserWorkItem returning false means nothing was queued and the callback will never
          // run, so this throws at once.
          if (!ThreadPool.QueueUserWorkItem(_ =>
          {
            Exception error = null;
            try
            {
              Initialize(cxEvent, null);
            }
            catch (Exception ex)
            {
              error = ex;
            }
            finally
            {
              // notity of operation completion
              callback(error);
            }
          }))
            throw new Exception("Insufficient system resources.");
        }
      }

      public void Deinitialize()
      {
        // Called from ClosePort, so disposal and re-initialization both end with the servo turned
        // off.
        try
        {
          // turn off servo if it is currently on.  ensures no movement while deinitialize occurs.
          if (IsBusy())
          {
            Stop();
            // Throws TimeoutException if the axis is still busy after one second; the catch below
            // wraps it and MO is not sent.
            WaitMoveComplete(TimeSpan.FromSeconds(1));
          }

          string cmd = "MO"; // Turn off servo

          Send(cmd);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to deinitialize actuator '{0}'", Name), ex);
        }
      }

      public bool IsBusy()
      {
        // Reports busy when bit 0x80 of the TB reply is set or the SC reply equals 0. Each call
        // makes two serial exchanges.
        return IsExecuting() || (QueryDouble("SC") == 0);
      }

      public int GetEncoderPosition()
      {
        try
        {
          // The TPA reply is rounded to a whole count. A value outside the int range makes Convert
          // throw, and the catch wraps that error.
          return Convert.ToInt32(Math.Round(QueryDouble("TPA")));
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Failed to determine actuator '{0}' encoder position.", Name), ex);
        }
      }

      public double GetRealPosition()
      {
        return EncoderPosToReal(GetEncoderPosition());
      }

      /// <summary>
      /// A running motion is stopped first, with a 100 ms pause and up to 3 s of waiting. The
      /// absolute move is then tried up to three times with stronger recovery each time: at once,
      /// then after a wait and a 1 s pause, then after ResetServo and a 2 s pause. For position
      /// 1500 the text "PA1500;BG" goes out as "PA1500\r" followed by "BG\r".
      /// </summary>
      public void MoveToEncoderPos(int position)
      {
        try
        {
          if (IsBusy())
          {
            Stop();
            Thread.Sleep(TimeSpan.FromMilliseconds(100));
            // A timeout here skips all the retries and goes straight to the outer catch.
            WaitMoveComplete(TimeSpan.FromSeconds(3));
          }

          string pos = string.Format("PA{0};BG", position);
          try
          {
            Send(pos);
          }
          catch (Exception ex1)
          {
            // Retry in case USB latency or other transient issue

            var errs = new List<Exception>();
            errs.Add(new Exception("First retry: ", ex1));

            try
            {
              WaitMoveComplete(TimeSpan.FromSeconds(3));
              Thread.Sleep(TimeSpan.FromSeconds(1));
              Send(pos);
            }
            catch (Exception ex2)
            {
              errs.Add(new Exception("Second retry (wait): ", ex2));

              // If a servo fault occurs, the maximum radius has been hit.
              // This fault is relatively common, usually after the host software shuts down or unloads by crashing.
              // Users only discover there is a problem when next they attempt to move.
              // Therefore servo reset is included.

              try
              {
                ResetServo(null, TimeSpan.FromSeconds(3));
                Thread.Sleep(TimeSpan.FromSeconds(2));
                Send(pos);
              }
              catch (Exception ex3)
              {
                errs.Add(new Exception("Third retry (reset): ", ex3));

                // Each recorded failure is followed down its InnerException chain, so the final
                // message shows the controller's error text for all three attempts.
                var message = "Multiple Problems:";
                foreach (var err in errs)
                {
                  message += "\n****************";
                  for (var inner = err; inner != null; inner = inner.InnerException)
                    message += "\n" + inner.Message;
                }
                throw new Exception(message);
              }
            }
          }
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Failed to move actuator '{0}' to encoder position '{1}'.", Name, position), ex);
        }
      }

      public void MoveToRealPos(double pos)
      {
        MoveToEncoderPos(RealPosToEncoder(pos));
      }

      /// <summary>
      /// A zero jog sends nothing. Unlike MoveToEncoderPos, it does not stop a running motion
      /// first.
      /// </summary>
      public void MoveRelativeEncoder(int jog)
      {
        if (jog == 0) //already there
          return;

        string pos = string.Format("IP{0}", jog);
        try
        {
          Send(pos);
        }
        catch (Exception ex)
        {
          // USB communcation error or other transient issue - retry once
          try
          {
            // In case movement caused a servo fault, such as reaching extreme range,
            // attempt to reset the servo then retry move.  This will not effect normal operation
            // but helps resolve rare cases where GPM may hit range extremes then be confused the
            // next time it is used without restarting the connection (reinitializing),

            ResetServo(null, TimeSpan.FromMilliseconds(300));
            // If this second attempt also fails, the first exception is the one rethrown, not the
            // retry's.
            Send(pos);
          }
          catch
          {
            throw ex;
          }
        }
      }

      public void MoveRelativeReal(double jog)
      {
        // A jog that rounds to zero counts is silently ignored by MoveRelativeEncoder.
        MoveRelativeEncoder(RealPosToEncoder(jog));
      }

      public void Stop()
      {
        try
        {
          // Only sends ST and returns; use WaitMoveComplete to wait for motion to end.
          Send("ST");
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to stop actuator '{0}'", Name), ex);
        }
      }

      /// <summary>
      /// Polls every 50 ms until the axis is idle, the deadline passes or cancellation is
      /// signalled. A signalled cancel counts as success, and only an axis still busy at the end
      /// raises TimeoutException.
      /// </summary>
      public void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
      {
        if (cxEvent == null)
          cxEvent = new ManualResetEvent(false);

        DateTime end = DateTime.Now + timeout;

        do
        {
        } while ((IsBusy()) && (DateTime.Now < end) && (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))));

        // WaitOne(100) adds up to 100 ms more when cancellation was not signalled.
        if (cxEvent.WaitOne(100) || !IsBusy())
          return;

        throw new TimeoutException();
      }

      public void Test(double velocity, double pos1, double pos2)
      { //This is no longer implemeneted and also was defined with nanometer units
        try
        {
          // Every call fails: NotSupportedException is wrapped with the actuator's name.
          throw new NotSupportedException();
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Failed to start test routine for actuator '{0}'.", Name), ex);
        }
      }

      #endregion


      #region Functions

      private bool IsConnected
      {
        get { return m_port != null && m_port.IsOpen; }
      }

      /// <summary>
      /// Initialize always supplies an event here. The port is registered with HardwareContainer
      /// under this instance and released in ClosePort.
      /// </summary>
      private void OpenPort(WaitHandle cxEvent)
      {
        if (cxEvent == null)
          throw new ArgumentNullException();

        HardwareContainer hw = HardwareContainer.GetInstance();

        m_port = hw.OpenSharedPort(m_config.Port, this, cxEvent);
        lock (m_port)
        {
          // Bounds each ReadChar in QueryString, so a controller that stays silent produces a
          // TimeoutException after 800 ms.
          m_port.ReadTimeout = 800;

          if (!IsConnected)
            throw new Exception("Failed to open serial connection.");
        }
      }

      private void ClosePort()
      {
        try
        {
          if (m_port != null)
          {
            try
            {
              // Monitor locks are reentrant, so the Stop and Deinitialize calls below can take
              // this lock again in QueryString without deadlocking.
              lock (m_port)
              {
                if (IsConnected)
                {
                  Stop();
                  Deinitialize();
                }
              }
            }
            catch (Exception ex)
            {
              // Shutdown errors are only logged, so the shared port is still released and m_port
              // is still cleared.
              Program.WriteToErrorLog(ex);
            }
            finally
            {
              HardwareContainer.GetInstance().ReleaseSharedPort(this);
            }
          }
        }
        finally
        {
          m_port = null;
        }
      }

      /// <summary>
      /// The reply text is discarded. Failures are wrapped with the command text, with carriage
      /// returns shown as &lt;CR&gt;.
      /// </summary>
      private void Send(string cmd)
      {
        if (!IsConnected)
          throw new Exception("No serial connection.");

        if (string.IsNullOrWhiteSpace(cmd))
          throw new Exception("Specified command is missing.");

        try
        {
          QueryString(cmd);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Error sending command '{0}'.", cmd.Replace("\r", "<CR>")), ex);
        }
      }

      private double QueryDouble(string cmd)
      {
        if (!IsConnected)
          throw new Exception("No serial connection.");

        var result = QueryString(cmd);
        try
        {
          // Replies from all commands in cmd are joined together, so this parse works only with a
          // query that returns a single number.
          return double.Parse(result, CultureInfo.InvariantCulture);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Non-numeric position data encountered: '{0}'", result), ex);
        }
      }

      /// <summary>
      /// Simplified query considering that galil interface being used is fairly simple, considering command receipt acknowledgements are not supported and result is always followed by ':'
      /// </summary>
      /// <param name="cmd"></param>
      /// <returns></returns>
      private string QueryString(string cmd, bool fetchError = true)
      {
        // Splits cmd into separate commands and writes them one at a time, waiting for each ':'
        // reply. Returns the reply text of all commands joined together, without the colons.
        try
        {

          if (!IsConnected)
            throw new Exception("No serial connection.");

          if (string.IsNullOrWhiteSpace(cmd))
            throw new Exception("Specified command is missing.");

          // The lock keeps a whole exchange together. Stale bytes are discarded first so that an
          // earlier reply cannot be read as this one.
          lock (m_port)
          {
            // clear out buffer
            if (m_port.BytesToRead > 0) m_port.ReadExisting(); //only used to clear buffer (Mono waits out the read timeout and throws when nothing is there)

            var commands = new List<string>();
            string cs = string.Empty;
            var dl = false; //Hold down whether or not we are in downloading mode.


            // First, parse out the command(s) based on non-command separators
            // non-command separators = '\r' or '\n' or ';' =
            // if in download mode, treat normally, and return to normal mode when DL[space or line feed] is found

            foreach (var c in cmd)
            {
              // Outside download mode, '\r', '\n' and ';' end a command, which is sent with '\r'
              // added, and blank pieces are dropped. For example, "KP1;;KI0.1" becomes "KP1\r" and
              // "KI0.1\r".
              switch (c)
              {
                  // A backslash stays in the text, ends the current command without adding '\r'
                  // and clears the download flag.
                  case '\\':
                      cs += c.ToString();
                      dl = false;
                      commands.Add(cs);
                      cs = string.Empty;
                      break;
                  case '\r':
                  case '\n':
                  case ';':
                    if (dl)
                    {
                      cs += c.ToString();
                    }
                    else if (cs.Equals("DL")) //This is download mode, we know the next lines should be raw and should be sent with no stoppage to gclib
                    {
                      dl = true;
                      cs += '\r';
                    }
                    else if(!string.IsNullOrWhiteSpace(cs))
                    {
                        commands.Add(cs + '\r');
                    }
                    cs = string.Empty;
                    break;
                default:
                  cs += c.ToString();
                  break;
              }
            }

            // Text after the last separator is still sent, so "ST" becomes "ST\r".
            if (!string.IsNullOrWhiteSpace(cs))
            {
              commands.Add(cs + '\r');
              cs = string.Empty;
            }

            var result = string.Empty;

            foreach (var command in commands)
            {
              m_port.Write(command);

              //Each command's response must be read before sending the next command
              while (true)
              {
                // ReadChar blocks for up to the 800 ms ReadTimeout and throws TimeoutException if
                // nothing arrives.
                var rc = Convert.ToChar(m_port.ReadChar());
                if (rc.Equals(':')) //This indicates the end of an execution
                  break;
                // A '?' means the controller rejected the command, and the commands after it are
                // not sent. With fetchError set, TC1 is queried to get the error text for the
                // exception message. That inner query passes false, so a second rejection gives
                // "Error" and cannot recurse again.
                if(rc.Equals('?'))
                  throw new Exception(fetchError ? QueryString("TC1;", false) : "Error");
                result += rc;
              }
            }
            return result;
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }

      private byte GetStatusByte()
      {
        try
        {
          // The TB reply is rounded to a byte. A value outside 0–255 makes Convert throw, and the
          // catch wraps that error.
          return Convert.ToByte(Math.Round(QueryDouble("TB")));
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Failed to determine actuator '{0}' status.", Name), ex);
        }
      }

      private bool IsExecuting()
      {
        try
        {
          return (GetStatusByte() & 0x80) > 0;
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Failed to determine execution status of  actuator '{0}'.", Name), ex);
        }
      }

      private void ResetServo(WaitHandle cxEvent, TimeSpan timeout)
      {
        try
        {
          var cxEventInternal = cxEvent;
          if (cxEventInternal == null)
            cxEventInternal = new ManualResetEvent(false);

          // Stops any motion, waits for the axis to go idle within the timeout, then sends SH. A
          // TimeoutException or any command failure is wrapped with the actuator's name.
          Send("ST");

          // WaitMove prematurely returns, so have to do it manually
          DateTime start = DateTime.Now;
          while (IsBusy())
          {
            if (DateTime.Now > start + timeout)
              throw new TimeoutException();

            // A signalled cancellation returns before SH, so the servo is not re-enabled.
            if (cxEventInternal.WaitOne(TimeSpan.FromMilliseconds(50)))
              return;
          }

          try
          {
          }
          finally
          {
            // The shown callers pass a null event, so this pause always lasts the full 100 ms.
            Send("SH");
            cxEventInternal.WaitOne(TimeSpan.FromMilliseconds(100));
          }
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Error performing servo reset. (Actuator '{0}')", Name), ex);
        }
      }

      private double EncoderPosToReal(int pos)
      {
        // Multiplies the count by the per-count factor derived from encoderPitchUm. Returns 0 when
        // there is no configuration.
        return Config == null ? 0 : pos * (DataValue.Convert(Config.encoderPitchUm, Prefix.None, Prefix.Micro));
      }

      private int RealPosToEncoder(double pos)
      {
        // Rounds to the nearest count. Math.Round's default takes a midpoint to the even value, so
        // 2.5 counts becomes 2 and 3.5 becomes 4.
        return Config == null ? 0 : (int)Math.Round(pos / DataValue.Convert(Config.encoderPitchUm, Prefix.None, Prefix.Micro));
      }

      public double EncoderVelocityToReal(int V)
      {
          // With velocityScalar at 0 this division gives infinity or NaN, and
          // RealVelocityToEncoder then always gives 0.
          return EncoderPosToReal(V) / m_config.velocityScalar;
      }

      public int RealVelocityToEncoder(double velocity)
      {
          return RealPosToEncoder(velocity * m_config.velocityScalar);
      }

      public double EncoderAccelToReal(int L)
      {
          // Acceleration uses the position factor only; velocityScalar does not apply.
          return EncoderPosToReal(L);
      }

      public int RealAccelToEncoder(double accel)
      {
          return RealPosToEncoder(accel);
      }
      #endregion

      #region IActuator Members

      string IActuator.Name
      {
        get { return Name; }
      }

      bool IActuator.IsEnabled
      {
        get { return IsEnabled; }
      }

      object IActuator.Configuration
      {
        get { return Config; }
      }

      DataValue IActuator.RangeMin
      {
        // The real limit is multiplied by 1E6 to match the Micro prefix passed to the base class's
        // RangeValue.
        get { return RangeValue(EncoderPosToReal(RangeMin) * 1E6, Prefix.Micro, Metric.Meter); }
      }

      DataValue IActuator.RangeMax
      {
        get { return RangeValue(EncoderPosToReal(RangeMax) * 1E6, Prefix.Micro, Metric.Meter); }
      }

      double IActuator.Position
      {
        get
        {
          try
          {
            // A disabled actuator reports 0 without touching the port.
            if (!IsEnabled)
              return 0;

            return GetRealPosition();
          }
          catch (Exception ex)
          {
            throw new Exception(string.Format("Unable to read position of actuator, '{0}'", Name), ex);
          }
        }
      }

      bool IActuator.IsMoving
      {
        get
        {
          if (!IsEnabled)
            return false;

          return IsBusy();
        }
      }

      void IActuator.MoveTo(double position)
      {
        try
        {
          if (!IsEnabled)
            return;

          MoveToRealPos(position);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to set position of actuator, '{0}'", Name), ex);
        }
      }

      /// <summary>
      /// Polls every 5 ms. Unlike WaitMoveComplete, it returns silently when the deadline passes
      /// and the axis is still moving.
      /// </summary>
      void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
      {
        try
        {
          if (!IsEnabled)
            return;

          if (cxEvent == null)
            cxEvent = new ManualResetEvent(false);

          DateTime end = DateTime.Now + timeout;

          do
          {
          } while ((IsBusy()) && (DateTime.Now < end) && (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(5))));
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Error reading state of actuator, '{0}'", Name), ex);
        }
      }

      void IActuator.Stop()
      {
        try
        {
          Stop();
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to stop actuator, '{0}'", Name), ex);
        }
      }

      IStep[] IActuator.StepControl
      {
        // The labels 100, 10, 1 and 0.1 match real sizes of 100E-6 down to 0.1E-6, converted to
        // counts on each read. For example, if one count is 1E-7 in real units, the steps are
        // 1000, 100, 10 and 1 counts. A size that rounds to 0 gives a step that does nothing.
        get { return new IStep[] { new Step("100", RealPosToEncoder(100E-6)), new Step("10", RealPosToEncoder(10E-6)), new Step("1", RealPosToEncoder(1E-6)), new Step("0.1", RealPosToEncoder(0.1E-6)) }; }
      }

      void IActuator.StepPos(IStep obj)
      {
        try
        {
          var step = obj as Step;
          if (step != null)
            MoveRelativeEncoder(step.Value);
          else
            throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to move actuator, '{0}'", Name), ex);
        }
      }

      void IActuator.StepNeg(IStep obj)
      {
        try
        {
          var step = obj as Step;
          // Uses the same step with its count negated, so the move is the same size in the other
          // direction.
          if (step != null)
            MoveRelativeEncoder(-step.Value);
          else
            throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to move actuator, '{0}'", Name), ex);
        }
      }

      void IActuatorContinuousMove.MovePos()
      {
        try
        {
          // This absolute move to the configured positive limit relies on the reference that
          // Initialize set up. The axis keeps moving until it arrives or Stop is called.
          MoveToEncoderPos(m_config.rangeMax);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to move actuator, '{0}'", Name), ex);
        }
      }

      void IActuatorContinuousMove.MoveNeg()
      {
        try
        {
          MoveToEncoderPos(m_config.rangeMin);
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to move actuator, '{0}'", Name), ex);
        }
      }

      void IActuatorContinuousMove.Stop()
      {
        try
        {
          Stop();
        }
        catch (Exception ex)
        {
          throw new Exception(string.Format("Unable to stop actuator, '{0}'", Name), ex);
        }
      }


      DataValue IContinuousVelocity.VelocityMin
      {
        // The range is left unbounded; only Value holds the configured minimum, converted to real
        // units.
        get { return new DataValue() { RangeMin = Double.NegativeInfinity, RangeMax = Double.PositiveInfinity, Metric = Metric.Meter,
                                       DenomMetric = Metric.Second, Prefix = Prefix.Micro, Value = EncoderVelocityToReal(Config.velocityMin) }; }
      }

      DataValue IContinuousVelocity.VelocityMax
      {
          get
          {
              return new DataValue()
              {
                  RangeMin = Double.NegativeInfinity,
                  RangeMax = Double.PositiveInfinity,
                  Metric = Metric.Meter,
                  DenomMetric = Metric.Second,
                  Prefix = Prefix.Micro,
                  Value = EncoderVelocityToReal(Config.velocityMax)
              };
          }
      }

      double IContinuousVelocity.Velocity
      {
        get { 
          try
          {
              if (!IsEnabled)
                  return 0;
              // "SP?;" is sent as the single command "SP?\r", and its reply is rounded to whole
              // counts before conversion.
              return EncoderVelocityToReal(Convert.ToInt32(Math.Round(QueryDouble("SP?;"))));
          }
          catch (Exception ex)
          {
            throw new Exception(string.Format("Unable to get velocity of actuator, '{0}'", Name), ex);
          }
        }
        set
        {
            try
            {
                int v = RealVelocityToEncoder(value);
                // Clamps to the configured velocityMin–velocityMax, which can differ from the
                // 0–15000000 range of the Velocity property. Config.velocity is not updated, so
                // the next Initialize sends the configured speed again.
                Send(String.Format("SP{0}", Math.Min(Math.Max(v,m_config.velocityMin),m_config.velocityMax)));
            }
            catch (Exception ex)
            {
              throw new Exception(string.Format("Unable to set velocity of actuator, '{0}'", Name), ex);
            }
        }
      }

      #endregion

      #region IDisposable

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      #endregion

      #region Overrides

      protected virtual void Dispose(bool disposing)
      {
        // The flag makes repeated calls do nothing. ClosePort stops the axis, turns off the servo
        // and releases the shared port.
        if (!disposed)
        {
          if (disposing)
          {
            ClosePort();
          }
          disposed = true;
        }
      }

      public override string ToString()
      {
        if (!string.IsNullOrWhiteSpace(Name))
          return Name;
        if (m_config != null)
        {
          if (!string.IsNullOrWhiteSpace(m_config.name))
            return m_config.name;
          if (!string.IsNullOrWhiteSpace(m_config.guid))
            return m_config.guid;
        }
        return base.ToString();
      }

      #endregion

      #region Private Data Members

      /// <summary>
      /// The same object the creating Configuration passed in, so setter changes are visible to its
      /// owner.
      /// </summary>
      private Configuration m_config = null;
      /// <summary>
      /// Null until OpenPort and cleared again by ClosePort. It is also the lock object for every
      /// serial exchange.
      /// </summary>
      private SerialPort m_port = null;
      private bool disposed = false;

      #endregion
    }
}
