/*
 * Drives one axis of an IR6455 USB motion controller as a closed-loop servo, exposed through the
 * program's actuator interfaces. Every motion or tuning call becomes a text command sent with
 * usb.allMotionSendCommand, or a query sent with allMotionSendAndReceive, addressed by
 * Config.axisId and Config.useOEMMode. The nested Configuration holds the XML-serialized settings,
 * and its Create method builds the servo from a HardwareContainer. Positions, velocities and
 * accelerations are held in controller units and turned into real units by the conversion helpers,
 * which scale by the encoder pitch. Initialize, when used, must run first: it sends the tuning
 * values, waits for the encoder to settle, then moves the axis to rangeMin and stops it. Dispose
 * clears the USB handle and the config, so IsEnabled is false from then on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.Actuators
{
    public class IR6455LinearServo : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase
    {
        #region Configuration

        /// <summary>
        /// XML-serializable settings for one servo axis, with a copy constructor, field-by-field
        /// equality and Clone, and a factory that builds the actuator.
        /// </summary>
        [System.Xml.Serialization.XmlType(TypeName = "IR6455LinearServo")]
        [Serializable]
        public class Configuration : ActuatorConfig, IEquatable<IR6455LinearServo.Configuration>
        {
            // XML serializable unique properties
            [System.Xml.Serialization.XmlElement("index")]         public string strIndex;        // Index of addressed axis on IR6455
            /// <summary>
            /// Passed with each command sent by the servo.
            /// </summary>
            [System.Xml.Serialization.XmlElement("OEM")]           public bool useOEMMode = false; // Controls OEM mode usage on Ir6455

            /// <summary>
            /// Kept as a plain field; the MoveCurrent property clamps it on read and on write.
            /// </summary>
            [System.Xml.Serialization.XmlElement("moveCurrent")]   public int moveCurrent = 20;   // Servo low-range percent current
            [System.Xml.Serialization.XmlElement("iGain")]         public int igain = 5;           // Integral gain for control
            [System.Xml.Serialization.XmlElement("pGain")]         public int pgain = 10;          // Proportional gain for control
            [System.Xml.Serialization.XmlElement("dGain")]         public int dgain = 500;         // Derivative gain for control
            /// <summary>
            /// Initialize moves the axis to this value as its home position.
            /// </summary>
            [System.Xml.Serialization.XmlElement("rangeMin")]      public int rangeMin = -60000;   // advertized range min, in steps
            [System.Xml.Serialization.XmlElement("rangeMax")]      public int rangeMax = 60000;    // advertized range max, in steps
            [System.Xml.Serialization.XmlElement("encoderPitch")]  public double encoderPitchUm = 0.1;

            [System.Xml.Serialization.XmlElement("velocityMin")]   public int velocityMin = 1;        // advertized positionVelocity min
            /// <summary>
            /// Equals 1 &lt;&lt; 23, the same upper bound the Velocity property clamps to.
            /// </summary>
            [System.Xml.Serialization.XmlElement("velocityMax")]   public int velocityMax = 8388608;  // advertized positionVelocity max
            [System.Xml.Serialization.XmlElement("velocity")]      public int velocity = 3276800;      // default velocity
            [System.Xml.Serialization.XmlElement("acceleration")]  public int acceleration = 24576;     // motor acceleration rate

            /// <summary>
            /// Added to the first initialization command right after "m0h3" only when it is not
            /// null or whitespace.
            /// </summary>
            [System.Xml.Serialization.XmlElement("special")]       public string special = String.Empty;  // special token to send at begining of initialization


            // Unique properties
            [System.Xml.Serialization.XmlIgnore]
            public int index
            {
                // Yields 0 when strIndex is null, whitespace or not an integer. Surrounding spaces
                // are trimmed first, so " 2 " parses to 2.
                get
                {
                    String index = strIndex;

                    int result;
                    if (!String.IsNullOrWhiteSpace(index) && Int32.TryParse(index.Trim(), out result))
                        return result;
                    else
                        return 0;
                }
            }
            /// <summary>
            /// The axis address is one character, '0' plus index, so index 3 gives "3". It is empty
            /// when the axis is disabled or index is 0.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public String axisId => ((enabled && (index != 0)) ? ((Char)('0' + index)).ToString() : String.Empty);



            // Constructor
            public Configuration()
            {
            }

            /// <summary>
            /// base(obj) copies the base fields, and Copy then copies the servo-specific fields
            /// onto the new instance.
            /// </summary>
            public Configuration(IR6455LinearServo.Configuration obj)
                : base(obj)
            {
                // Not unique properties
                Copy(obj);
            }



            // comparison method
            public bool Equals(IR6455LinearServo.Configuration obj)
            {
                // A null argument is never equal. The same reference is equal without comparing
                // fields.
                if (obj is null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;

                // The loop body runs once and works as a breakable block: the first field that
                // differs breaks out to the false return. Reaching the end defers to base.Equals
                // for the inherited fields.
                for (;;) // once
                {
                    // Test unique properties
                    if (!String.Equals(this.strIndex, obj.strIndex))
                        break;

                    if (!this.useOEMMode.Equals(obj.useOEMMode))
                        break;

                    // Test not unique properties
                    if (!this.moveCurrent.Equals(obj.moveCurrent))
                        break;

                    if (!this.igain.Equals(obj.igain))
                        break;

                    if (!this.pgain.Equals(obj.pgain))
                        break;

                    if (!this.dgain.Equals(obj.dgain))
                        break;

                    if (!this.rangeMin.Equals(obj.rangeMin))
                        break;

                    if (!this.rangeMax.Equals(obj.rangeMax))
                        break;

                    if (!this.encoderPitchUm.Equals(obj.encoderPitchUm))
                        break;

                    if (!this.velocityMin.Equals(obj.velocityMin))
                        break;

                    if (!this.velocityMax.Equals(obj.velocityMax))
                        break;

                    if (!this.velocity.Equals(obj.velocity))
                        break;

                    if (!this.acceleration.Equals(obj.acceleration))
                        break;

                    if (!String.Equals(this.special, obj.special))
                        break;

                    // Returns true only when every servo-specific field matched and the base
                    // comparison also matches.
                    return base.Equals(obj); // equals when all tests return true
                }

                return false; // once exit
            }


            // methods
            public override Object Clone()
            {
                // Clone goes through the copy constructor, so the clone gets both the base fields
                // and the servo fields.
                return new IR6455LinearServo.Configuration(this);
            }

            public void Copy(IR6455LinearServo.Configuration obj)
            {
                // Inherited fields are copied first, then each servo-specific field is assigned
                // from obj.
                base.Copy(obj);

                // Copy unique properties
                strIndex = obj.strIndex;
                useOEMMode = obj.useOEMMode;

                // Copy not unique properties
                moveCurrent = obj.moveCurrent;
                igain = obj.igain;
                pgain = obj.pgain;
                dgain = obj.dgain;
                rangeMin = obj.rangeMin;
                rangeMax = obj.rangeMax;
                encoderPitchUm = obj.encoderPitchUm;
                velocityMin = obj.velocityMin;
                velocityMax = obj.velocityMax;
                velocity = obj.velocity;
                acceleration = obj.acceleration;
                special = obj.special;
            }

            /// <summary>
            /// Factory used by configuration loading: it binds this config to the IR6455 USB
            /// instance held in the hardware container.
            /// </summary>
            public override IActuator Create(HardwareContainer hardware)
            {
                // The new servo keeps a reference to this Configuration object, not a copy, so its
                // setters write back into it.
                return new IR6455LinearServo(this, hardware.IR6455);
            }
        }

        #endregion



        // private fields
        private Ir6455Usb usb;
        /// <summary>
        /// Fixed tolerance of 4 counts, stored as a constant.
        /// </summary>
        private const int moveCompleteEpsilon = 4;


        // constructor
        public IR6455LinearServo(IR6455LinearServo.Configuration config, Ir6455Usb usb)
        {
            // Name is taken from config.name once, here. A null config gives an empty name, and
            // later changes to the config do not update Name.
            this.Config = config;
            this.Name = (this.Config == null) ? String.Empty : this.Config.name;
            this.usb = usb;
        }


        // properties
        public String Name
        { private set; get; }
        /// <summary>
        /// True only when a config exists, it is enabled and a USB handle is set. Dispose clears
        /// the last two, so IsEnabled becomes false.
        /// </summary>
        public Boolean IsEnabled
        { get { return (this.Config != null) && this.Config.enabled && (this.usb != null); } }

        /// <summary>
        /// The setters below write clamped values back into this object, so the configuration
        /// always reflects what was last sent.
        /// </summary>
        public IR6455LinearServo.Configuration Config
        { private set; get; }
        /// <summary>
        /// The range is in encoder counts. A null config gives 0.
        /// </summary>
        public int RangeMin
        { get { return (Config == null) ? 0 : Config.rangeMin; } }
        public int RangeMax
        { get { return (Config == null) ? 0 : Config.rangeMax; } }

        public int VelocityMin
        {
            get { return (Config == null) ? 0 : Config.velocityMin; }
        }
        public int VelocityMax
        {
            get { return (Config == null) ? 0 : Config.velocityMax; }
        }

        /// <summary>
        /// The getter clamps the stored value to 0..100, while the setter clamps to 0..50. A stored
        /// 80 therefore reads as 80, but assigning 80 stores and sends 50.
        /// </summary>
        public int MoveCurrent
        {
            get
            {
                const Int32 axisMaxVal = 100;
                // Config must not be null here; unlike RangeMin, this getter does not check for
                // it.
                return Math.Max(0, Math.Min(axisMaxVal, Config.moveCurrent));
            }
            set
            {
                const Int32 axisMaxVal = 50;   // max allowed
                const Int32 axisMinVal = 0;
                // The value is stored in Config before the command is sent, so Config holds the
                // new value even if the send throws.
                this.Config.moveCurrent = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("MoveCurrent: IR6455.allMotionSendCommand");
                // The command is "m" plus the value plus "R", for example "m20R" for 20.
                usb.allMotionSendCommand("m" + Config.moveCurrent + "R", this.Config.axisId, this.Config.useOEMMode);
            }
        }
        /// <summary>
        /// The getter and setter both clamp to 0..65534. The setter stores the value and then sends
        /// "x&lt;value&gt;R".
        /// </summary>
        public int IGain
        {
            get
            {
                const Int32 axisMaxVal = 65534;
                return Math.Max(0, Math.Min(axisMaxVal, Config.igain));
            }
            set
            {
                const Int32 axisMaxVal = 65534;
                const Int32 axisMinVal = 0;
                Config.igain = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("IGain: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("x" + Config.igain + "R", Config.axisId, Config.useOEMMode);
            }
        }
        /// <summary>
        /// The getter and setter both clamp to 0..65534. The setter stores the value and then sends
        /// "w&lt;value&gt;R".
        /// </summary>
        public int PGain
        {
            get {
                const Int32 axisMaxVal = 65534;
                return Math.Max(0, Math.Min(axisMaxVal, Config.pgain));
            }
            set
            {
                const Int32 axisMaxVal = 65534;
                const Int32 axisMinVal = 0;
                Config.pgain = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("PGain: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("w" + Config.pgain + "R", Config.axisId, Config.useOEMMode);
            }
        }
        /// <summary>
        /// Clamped to 0..1365534, a wider range than the other gains. The setter stores the value
        /// and then sends "y&lt;value&gt;R".
        /// </summary>
        public int DGain
        {
            get
            {
                const Int32 axisMaxVal = 1365534;
                return Math.Max(0, Math.Min(axisMaxVal, Config.dgain));
            }
            set
            {
                const Int32 axisMaxVal = 1365534;
                const Int32 axisMinVal = 0;
                Config.dgain = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("DGain: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("y" + Config.dgain + "R", Config.axisId, Config.useOEMMode);
            }
        }
        /// <summary>
        /// Clamped to 1..8388608 in controller units, so assigning 0 or a negative number stores
        /// and sends 1. The setter sends "V&lt;value&gt;R".
        /// </summary>
        public int Velocity
        {
            get
            {
                const Int32 axisMaxVal = 1 << 23; // 8388608
                return Math.Max(1, Math.Min(axisMaxVal, Config.velocity));
            }
            set
            {
                const Int32 axisMaxVal = 1 << 23; // 8388608
                const Int32 axisMinVal = 1;
                Config.velocity = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("Velocity: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("V" + Config.velocity + "R", Config.axisId, Config.useOEMMode);
            }
        }
        /// <summary>
        /// Clamped to 0..65000. The configured default of 24576 is inside this range. The setter
        /// sends "L&lt;value&gt;R".
        /// </summary>
        public int Acceleration
        {
            get
            {
                const Int32 axisMaxVal = 65000;
                return Math.Max(0, Math.Min(axisMaxVal, Config.acceleration));
            }
            set
            {
                const Int32 axisMaxVal = 65000;
                const Int32 axisMinVal = 0;
                Config.acceleration = Math.Max(axisMinVal, Math.Min(axisMaxVal, value));
                Program.WriteDebugToLog("Acceleration: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("L" + Config.acceleration + "R", Config.axisId, Config.useOEMMode);
            }
        }

        
        // methods
        public void Initialize (WaitHandle cxEvent, Action<Exception> callback)
        {
            // A fresh, never-signalled event lets the code below poll for cancellation the same
            // way whether or not the caller supplied one.
            if (cxEvent is null)
                cxEvent = new ManualResetEvent(false);

            // The work is wrapped as one action so it can run either inline or on the thread pool.
            // Any exception is wrapped as "Servo initialization failed", and the finally block
            // always sends Stop, even after a cancel or a failure.
            var task = new Action(() =>
                {
                    try
                    {
                        // start initialize motor command
                        var cmd =
                            $"m0h3{(String.IsNullOrWhiteSpace(Config.special) ? String.Empty : Config.special)}" +
                            $"w{PGain}" +
                            $"x{IGain}" +
                            $"y{DGain}" +
                            $"V{Velocity}" +
                            $"L{Acceleration}" +
                            $"D0R";
                        Program.WriteDebugToLog("Initialize: IR6455.allMotionSendCommand");
                        usb.allMotionSendCommand(cmd, Config.axisId, Config.useOEMMode);

                        // Waits until 4 encoder readings in a row are equal, for at most 8
                        // seconds. A timeout raises an exception, which aborts initialization.
                        WaitFeedbackStable(4, TimeSpan.FromSeconds(8), cxEvent);
                        // If the caller signalled cancel, the home move is skipped. The finally
                        // block still stops the axis.
                        if (cxEvent.WaitOne(0))
                            return;

                        // send move command
                        var xCurrent = this.MoveCurrent;
                        var xVelocity = this.Velocity;
                        var home = this.Config.rangeMin;

                        // The second command sends the clamped move current, the home position
                        // rangeMin and the velocity. With the defaults it is
                        // "m20h0r1z-60000V3276800A0R".
                        cmd =
                            $"m{xCurrent}h0" +
                            $"r1" +
                            $"z{home}" +
                            $"V{xVelocity}" +
                            $"A0" +
                            $"R";
                        Program.WriteDebugToLog("Initialize: IR6455.allMotionSendCommand");
                        usb.allMotionSendCommand(cmd, Config.axisId, Config.useOEMMode);
                        // Throws TimeoutException if the controller still reports busy when
                        // InitTimeout runs out, unless cancel was signalled first.
                        WaitMoveComplete(this.Config.InitTimeout, cxEvent);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Servo initialization failed.", ex);
                    }
                    finally
                    {
                        try
                        {
                            // A failure to stop is only logged, so it cannot hide the exception
                            // that is already propagating from the try block.
                            Stop();
                        }
                        catch (Exception e) { Program.WriteToErrorLog(e); }
                    }
                });

            // With no callback, initialization runs on the calling thread and exceptions reach the
            // caller directly.
            if (callback is null)
            {
                task();
                return;
            }

            // With a callback, the work runs on a thread pool thread. The callback always runs
            // afterwards, with the caught exception or with null on success.
            if (!ThreadPool.QueueUserWorkItem(new WaitCallback(_ =>
                {
                    Exception excpt = null;
                    try
                    {
                        task();
                    }
                    catch (Exception ex)
                    { excpt = ex; }
                    finally
                    {
                        callback(excpt);
                    }
                })))
            {
                // QueueUserWorkItem returned false, so the work was not queued and the callback
                // will never run.
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Sends the "Q" query and returns true when bit 5 (value 32) of the numeric response is
        /// clear. Each call is a USB round trip.
        /// </summary>
        public Boolean IsBusy()
        {
            Program.WriteDebugToLog("IsBusy: IR6455.allMotionSendCommand");
            int response;
            usb.allMotionSendAndReceive("Q", this.Config.axisId, this.Config.useOEMMode, out response);
            return ((response & (1 << 5)) == 0);
        }
        /// <summary>
        /// Sends the "?8" query and parses the reply as an integer count. A reply that is not a
        /// number is rethrown with the text in the message.
        /// </summary>
        public int GetEncoderPosition()
        {
            // send position query command
            Program.WriteDebugToLog("GetEncoderPosition: IR6455.allMotionSendAndReceive");
            int response;
            var str = usb.allMotionSendAndReceive("?8", Config.axisId, Config.useOEMMode, out response);

            // cast to integer
            try
            {
                return int.Parse(str);
            }
            catch (Exception ex)
            {
                throw new Exception($"Non-numeric position data encountered: '{str}'", ex);
            }
        }
        public double GetRealPosition()
        {
            return EncoderPosToReal(GetEncoderPosition());
        }
        /// <summary>
        /// An absolute move: target 1500 sends "A1500R". The method returns right away, without
        /// waiting for the move to finish.
        /// </summary>
        public void MoveToEncoderPos(int position)
        {
            string cmd = $"A{position}R";
            Program.WriteDebugToLog("MoveToEncoderPos: IR6455.allMotionSendAndReceive");
            usb.allMotionSendCommand(cmd, Config.axisId, Config.useOEMMode);
        }
        /// <summary>
        /// The real position is converted to counts by dividing by the pitch and rounding to the
        /// nearest integer.
        /// </summary>
        public void MoveToRealPos(double pos) { MoveToEncoderPos(RealPosToEncoder(pos)); }
        public void MoveRelativeEncoder(int jog)
        {
            // A zero jog sends nothing. A negative jog uses "D" and its magnitude, so -250 sends
            // "D250R", and +250 sends "P250R".
            if (jog != 0)
            {
                string cmd = $"{(jog < 0 ? "D" : "P")}{Math.Abs(jog)}R";
                Program.WriteDebugToLog("MoveRelativeEncoder: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand(cmd, Config.axisId, Config.useOEMMode);
            }
        }
        /// <summary>
        /// A small real jog that rounds to 0 counts leaves the axis where it is.
        /// </summary>
        public void MoveRelativeReal(double jog) { MoveRelativeEncoder(RealPosToEncoder(jog)); }
        /// <summary>
        /// The "T" command is addressed with '0' + index built here, not with axisId, so it is sent
        /// even when the axis is disabled. Any failure is rethrown with the actuator name.
        /// </summary>
        public void Stop()
        {
            try
            {
                var index = this.Config.index;
                Program.WriteDebugToLog("Stop: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("T", ((Char)('0' + index)).ToString(), Config.useOEMMode);
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to stop actuator, '{Name ?? "<null>"}'", ex);
            }
        }
        /// <summary>
        /// Polls IsBusy about every 5 ms until the axis is idle, the timeout passes or cancel is
        /// signalled. Only the timeout case throws.
        /// </summary>
        public void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (cxEvent is null)
                cxEvent = new ManualResetEvent(false);

            var tout = DateTime.Now + timeout;
            // Waiting on the cancel event with a 5 ms timeout also serves as the poll delay.
            while (IsBusy() && (DateTime.Now < tout) && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)))
                ; // until done, timeout or cancelled

            // check if cancel or busy
            if (cxEvent.WaitOne(0) || !IsBusy())
                return;


            // timed out!
            throw new TimeoutException();
        }
        /// <summary>
        /// Reads the encoder about every 5 ms and keeps the last simThreshold readings. It returns
        /// once they are all equal. With a threshold of 4, readings 10, 12, 12, 12, 12 succeed on
        /// the fifth poll.
        /// </summary>
        public void WaitFeedbackStable(int simThreshold, TimeSpan timeout, WaitHandle cxEvent = null)
        {
            try
            {
                // check parameters first
                if (simThreshold < 2)
                    throw new ArgumentOutOfRangeException();
                if (cxEvent is null)
                    cxEvent = new ManualResetEvent(false);

                // Setup
                var pollFreq = TimeSpan.FromMilliseconds(5);
                // The deadline uses wall-clock DateTime.Now, so a change to the system clock can
                // shorten or lengthen the wait.
                var stopTime = DateTime.Now + timeout;
                var posQueue = new List<int>();
                var same = false;

                do
                {
                    posQueue.Add(GetEncoderPosition());
                    if (posQueue.Count >= simThreshold)
                    {
                        // trim the queue
                        while (posQueue.Count > simThreshold)
                            posQueue.RemoveAt(0);

                        // check that all values are the same
                        same = true;
                        for (var i = 1; same && (i < posQueue.Count); ++i)
                            if (posQueue[i] != posQueue[i - 1])
                                same = false;
                    }
                } while (!same && (DateTime.Now < stopTime) && !cxEvent.WaitOne(pollFreq));

                // check if done or cancelled
                if (same)
                    return;
                // Cancel returns without an error, the same as reaching a stable position.
                if (cxEvent.WaitOne(0))
                    return;

                // timed out
                throw new TimeoutException();
            }
            catch (Exception ex)
            {
                // Every failure is wrapped with this message, including the TimeoutException and
                // the bad-threshold error above.
                throw new Exception($"Error waiting for servo controller to complete move.",ex);
            }

        }
        /// <summary>
        /// Counts are multiplied by the pitch converted through DataValue.Convert. The reverse
        /// method divides by the same factor and rounds, so a round trip can differ by up to half a
        /// count.
        /// </summary>
        public double EncoderPosToReal(int pos)
        {
            return (Config == null) ? 0 :
                pos * DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro);
        }
        public int RealPosToEncoder(double pos)
        {
            return (Config == null) ? 0 :
                (int)Math.Round(pos / DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro));
        }
        /// <summary>
        /// Uses the same pitch factor as positions and also divides by 32.768. RealVelocityToAM is
        /// its inverse, with rounding.
        /// </summary>
        public double AMVelocityToReal(int V)
        {
            return (Config == null) ? 0 :
                V * DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro) / 32.768;
        }
        public int RealVelocityToAM(double velocity)
        {
            return (Config == null) ? 0 :
                (int)Math.Round(velocity * 32.768 / DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro));
        }

        /// <summary>
        /// Uses the same pitch factor, scaled by 4.0E6 / 65536. RealAccelToAM is its inverse, with
        /// rounding.
        /// </summary>
        public double AMAccelToReal(int L)
        {
            return (Config == null) ? 0 :
                L * DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro) * 4.0E6 / 65536;
        }
        public int RealAccelToAM(double accel)
        {
            return (Config == null) ? 0 :
                (int)Math.Round(accel * 65536 / (DataValue.Convert(Config.encoderPitchUm, Prefix.none, Prefix.micro) * 4.0E6));
        }

        /// <summary>
        /// Sends cmd exactly as given to this axis, with no checking or clamping.
        /// </summary>
        public void SendAMCommand(String cmd)
        {
            Program.WriteDebugToLog("SendAMCommand: IR6455.allMotionSendCommand");
            usb.allMotionSendCommand(cmd, this.Config.axisId, this.Config.useOEMMode);
        }


        // explicit implementation of IActuator
        #region explicit implementation of IActuator

        String IActuator.Name
        { get { return Name; } }
        Boolean IActuator.IsEnabled
        { get { return IsEnabled; } }
        Object IActuator.Configuration
        { get { return Config; } }
        /// <summary>
        /// The count range goes through EncoderPosToReal, is scaled by 1E6 and is tagged micro
        /// meters by RangeValue.
        /// </summary>
        DataValue IActuator.RangeMin
        { get { return RangeValue(EncoderPosToReal(RangeMin) * 1E6, Prefix.micro, Metric.Meter); } }
        DataValue IActuator.RangeMax
        { get { return RangeValue(EncoderPosToReal(RangeMax) * 1E6, Prefix.micro, Metric.Meter); } }
        double IActuator.Position
        {
            get
            {
                try
                {
                    // A disabled axis reports 0 without querying the hardware.
                    return IsEnabled ? GetRealPosition() : 0;
                }
                catch (Exception ex)
                {
                    throw new Exception($"Unable to read position of actuator, '{Name}'", ex);
                }
            }
        }
        bool IActuator.IsMoving
        {
            get { return IsEnabled && IsBusy(); }
        }

        /// <summary>
        /// When the axis is disabled, the call is skipped without an error.
        /// </summary>
        void IActuator.MoveTo(double position)
        {
            try
            {
                if (IsEnabled)
                    MoveToRealPos(position);
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to set position of actuator, '{Name}'", ex);
            }
        }

        /// <summary>
        /// Unlike WaitMoveComplete, this wait returns without an error when the timeout expires. It
        /// does nothing at all for a disabled axis.
        /// </summary>
        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            try
            {
                if (!IsEnabled)
                    return;

                if (cxEvent is null)
                    cxEvent = new ManualResetEvent(false);

                var tout = DateTime.Now + timeout;
                while (IsBusy() && (DateTime.Now < tout) && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)))
                    ; // until done, timeout or cancelled
            }
            catch (Exception ex)
            {
                throw new Exception($"Error reading state of actuator, '{Name}'", ex);
            }
        }
        void IActuator.Stop()
        {
            Stop();
        }
        /// <summary>
        /// Builds four jog sizes: real distances of 100, 10, 1 and 0.1 times 1E-6, each rounded to
        /// counts. A step that rounds to 0 produces no movement.
        /// </summary>
        IStep[] IActuator.StepControl
        {
            get
            {
                return new IStep[]
                {
                    new Step("100", RealPosToEncoder(100 * 1E-6)),
                    new Step("10", RealPosToEncoder(10 * 1E-6)),
                    new Step("1", RealPosToEncoder(1 * 1E-6)),
                    new Step("0.1", RealPosToEncoder(0.1 * 1E-6))
                };
            }
        }

        /// <summary>
        /// Only the nested Step type is accepted. Its Value is a count of encoder steps, applied as
        /// a relative move in the positive direction.
        /// </summary>
        void IActuator.StepPos(IStep obj)
        {
            try
            {
                if (obj is Step)
                {
                    MoveRelativeEncoder(((Step)obj).Value);
                    return;
                }
                else
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to move actuator, '{Name}'", ex);
            }
        }

        /// <summary>
        /// Negates the Value, so the relative move uses the "D" command.
        /// </summary>
        void IActuator.StepNeg(IStep obj)
        {
            try
            {
                if (obj is Step)
                {
                    MoveRelativeEncoder(-((Step)obj).Value);
                    return;
                }
                else
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to move actuator, '{Name}'", ex);
            }
        }


        /// <summary>
        /// Sends "P0R", the positive-direction relative command with a count of 0. It does not
        /// check IsEnabled.
        /// </summary>
        void IActuatorContinuousMove.MovePos()
        {
            try
            {
                Program.WriteDebugToLog("MovePos: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("P0R", this.Config.axisId, this.Config.useOEMMode);
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to move actuator, '{Name}'", ex);
            }
        }
        /// <summary>
        /// Sends "D0R", the negative-direction counterpart of MovePos.
        /// </summary>
        void IActuatorContinuousMove.MoveNeg()
        {
            try
            {
                Program.WriteDebugToLog("MoveNeg: IR6455.allMotionSendCommand");
                usb.allMotionSendCommand("D0R", this.Config.axisId, this.Config.useOEMMode);
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to move actuator, '{Name}'", ex);
            }
        }
        void IActuatorContinuousMove.Stop()
        {
            Stop();
        }

        #endregion


        // explicit implementation of IContinuousVelocity
        #region IContinuousVelocity Implementation

        DataValue IContinuousVelocity.VelocityMin
        {
            // The range is left unbounded. The value is Config.velocityMin converted with
            // AMVelocityToReal and tagged micro meters per second.
            get
            {
                return new DataValue()
                {
                    RangeMin = Double.NegativeInfinity,
                    RangeMax = Double.PositiveInfinity,
                    Metric = Metric.Meter,
                    DenomMetric = Metric.Second,
                    Prefix = Prefix.micro,
                    Value = AMVelocityToReal(this.Config.velocityMin)
                };
            }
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
                    Prefix = Prefix.micro,
                    Value = AMVelocityToReal(this.Config.velocityMax)
                };
            }
        }
        /// <summary>
        /// The getter sends the "?2" query, parses the reply and converts it to real units. A
        /// disabled axis reads 0.
        /// </summary>
        double IContinuousVelocity.Velocity
        {
            get
            {
                try
                {
                    if (!this.IsEnabled)
                        return 0;

                    Program.WriteDebugToLog("Velocity: IR6455.allMotionSendAndReceive");
                    int response;
                    var str = usb.allMotionSendAndReceive("?2", this.Config.axisId, this.Config.useOEMMode, out response);

                    try
                    {
                        return AMVelocityToReal(int.Parse(str));
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Non-numeric position data encountered: '{str}'", ex);
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception($"Unable to get velocity of actuator, '{Name}'", ex);
                }
            }

            // The value is converted with RealVelocityToAM and sent without clamping. Unlike the
            // Velocity property, it is not stored in Config.velocity.
            set
            {
                try
                {
                    var syntaxValue = RealVelocityToAM(value);
                    Program.WriteDebugToLog("Velocity: IR6455.allMotionSendCommand");
                    usb.allMotionSendCommand("V" + syntaxValue + "R", this.Config.axisId, this.Config.useOEMMode);
                }
                catch (Exception ex)
                {
                    throw new Exception($"Unable to set velocity of actuator, '{Name}'", ex);
                }
            }
        }

        #endregion // IContinuousVelocity Implementation

        #region Object overrides
        /// <summary>
        /// Tries Name, then Config.name, then Config.guid, and falls back to the type name when all
        /// are blank.
        /// </summary>
        public override String ToString()
        {
            if (!String.IsNullOrWhiteSpace(Name))
                return Name;

            if (Config != null)
            {
                if (!String.IsNullOrWhiteSpace(Config.name))
                    return Config.name;

                if (!String.IsNullOrWhiteSpace(Config.guid))
                    return Config.guid;
            }

            return base.ToString();
        }
        #endregion // Object overrides

        #region IDisposable
        /// <summary>
        /// Does not close or dispose the USB object; it only drops this servo's references. Most
        /// calls after this throw a NullReferenceException because Config is null.
        /// </summary>
        public void Dispose()
        {
            usb = null;
            Config = null;
        }
        #endregion

        #region inner classes
        /// <summary>
        /// A labelled jog size in encoder counts, used by StepControl, StepPos and StepNeg.
        /// </summary>
        public class Step : IStep, IComparable
        {
            #region C'tor
            public Step() { }
            public Step(String label, int value)
            {
                Label = label;
                Value = value;
            }
            #endregion

            #region properties
            public String Label
            { get; private set; }
            public int Value
            { get; private set; }
            #endregion

            #region IStep Implementation
            String IStep.Label
            { get { return Label; } }
            /// <summary>
            /// Steps sort by Value. A null argument sorts before any step, and a non-Step argument
            /// throws.
            /// </summary>
            int IComparable.CompareTo(Object obj)
            {
                if (obj is null) return 1;
                if (obj is Step)
                    return this.Value.CompareTo(((Step)obj).Value);
                else
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
            #endregion
        }
        #endregion
    }
}
