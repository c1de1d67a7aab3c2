/*
 * Turns string-valued XML elements of a hardware configuration into typed values, and drives a
 * serial-port laser through start-up and shut-down. SampleRegistrationConfig parses each string
 * when it is set, while ProbeSourceConfig and CoboltProbeSourceConfig parse on every read and fall
 * back to defaults when a value is blank. The Cobolt class sends one text command per line and
 * reads one reply per line. It opens the port, checks it with "?", clears faults, sets the
 * feedback mode and then polls the LED bits until the laser reports on, the timeout passes or the
 * wait handle is signalled. Start and Stop block when given no callback; with a callback they
 * queue their own blocking path on the thread pool and report through it. ConfigFileConfigurations
 * loads or creates a list of labelled system directories and always writes the file back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using AnalysisStudio.AFM;


namespace Lorvovia.Config
{

    /// <summary>
    /// Each string setter below stores its text and at once recomputes the matching typed property,
    /// so the typed values are filled in as the XML deserializer assigns the elements.
    /// </summary>
    public class SampleRegistrationConfig
    {

        [XmlIgnore]
        public bool IsEnabled { get; private set; }

        private string _strEnabled = string.Empty;
        [XmlElement("enabled")]
        public string strEnabled
        {
            get
            {
                return _strEnabled;
            }
            set
            {
                // A null value is stored as empty, so the getter never returns null. Blank text
                // means disabled, so a parse error can only come from text that is not blank.
                _strEnabled = value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(this.strEnabled))
                    this.IsEnabled = false;
                else
                    this.IsEnabled = ConfigFile<ConfigFileHardware>.ParseEnable(this.strEnabled);
            }
        }

        [XmlIgnore]
        public SampleRegistration Selection { get; private set; }
        private string _strSelection = string.Empty;
        [XmlElement("selected")]
        public string strSelection
        {
            get
            {
                return _strSelection;
            }
            set
            {
                _strSelection = value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(this.strSelection))
                    this.Selection = SampleRegistration.Off;
                else
                {
                    // The text is matched case-insensitively against the ToString of each entry in
                    // SampleRegStateObject.List, so "OFF" and "off" select the same entry.
                    var sampleregobject = SampleRegStateObject.List.FirstOrDefault(item => string.Equals(item.ToString(), this.strSelection, StringComparison.InvariantCultureIgnoreCase));
                    // Text that matches no entry falls back to SampleRegistration.Off rather than
                    // throwing.
                    this.Selection = (sampleregobject == null) ? SampleRegistration.Off : (SampleRegistration)sampleregobject;
                }
            }
        }

        [XmlIgnore]
        public double offsetX_um { get; private set; }
        private string _strOffsetX = string.Empty;
        [XmlElement("offsetX")]
        public string strOffsetX
        {
            get
            {
                return _strOffsetX;
            }
            set
            {
                _strOffsetX = value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(this.strOffsetX))
                    this.offsetX_um = 0;
                else
                {
                    // The DataValue starts at 0 um with no limits, and assigning the text parses
                    // it. ConvertValue(Prefix.Micro) then gives the number in micro units, so the
                    // stored offset is in micrometres whatever unit the text used.
                    DataValue dv = new DataValue("0 um", double.NegativeInfinity, double.PositiveInfinity);
                    dv.String = this.strOffsetX;
                    this.offsetX_um = dv.ConvertValue(Prefix.Micro);
                }
            }
        }
        [XmlIgnore]
        public double offsetY_um { get; private set; }
        private string _strOffsetY = string.Empty;
        [XmlElement("offsetY")]
        public string strOffsetY
        {
            get
            {
                return _strOffsetY;
            }
            set
            {
                _strOffsetY = value ?? string.Empty;
                // Same parsing as offsetX: blank text gives 0, and any other text is converted to
                // micrometres.
                if (string.IsNullOrWhiteSpace(this.strOffsetY))
                    this.offsetY_um = 0;
                else
                {
                    DataValue dv = new DataValue("0 um", double.NegativeInfinity, double.PositiveInfinity);
                    dv.String = this.strOffsetY;
                    this.offsetY_um = dv.ConvertValue(Prefix.Micro);
                }
            }
        }

        [XmlIgnore]
        public double theta_deg { get; private set; }
        [XmlIgnore]
        public double theta_rad { get; private set; }
        private string _strTheta = string.Empty;
        [XmlElement("rotation")]
        public string strTheta
        {
            get
            {
                return _strTheta;
            }
            set
            {
                _strTheta = value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(this.strTheta))
                    this.theta_deg = 0;
                else
                {
                    // The parsed value is taken as-is from a DataValue whose default unit is
                    // degrees.
                    double temp = (new DataValue("0 deg", double.NegativeInfinity, double.PositiveInfinity) { String = this.strTheta }).Value;
                    // Subtracting the nearest whole number of turns brings the angle near zero.
                    // For example 370 gives 370/360 ≈ 1.03, which rounds to 1, leaving 10; -190
                    // gives -0.53, which rounds to -1, leaving 170.
                    temp -= Math.Round(temp / 360) * 360;
                    // These two checks keep the result within -180 to 180. Math.Round sends ties
                    // to the even number, so 540 becomes 540 - 2·360 = -180, and that value is
                    // left as it is.
                    if (temp < -180)
                        temp += 360;
                    if (temp > 180)
                        temp -= 360;
                    this.theta_deg = temp;
                    // Radians are derived from the normalized degrees in this branch only.
                    this.theta_rad = this.theta_deg * Math.PI / 180;
                }
            }
        }
    }

    /// <summary>
    /// XmlInclude lets XmlSerializer write and read a CoboltProbeSourceConfig wherever this
    /// abstract type is declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CoboltProbeSourceConfig))]
    public abstract class ProbeSourceConfig
    {

        [XmlElement("enabled")]
        public string strEnabled;

        [XmlIgnore]
        public bool IsEnabled
        {
            get
            {
                // A source with no enabled element counts as enabled. Test mode, by contrast, is
                // off when its element is blank.
                return (string.IsNullOrWhiteSpace(strEnabled)) ? true : ConfigFile<ConfigFileHardware>.ParseEnable(strEnabled); ;
            }
        }

        [XmlElement("test")]
        public string strTest;

        [XmlIgnore]
        public bool IsTestMode
        {
            get
            {
                return (string.IsNullOrWhiteSpace(strTest)) ? false : ConfigFile<ConfigFileHardware>.ParseEnable(strTest); ;
            }
        }

        [XmlElement("timeout")]
        public string strTimeout;

        [XmlIgnore]
        public TimeSpan StartupTimeout
        {
            get
            {
                // A blank timeout means two minutes. Any other text goes through ParseTimeSpan on
                // every read.
                return (string.IsNullOrWhiteSpace(strTimeout)) ? TimeSpan.FromMinutes(2) : ConfigFile<ConfigFileHardware>.ParseTimeSpan(strTimeout);
            }
        }

        public enum LaserStatus
        {
            Off = 0,
            WarmingUp = 1,
            On = 2,
            Error = 3,
        }
        public abstract LaserStatus Status { get; }

        /// <summary>
        /// Start brings the source up and Stop turns it off. Passing a callback makes the call
        /// return at once and report the result later on a thread-pool thread.
        /// </summary>
        public abstract void Start(WaitHandle cxEvent, Action<object, LaserStatus, Exception> callback);
        public abstract void Stop(WaitHandle cxEvent = null, Action<object, Exception> callback = null);
    }

    [Serializable]
    [XmlType(TypeName = "Cobolt")]
    public class CoboltProbeSourceConfig : ProbeSourceConfig
    {

        /// <summary>
        /// Settings for the serial link. OpenPort falls back to a new default SerialPortConfig if
        /// this is null.
        /// </summary>
        [XmlElement("serial")]
        public SerialPortConfig port = new SerialPortConfig();

        [XmlElement("label")]
        public string label;

        private bool IsCPMode
        {
            get
            {
                return (string.IsNullOrWhiteSpace(strIsConstantPowerMode)) ? false : ConfigFile<ConfigFileHardware>.ParseEnable(strIsConstantPowerMode);
            }
        }
        [XmlElement("constantPower")]
        public string strIsConstantPowerMode;
        [XmlElement("power")]
        public string strPower;

        private bool IsCIMode
        {
            get
            {
                return (string.IsNullOrWhiteSpace(strIsConstantCurrentMode)) ? false : ConfigFile<ConfigFileHardware>.ParseEnable(strIsConstantCurrentMode);
            }
        }
        [XmlElement("constantCurrent")]
        public string strIsConstantCurrentMode;
        [XmlElement("current")]
        public string strCurrent;

        public enum FeedbackMode
        {
            ConstantPower = 0,
            ConstantCurrent = 1,
        }
        [XmlIgnore]
        public FeedbackMode Mode
        {
            get
            {
                // Constant power wins unless only the constant-current flag is set. Both flags
                // set, or neither, gives ConstantPower.
                return (IsCPMode || !IsCIMode) ? FeedbackMode.ConstantPower : FeedbackMode.ConstantCurrent;
            }
        }

        [XmlIgnore]
        public DataValue Power
        {
            get
            {
                // A fresh DataValue is built on each read, so a changed strPower takes effect the
                // next time Power is read. Blank text keeps the 0.2 W default, and the lower limit
                // is 0.
                DataValue dv = new DataValue("0.2 W", 0, double.PositiveInfinity);
                if (!string.IsNullOrWhiteSpace(strPower))
                    dv.String = strPower;
                return dv;
            }
        }
        [XmlIgnore]
        public DataValue Current
        {
            get
            {
                // Same pattern as Power, with a default of 1 A.
                DataValue dv = new DataValue("1 A", 0, double.PositiveInfinity);
                if (!string.IsNullOrWhiteSpace(strCurrent))
                    dv.String = strCurrent;
                return dv;
            }
        }

        /// <summary>
        /// Opens and configures a port, checks that something replies, and returns the port still
        /// open. The caller owns the port and must dispose it; Start and Stop do so with using
        /// blocks.
        /// </summary>
        private SerialPort OpenPort(WaitHandle cxEvent)
        {
            // Without a caller's handle, an unsignalled event makes the retry pause a plain
            // one-second sleep. Signalling a caller's handle only cuts a pause short; the retries
            // go on.
            if (cxEvent == null)
                cxEvent = new ManualResetEvent(false);
            SerialPort serPort = new SerialPort();
            (port ?? (new SerialPortConfig())).ConfigureSerialPort(serPort);
            // ReadLine throws a TimeoutException if no line arrives within 800 ms. That is how a
            // silent device surfaces in the callers.
            serPort.ReadTimeout = 800;
            // "\r" ends every command written and marks the end of every reply read.
            serPort.NewLine = "\r";
            int n = 5; //# of tries;
            while (!serPort.IsOpen)
            {
                try
                {
                    serPort.Open();
                    serPort.DiscardInBuffer();
                }
                catch (Exception ex)
                {
                    // n counts down once per failed open, so the sixth failure is thrown after
                    // five one-second pauses.
                    if (n <= 0)
                        throw ex;
                    else
                        cxEvent.WaitOne(TimeSpan.FromSeconds(1));
                }
                --n;
            }
            try
            {
                // The reply to this first "?" is read and discarded; only a read failure matters
                // here. A failure disposes the port before rethrowing, so no open port leaks.
                this.SendAndReceive(serPort, "?");
            }
            catch
            {
                serPort.Dispose();
                throw;
            }
            return serPort;
        }

        private string SendAndReceive(SerialPort serPort, string cmd)
        {
            serPort.WriteLine(cmd);
            return serPort.ReadLine();
        }

        private void TryResult(string result, string expected, StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
        {
            // Compares after trimming and, by default, ignoring case, so "ok\n" matches "OK". A
            // null result is treated as empty.
            if (!string.Equals((result ?? string.Empty).Trim(), (expected ?? string.Empty).Trim(), comparison))
            {
                // A blank reply is reported as no response; any other mismatch quotes both
                // strings. Both cases are logged before the exception is thrown.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    LogLine(string.Format("Unexpected device response: '{0}' (expected '{1}')", (result ?? "<null>").Trim(), (expected ?? "<null>").Trim()));
                    throw new Exception(string.Format("Unexpected device response: '{0}' (expected '{1}')", (result ?? "<null>").Trim(), (expected ?? "<null>").Trim()));
                }
                else
                {
                    LogLine("Device did not respond.");
                    throw new Exception("Device did not respond.");
                }
            }
        }

        private void TestConnection(SerialPort serPort)
        {
            try
            {
                // Unlike the probe in OpenPort, this one requires the reply to be exactly "OK".
                // Any failure is wrapped in a connection-failure exception with the cause kept as
                // the inner exception.
                this.TryResult(this.SendAndReceive(serPort, "?"), "OK");
            }
            catch (Exception ex)
            {
                LogLine("Laser device connection failure.");
                throw new Exception("Laser device connection failure.", ex);
            }
        }

        private void ClearFaults(SerialPort serPort)
        {
            try
            {
                // "f?" must return an integer. 0 means no faults, so nothing is sent. Any other
                // number sends "cf", which must answer "OK".
                string result = this.SendAndReceive(serPort, "f?");
                int faults;
                if (int.TryParse(result, out faults))
                {
                    if (faults == 0)
                        return;
                    else
                    {
                        this.TryResult(this.SendAndReceive(serPort, "cf"), "OK");
                        return;
                    }
                }
                else
                {
                    // A reply that is not an integer is an error. Every error in this method,
                    // timeouts included, is wrapped in a single "'Clear Faults' error." exception.
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        LogLine(string.Format("Unexpected device response: '{0}'", result.Trim()));
                        throw new Exception(string.Format("Unexpected device response: '{0}'", result.Trim()));
                    }
                    else
                    {
                        LogLine("Device not responding.");
                        throw new Exception("Device not responding.");
                    }
                }
            }
            catch (Exception ex)
            {
                LogLine("'Clear faults' error.");
                throw new Exception("'Clear Faults' error.", ex);
            }
        }

        /// <summary>
        /// Reads the LED state as an integer bit field. It throws on a blank or non-numeric reply,
        /// and the exception is not wrapped.
        /// </summary>
        private int GetLEDS(SerialPort serPort)
        {
            string result = this.SendAndReceive(serPort, "leds?");
            int leds;
            if (int.TryParse(result, out leds))
                return leds;
            else
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    LogLine(string.Format("Unexpected device response: '{0}'", result.Trim()));
                    throw new Exception(string.Format("Unexpected device response: '{0}'", result.Trim()));
                }
                else
                {
                    LogLine("Device not responding.");
                    throw new Exception("Device not responding.");
                }
            }
        }

        /// <summary>
        /// The lambda is invoked at once, so logging runs synchronously on the calling thread.
        /// </summary>
        private void LogLine(string s)
        {
            ((Action)(() => AnalysisStudio.Program.WriteToErrorLog(s)))();
        }
        private void LogLine(Exception ex)
        {
            ((Action)(() => AnalysisStudio.Program.WriteToErrorLog(ex)))();
        }

        /// <summary>
        /// Written by Start and Stop, possibly on a thread-pool thread, and read through Status,
        /// including by the Start callback. Until a start or stop attempt sets it, it holds the
        /// enum default, Off.
        /// </summary>
        private LaserStatus _status;
        public override LaserStatus Status
        {
            get
            {
                return _status;
            }
        }

        public override void Start(WaitHandle cxEvent, Action<object, LaserStatus, Exception> callback)
        {
            // A null callback selects the blocking path. That path also runs inside the queued
            // work item below.
            if (callback == null)
            {
                try
                {
                    if (cxEvent == null)
                        cxEvent = new ManualResetEvent(false);
                    // The using block closes the port on every exit, including the return once the
                    // laser reports on and any exception.
                    using (SerialPort serPort = OpenPort(cxEvent))
                    {
                        this.TestConnection(serPort);
                        this.ClearFaults(serPort);
                        // Each mode first sends its set-point ("p" for power, "slc" for current),
                        // then the mode command ("cp" or "ci"). Each step must answer "OK".
                        switch (this.Mode)
                        {
                            case FeedbackMode.ConstantPower:
                                this.TryResult(this.SendAndReceive(serPort, string.Format("p {0}", this.Power.Value)), "OK");
                                this.TryResult(this.SendAndReceive(serPort, "cp"), "OK");
                                break;
                            case FeedbackMode.ConstantCurrent:
                                this.TryResult(this.SendAndReceive(serPort, string.Format("slc {0}", this.Current.Value)), "OK");
                                this.TryResult(this.SendAndReceive(serPort, "ci"), "OK");
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("Mode");
                        }
                        // The deadline is fixed once, before polling begins, from StartupTimeout.
                        DateTime endTime = DateTime.Now + StartupTimeout;
                        // Polls about once a second. If cxEvent is signalled the loop ends and
                        // Start returns without an error, leaving _status at its last polled
                        // value.
                        do
                        {
                            int leds = this.GetLEDS(serPort);
                            switch (leds)
                            {
                                case 0: //this shouldn't really be possible since, during startup, LEDs should be illuminated
                                    throw new Exception("Laser says it is not on?");
                                // LED value 1 counts as Off. "@cob1" is sent on every poll that
                                // reads 1, and each time it must answer "OK".
                                case 1: //ready
                                    _status = LaserStatus.Off;
                                    this.TryResult(this.SendAndReceive(serPort, "@cob1"), "OK");
                                    break;
                                // Value 3 (bits 0 and 1) means warming up, so polling goes on.
                                case 3:
                                    _status = LaserStatus.WarmingUp;
                                    break;
                                // (1<<0)+(1<<1)+(1<<2) = 7, bits 0 to 2. This is the only value
                                // that ends Start successfully.
                                case (1 << 0) + (1 << 1) + (1 << 2):
                                    _status = LaserStatus.On;
                                    return;
                                default:
                                    // Any other value fails at once. If bit 3 (value 8) is set,
                                    // for example 9 or 15, the message names a laser error;
                                    // otherwise it gives the raw number.
                                    if ((leds & (1 << 3)) != 0)
                                        throw new Exception("Laser is reporting an error.");
                                    else
                                        throw new Exception(string.Format("Laser reports unexpected status bits '{0}'.", leds));
                            }
                            // The deadline is checked only after a successful poll. A start can
                            // therefore run up to about one poll interval and one 800 ms read past
                            // the timeout.
                            if (DateTime.Now > endTime)
                                throw new TimeoutException(string.Format("Cobolt laser did not start within the specified timeout period of {0} minutes.", this.StartupTimeout.TotalMinutes));
                        } while (!cxEvent.WaitOne(TimeSpan.FromSeconds(1)));
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the timeout, leaves Status as Error. The exception
                    // is rethrown wrapped, with the cause kept as the inner exception.
                    _status = LaserStatus.Error;
                    throw new Exception("Error initializing Cobolt laser.", ex);
                }
            }
            else
            {
                // The work item calls the blocking path with a null callback. It passes cxEvent as
                // given, so a null handle is replaced inside that call.
                if (!(ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            // The callback always runs, with the Status left by the attempt and
                            // either null or the exception from the blocking call.
                            Exception theEx = null;
                            try
                            {
                                this.Start(cxEvent, null);
                            }
                            catch (Exception ex)
                            {
                                theEx = ex;
                            }
                            finally
                            {
                                // An exception thrown by the callback is wrapped here, then caught
                                // by the outer handler and shown through ShowErrorMessage instead
                                // of leaving the pool thread.
                                try
                                {
                                    callback(this, this.Status, theEx);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("There was an error propagating the probe-laser status update message.", ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AnalysisStudio.Program.ShowErrorMessage(ex);
                        }
                    }))
                )
                    throw new Exception("Insufficient system resources.");
            }
        }

        public override void Stop(WaitHandle cxEvent, Action<object, Exception> callback)
        {
            if (callback == null)
            {
                try
                {
                    if (cxEvent == null)
                        cxEvent = new ManualResetEvent(false);
                    using (SerialPort serPort = OpenPort(cxEvent))
                    {
                        this.TestConnection(serPort);
                        // Status becomes Off only after "@cob0" answers "OK".
                        this.TryResult(this.SendAndReceive(serPort, "@cob0"), "OK");
                        _status = LaserStatus.Off;
                    }
                }
                catch (Exception ex)
                {
                    _status = LaserStatus.Error;
                    throw new Exception("Error shutting down Cobolt laser.", ex);
                }
            }
            else
            {
                // The queued variant runs the blocking Stop and always passes the callback null on
                // success or the exception on failure. Unlike Start, it does not catch exceptions
                // thrown by the callback.
                if (!(ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception err = null;
                        try
                        {
                            this.Stop(cxEvent, null);
                        }
                        catch (Exception ex)
                        {
                            err = ex;
                        }
                        finally
                        {
                            callback(this, err);
                        }
                    }))
                )
                    throw new Exception("Insufficient system resources.");
            }
        }
    }

    /// <summary>
    /// The string-backed elements fall back to public defaults when blank. The static defaults are
    /// shared by every instance, so changing one affects them all.
    /// </summary>
    public class ConfigFileConfigurations
    {

        [XmlElement("FileName")]
        public string strFileName { get; set; }
        [XmlIgnore]
        public string FileName
        {
            get
            {
                // A blank FileName element falls back to DefaultFileName.
                if (!string.IsNullOrWhiteSpace(strFileName))
                    return strFileName;
                else
                    return DefaultFileName;
            }
        }
        /// <summary>
        /// This is a public instance field without XmlIgnore, so XmlSerializer also writes and
        /// reads it as its own element.
        /// </summary>
        public string DefaultFileName = "Configurations.config";

        [XmlElement("ShowDefault")]
        public string strShowDefault { get; set; }
        [XmlIgnore]
        public bool ShowDefault
        {
            get
            {
                // Blank text gives the static default. Any other text goes through ParseEnable
                // below and throws if it is not recognised.
                if (string.IsNullOrWhiteSpace(strShowDefault))
                    return DefaultShowDefault;
                else
                    return ParseEnable(strShowDefault);
            }
        }
        public static bool DefaultShowDefault = true;

        [XmlElement("DefaultLabel")]
        public string strDefaultLabel { get; set; }
        [XmlIgnore]
        public string DefaultLabel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(strDefaultLabel))
                    return strDefaultLabel;
                else
                    return DefaultLabelDefault;
            }
        }
        public static string DefaultLabelDefault = "Default";

        [XmlElement("ShowSystemOptions")]
        public string strShowSystemOptions { get; set; }
        [XmlIgnore]
        public bool ShowSystemOptions
        {
            get
            {
                if (string.IsNullOrWhiteSpace(strShowSystemOptions))
                    return DefaultShowSystemOptions;
                else
                    return ParseEnable(strShowSystemOptions);
            }
        }
        public static bool DefaultShowSystemOptions = false;

        [XmlElement("Configurations")]
        public List<SystemConfiguration> rawConfigurations { get; set; }
        [XmlIgnore]
        public List<SystemConfiguration> Configurations
        {
            get
            {
                // Replaces a null list with an empty one, so callers can always add to
                // Configurations.
                if (rawConfigurations == null)
                    rawConfigurations = new List<SystemConfiguration>();
                return rawConfigurations;
            }
        }

        /// <summary>
        /// Blank strings make ShowDefault, DefaultLabel and ShowSystemOptions use their static
        /// defaults. FileName, in contrast, is stored explicitly.
        /// </summary>
        public ConfigFileConfigurations()
        {
            strFileName = DefaultFileName;
            strShowDefault = string.Empty;
            strDefaultLabel = string.Empty;
            strShowSystemOptions = string.Empty;

            rawConfigurations = new List<SystemConfiguration>();
        }

        public void Serialize(string filename)
        {
            // FileMode.Create overwrites any existing file. The XML is written as UTF-16 through
            // Encoding.Unicode.
            using (var fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (var sw = new StreamWriter(fs, Encoding.Unicode))
            {
                // GetType() serializes the runtime type of the instance.
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(sw, this);
            }
        }

        /// <summary>
        /// Returns the saved settings, or defaults if the file is missing. Malformed XML makes
        /// XmlSerializer throw, and in that case nothing is written.
        /// </summary>
        public static ConfigFileConfigurations Deserialize(string filename)
        {
            ConfigFileConfigurations cf = null;
            if (File.Exists(filename))
            {
                using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    var serializer = new XmlSerializer(typeof(ConfigFileConfigurations));
                    cf = (ConfigFileConfigurations)serializer.Deserialize(fs);
                }
            }
            else
                cf = new ConfigFileConfigurations();
            // The result is written back every time, so the first call creates the file and later
            // calls rewrite it in the current layout.
            if (cf != null)
                cf.Serialize(filename);
            return cf;
        }

        /// <summary>
        /// Separate from the ConfigFile&lt;ConfigFileHardware&gt;.ParseEnable that the classes
        /// above call. Only ConfigFileConfigurations uses this one.
        /// </summary>
        public static bool ParseEnable(string strEnable)
        {
            // Blank text throws. This is why ShowDefault and ShowSystemOptions check for blank
            // before calling.
            if (string.IsNullOrWhiteSpace(strEnable))
                throw new ArgumentNullException("Enable", "Specified enable string may not be null.");
            string[] t = new string[] { "true", "enable", "enabled", "yes", "1" };
            string[] f = new string[] { "false", "disable", "disabled", "no", "0" };
            // Text is lowercased but not trimmed, and must exactly equal one of the listed words.
            // "Yes" gives true and "0" gives false, while "on" or " true" with a space throws
            // ArgumentOutOfRangeException.
            string lower = strEnable.ToLower();
            if (t.Contains(lower))
                return true;
            else
                if (f.Contains(lower))
                    return false;
                else
                    throw new ArgumentOutOfRangeException("Enable", strEnable, "Unable to interpret specified string.  Try 'true' or 'false'.");
        }

    }

    /// <summary>
    /// One entry of the Configurations list, made of a label and a directory. Both public fields
    /// are serialized as XML elements.
    /// </summary>
    public class SystemConfiguration
    {
        public string Label = "";
        public string Directory = ".";

        /// <summary>
        /// XmlSerializer requires this parameterless constructor, which leaves Label empty and
        /// Directory ".".
        /// </summary>
        public SystemConfiguration()
        {
        }

        public SystemConfiguration(string label, string directory)
        {
            Label = label;
            Directory = directory;
        }

        /// <summary>
        /// String conversion yields only the label, so two entries with the same label look the
        /// same.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }
    }
}
