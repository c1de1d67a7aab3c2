/// EZHR17EN stepper motor driver
///
using Lorvovia.Config;
using Lorvovia.Metric;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace AnalysisStudio
{
    namespace Actuators
    {
        /// <summary>
        /// Drives the motor over a serial port taken from the HardwareContainer's shared-port pool.
        /// Each entry point (Initialize, SendCommand, SendTerminateCommand) locks this object,
        /// opens the port if it is not already open, exchanges data while holding the lock on the
        /// SerialPort, and releases the port before returning. Locks are taken in the order this,
        /// then port.
        /// </summary>
        public class EZHR17ENMotor : EZHR17ENMotorBase
        {
            /// <summary>
            /// Serial-port settings added to the base motor settings; the XML type name keeps it
            /// distinct from the polar and linear variants below when serialized.
            /// </summary>
            [Serializable]
            [XmlType(TypeName = "EZHR17ENSerialMotor")]
            public class Configuration : BaseConfiguration, System.IEquatable<Configuration>, System.ICloneable
            {
                [XmlElement("serial")]
                public SerialPortConfig port { get; set; }

                public Configuration() : base()
                {
                    // XmlSerializer runs this parameterless constructor before reading elements,
                    // so these values remain whenever the XML has no serial element.
                    port = new SerialPortConfig()
                    {
                        Port = "COM10",
                        Baud = 115200,
                        Handshake = Handshake.RequestToSend,
                        DataBits = 8,
                        Parity = Parity.None,
                        StopBits = StopBits.One
                    };
                }
                /// <summary>
                /// port must exist before Copy because Copy writes into the current
                /// SerialPortConfig through port.Copy rather than replacing it; an auto-property
                /// starts as null.
                /// </summary>
                public Configuration(Configuration obj) : base(obj) { port = new SerialPortConfig(); Copy(obj); }

                public bool Equals(Configuration obj)
                {
                    return base.Equals(obj) && port.Equals(obj.port);
                }

                public override object Clone()
                {
                    return new Configuration(this);
                }

                /// <summary>
                /// Updates this instance in place and keeps its own SerialPortConfig object, so
                /// anything already holding this.port sees the copied settings.
                /// </summary>
                public void Copy(Configuration obj)
                {
                    base.Copy(obj);
                    port.Copy(obj.port);
                }
                /// <summary>
                /// The hardware argument is not used; the serial port is looked up through the
                /// HardwareContainer singleton when OpenPort runs.
                /// </summary>
                public override IActuator Create(HardwareContainer hardware)
                {
                    return new EZHR17ENMotor(this);
                }
            }

            /// <summary>
            /// Configuration for a rotary axis: adds degrees per step and exposes the base
            /// configuration's microstep, unit and step values through IPolarConfig.
            /// </summary>
            [Serializable]
            [XmlType(TypeName = "EZHR17ENSerialPolarMotor")]
            public class PolarConfiguration : Configuration, System.IEquatable<PolarConfiguration>, System.ICloneable, IPolarConfig
            {
                [XmlElement("degPerStep")]
                public double degPerStep { get; set; }

                public PolarConfiguration() : base() { }
                /// <summary>
                /// base(obj) already copies the serial and base fields; Copy(obj) here binds to the
                /// PolarConfiguration overload, which copies those again and then degPerStep.
                /// </summary>
                public PolarConfiguration(PolarConfiguration obj) : base(obj) { Copy(obj); }

                public bool Equals(PolarConfiguration obj)
                {
                    return base.Equals(obj) && object.Equals(this.degPerStep, obj.degPerStep);
                }

                public override object Clone()
                {
                    return new PolarConfiguration(this);
                }

                public void Copy(PolarConfiguration obj)
                {
                    base.Copy(obj);
                    degPerStep = obj.degPerStep;
                }

                /// <summary>
                /// These members are explicit interface implementations, so they are reachable only
                /// through an IPolarConfig reference, and each one forwards a base configuration
                /// field.
                /// </summary>
                double IPolarConfig.MicrostepsPerStep
                {
                    get
                    {
                        return this.microstepsPerStep;
                    }
                }

                double IPolarConfig.UnitsPerStep
                {
                    get
                    {
                        return this.unitsPerStep;
                    }
                }

                string IPolarConfig.Units
                {
                    get
                    {
                        return this.actuatorUnits;
                    }
                }

                /// <summary>
                /// Degrees per actuator unit is degrees per step divided by units per step; for
                /// example, degPerStep 1.8 and unitsPerStep 0.5 give 3.6. A zero unitsPerStep
                /// throws instead of dividing.
                /// </summary>
                double IPolarConfig.DegPerUnit
                {
                    get
                    {
                        if (0.0 == unitsPerStep)
                        {
                            throw new ArgumentOutOfRangeException("units per step", unitsPerStep, "Units per step may not be zero.");
                        }
                        return degPerStep / unitsPerStep;
                    }
                }
            }

            /// <summary>
            /// Configuration for a linear adjustment axis. It adds micrometres per unit, a nominal
            /// position, and an optimize resolution stored as text with units.
            /// </summary>
            [Serializable]
            [XmlType(TypeName = "EZHR17ENSerialLinearAdjustMotor")]
            public class LinearAdjustConfiguration : Configuration,
                                                     System.IEquatable<LinearAdjustConfiguration>,
                                                     System.ICloneable,
                                                     ILinearAdjustmentActuatorConfig
            {
                [XmlElement("UmPerUnit")]
                public double UmPerUnit { get; set; }

                [XmlElement("NominalPosition")]
                public double NominalPosition { get; set; }

                /// <summary>
                /// String definition of the optimize resolution, a value with units.
                /// </summary>
                [XmlElement("OptimizeRes")]
                public string OptimizeResStr { get; set; }

                public LinearAdjustConfiguration() : base()
                {
                    UmPerUnit = 1;
                    NominalPosition = 0;
                }

                /// <summary>
                /// There is no base(obj) call here, so the parameterless Configuration constructor
                /// runs first and installs the default serial settings; Copy then overwrites them
                /// with the values from obj.
                /// </summary>
                public LinearAdjustConfiguration(LinearAdjustConfiguration obj) { Copy(obj); }

                [XmlIgnore]
                public double OptimizeResolutionUm
                {
                    // Returns 50 when no resolution text is set (null, empty or whitespace).
                    // Otherwise the text is assigned to a DataValue and converted with
                    // Prefix.micro. The "12.5 um" literal is only the initial content and is
                    // replaced by the String assignment.
                    get
                    {
                        if (String.IsNullOrWhiteSpace(OptimizeResStr))
                        {
                            return 50;
                        }
                        return new DataValue("12.5 um") { String = OptimizeResStr }.ConvertValue(Prefix.micro);
                    }
                }

                /// <summary>
                /// Forwards the base configuration's actuatorUnits.
                /// </summary>
                [XmlIgnore]
                public string Units => actuatorUnits;

                /// <summary>
                /// OptimizeResStr is compared as text, so "12.5 um" and "0.0125 mm" are unequal
                /// even though both describe the same resolution.
                /// </summary>
                public bool Equals(LinearAdjustConfiguration obj)
                {
                    return base.Equals(obj) &&
                        UmPerUnit.Equals(obj.UmPerUnit) && Equals(this.NominalPosition, obj.NominalPosition) &&
                        String.Equals(this.OptimizeResStr, obj.OptimizeResStr);
                }

                public override object Clone()
                {
                    return new LinearAdjustConfiguration(this);
                }

                public void Copy(LinearAdjustConfiguration obj)
                {
                    base.Copy(obj);
                    UmPerUnit = obj.UmPerUnit;
                    NominalPosition = obj.NominalPosition;
                    OptimizeResStr = obj.OptimizeResStr;
                }
            }

            /// <summary>
            /// Shared serial port handle. It is non-null only between OpenPort and ClosePort, which
            /// each entry point places around its own work.
            /// </summary>
            private SerialPort port;

            /// <summary>
            /// Only stores the configuration; no port is touched until Initialize or a command
            /// runs.
            /// </summary>
            public EZHR17ENMotor(Configuration config) : base()
            {
                this.config = config;
            }

            /// <summary>
            /// Yields null if the base config field holds something other than a Configuration or
            /// one of its subclasses.
            /// </summary>
            public Configuration Config
            {
                get
                {
                    return config as Configuration;
                }
            }

            /// <summary>
            /// Becomes false after ClosePort, because ClosePort sets port to null.
            /// </summary>
            private bool IsConnected
            {
                get
                {
                    return null != port && port.IsOpen;
                }
            }

            /// <summary>
            /// Gets the port through the HardwareContainer singleton, registering this motor as a
            /// user of the port described by Config.port and passing the init event along. The read
            /// timeout is set under the same port lock that guards each exchange. GetResponse later
            /// sets its own timeout before every read.
            /// </summary>
            private void OpenPort(WaitHandle cxEvent)
            {
                HardwareContainer hw = HardwareContainer.GetInstance();
                port = hw.OpenSharedPort(Config.port, this, cxEvent);
                lock (port)
                {
                    port.ReadTimeout = 800;
                    if (!IsConnected)
                    {
                        throw new Exception("Failed to open serial connection.");
                    }
                }
            }

            /// <summary>
            /// Hands the port back through the container's ReleaseSharedPort and does not call
            /// Close on the SerialPort itself. The finally block clears the field even if the
            /// release throws, so IsConnected reports false afterwards.
            /// </summary>
            private void ClosePort()
            {
                try
                {
                    if (null != port)
                    {
                        lock (port)
                        {
                            HardwareContainer.GetInstance().ReleaseSharedPort(this);
                        }
                    }
                }
                finally
                {
                    port = null;
                }
            }

            /// <summary>
            /// Sends one command and waits for a status reply, with at most three attempts. An
            /// empty axis id returns SER_NO_RESPONSE without writing anything. The text is
            /// formatted once, as attempt 1, and the same string is written on every retry. If all
            /// attempts fail, the last status is returned, or SER_NO_RESPONSE if the drive never
            /// answered.
            /// </summary>
            private int SendCommand(SerialPort serPort, string inCmd, bool useOEMProtocol, out string response)
            {
                response = string.Empty;
                string axisId = config.axisId;
                if (string.IsNullOrWhiteSpace(axisId))
                {
                    return SER_NO_RESPONSE;
                }
                int repeat = 3;
                string cmd;
                int commsTry = 1;
                int iStatus = SER_NO_RESPONSE;

                format_command(useOEMProtocol, axisId, inCmd, out cmd, commsTry++, false);

                while (repeat-- > 0)
                {
                    serPort.Write(cmd);

                    iStatus = GetResponse(serPort, out response);
                    if (SER_NO_RESPONSE != iStatus)
                    {
                        // Only the low four bits decide what happens. For example, status 0x40
                        // gives 0 and returns at once. 0x4F gives 0x0F, leaves the switch and
                        // sends the terminate command before the next attempt. 0x42 gives 2, and
                        // continue retries without sending terminate.
                        switch (0x0f & iStatus)
                        {
                            case 0:
                                return iStatus;
                            case 0x0f:
                                break;
                            default:
                                continue;
                        }
                        SendTerminateCommand(serPort);
                    }
                }
                if (useOEMProtocol)
                {
                    format_command(useOEMProtocol, axisId, inCmd, out cmd, commsTry++, true);
                }
                return iStatus;
            }

            /// <summary>
            /// Reads up to two lines, each with a 700 ms timeout, and accumulates them. It looks
            /// for one of two reply frames: "/0", then a status character, then text ending in CR
            /// LF; or STX (0x02) and '0', then a status character, ending in ETX (0x03). It returns
            /// the status character as an int, or SER_NO_RESPONSE if neither frame is complete
            /// after the second read.
            /// </summary>
            private int GetResponse(SerialPort serPort, out string response)
            {
                response = String.Empty;
                serPort.ReadTimeout = (int)TimeSpan.FromSeconds(0.7).TotalMilliseconds;
                int repeat = 1;

                while (true)
                {
                    String rx = string.Empty;
                    try
                    {
                        // ReadLine drops the newline it stops on, so "\n" is appended again. With
                        // the default NewLine, this restores the CR LF ending that the "/0" frame
                        // check looks for.
                        rx = serPort.ReadLine();
                        rx += "\n";
                    }
                    catch (System.Exception e)
                    {
                        // Timeouts count as an empty read so that the second pass can still run;
                        // any other exception propagates to the caller.
                        if (!(e is TimeoutException))
                        {
                            throw e;
                        }
                    }
                    if (!string.IsNullOrEmpty(rx))
                    {
                        Debug.Assert(rx.Length > 0);
                    }
                    response += rx;

                    // i sits one past a two-character header, so when a header matches,
                    // response[i] is the status character.
                    for (int i = 2; i < response.Length; ++i)
                    {
                        if (response[i - 1] == '0' && response[i - 2] == '/')
                        {
                            for (; i < response.Length; ++i)
                            {
                                if (response[i] == '\n' && response[i - 1] == '\r')
                                {
                                    char iStatus;
                                    string rslt = String.Empty;
                                    // Once the frame is known to be complete, the scan restarts
                                    // and takes the first header. For example, the line
                                    // "/0@12\r\n" yields status '@' (0x40), and response becomes
                                    // "12" with ETX, CR and LF removed.
                                    for (i = 2; i < response.Length; ++i)
                                    {
                                        if (response[i - 1] == '0' && response[i - 2] == '/')
                                        {
                                            iStatus = response[i++];
                                            while (i < response.Length)
                                            {
                                                Char c = response[i++];
                                                switch (c)
                                                {
                                                    case (char)0x03:
                                                    case '\n':
                                                    case '\r':
                                                        break;

                                                    default:
                                                        rslt += c;
                                                        break;
                                                }
                                            }
                                            response = rslt;
                                            return iStatus;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else if (response[i - 1] == '0' && response[i - 2] == (char)0x02)
                        {
                            // A binary-framed reply counts as complete once an ETX appears after
                            // the header.
                            for (; i < response.Length; ++i)
                            {
                                if (response[i] == (char)0x03)
                                {
                                    Char iStatus;
                                    String rslt = String.Empty;
                                    for (i = 2; i < response.Length; ++i)
                                    {
                                        if (response[i - 1] == '0' && response[i - 2] == (char)0x02)
                                        {
                                            // The status is the character directly after STX and
                                            // '0'.
                                            iStatus = response[i++];
                                            while (i < response.Length)
                                            {
                                                Char c = response[i++];
                                                switch (c)
                                                {
                                                    case (char)0x03:
                                                        break;
                                                    case '\n':
                                                        break;
                                                    case '\r':
                                                        i = response.Length; // done
                                                        continue;
                                                    default:
                                                        rslt += c;
                                                        continue;
                                                }
                                                break;
                                            }
                                            return iStatus;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // repeat starts at 1, which allows exactly two read passes before giving up.
                    if (0 >= repeat--)
                    {
                        break;
                    }
                }
                return SER_NO_RESPONSE;
            }

            /// <summary>
            /// Sends "T" to drive number config.index up to ten times, stopping when a reply's low
            /// status nibble is 0. A disabled motor or index 0 sends nothing. The address comes
            /// from index rather than axisId and is the single character '0' + index; for example,
            /// index 3 gives '3'.
            /// </summary>
            private void SendTerminateCommand(SerialPort serPort)
            {
                if (!config.enabled || 0 == config.index)
                {
                    return;
                }
                int repeat = 10;
                string cmd;
                string rsp;

                int driveNum = config.index;
                Char chDriveNum = (Char)((int)'0' + driveNum);
                format_command_dt(chDriveNum.ToString(), "T", out cmd);

                while (repeat-- > 0)
                {
                    serPort.Write(cmd);

                    int Status = GetResponse(serPort, out rsp);
                    if (SER_NO_RESPONSE != Status)
                    {
                        // A nonzero low nibble or a missing reply leads to another attempt. After
                        // ten attempts the method returns without raising an error.
                        switch (0x0f & Status)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                                continue;
                            default:
                            case 0:
                                return;
                        }
                    }
                }
            }

            /// <summary>
            /// With no callback, it runs synchronously under the lock on this. With a callback, it
            /// queues the same call with a null callback on the thread pool and passes the outcome
            /// (null on success) to callback. A missing event is replaced by an unsignalled one so
            /// the check below has an event to test.
            /// </summary>
            public override void Initialize(WaitHandle cxEvent, Action<Exception> callback)
            {
                cxEvent = cxEvent ?? new ManualResetEvent(false);

                if (null == callback)
                {
                    lock (this)
                    {
                        bool tempPortOpen = false;
                        List<Exception> exceptions = new List<Exception>();

                        if (!IsConnected)
                        {
                            // A port opened here is held only for this call and is released in the
                            // finally block.
                            OpenPort(cxEvent);
                            tempPortOpen = true;
                        }

                        try
                        {
                            // If the init event is already set, another actuator in this shared port group
                            // finished initialization first, so this actuator is not initialized.
                            if (cxEvent.WaitOne(0))
                            {
                                return;
                            }
                            base.Initialize(cxEvent, null);
                        }
                        catch (Exception e)
                        {
                            // Errors are collected rather than thrown, so the temporary port is
                            // released before anything is rethrown. They are then thrown together
                            // as an AggregateException, even when there is only one.
                            exceptions.Add(e);
                        }
                        finally
                        {
                            try
                            {
                                if (tempPortOpen)
                                {
                                    ClosePort();
                                }
                            }
                            catch (Exception e)
                            {
                                exceptions.Add(new Exception("Failed to close serial port.", e));
                            }
                        }
                        if (exceptions.Count() > 0)
                        {
                            throw new AggregateException(exceptions);
                        }
                    }
                }
                else
                {
                    // On the pool thread, the nested call takes the synchronous path. callback
                    // runs on that thread whether initialization succeeds, fails or returns early
                    // because the event was already set.
                    if (!ThreadPool.QueueUserWorkItem((_) =>
                    {
                        Exception error = null;
                        try
                        {
                            this.Initialize(cxEvent, null);
                        }
                        catch (Exception e)
                        {
                            error = e;
                        }
                        finally
                        {
                            callback(error);
                        }
                    }))
                    {
                        // A false return means the work item was not queued and callback will
                        // never run, so the failure is raised to the caller instead.
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }

            /// <summary>
            /// The shared port is released only on an explicit Dispose, not from a finalizer. The
            /// disposed flag prevents a second call from releasing it again.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // Check to see if Dispose has already been called.
                if (!this.disposed)
                {
                    // If disposing equals true, dispose all managed
                    // and unmanaged resources.
                    if (disposing)
                    {
                        ClosePort();
                    }
                    disposed = true;
                }
            }

            /// <summary>
            /// Sends one command with the non-OEM framing and returns the reply text. When IsOk
            /// rejects the status, it throws with GetErrorMessage's text. A single error is
            /// rethrown as it is; several errors, such as a failed command plus a failed release,
            /// are wrapped in an AggregateException.
            /// </summary>
            protected override string SendCommand(string cmd, out int status)
            {
                string response = string.Empty;
                status = SER_NO_RESPONSE;
                var exceptions = new List<Exception>();

                bool tempPortOpen = false;
                lock (this)
                {
                    if (!IsConnected)
                    {
                        OpenPort(null);
                        tempPortOpen = true;
                    }

                    try
                    {
                        // The lock on this keeps the open-send-release sequence from overlapping
                        // another call on this motor. The port lock serializes the exchange with
                        // any other code that locks the same SerialPort instance.
                        lock (port)
                        {
                            status = SendCommand(port, cmd, false, out response);
                        }
                        // status is already set in the out parameter, but the caller sees it only
                        // when no exception is thrown.
                        if (!IsOk(status))
                        {
                            throw new Exception(GetErrorMessage(status));
                        }
                    }
                    catch (Exception e)
                    {
                        exceptions.Add(e);
                    }
                    finally
                    {
                        try
                        {
                            if (tempPortOpen)
                            {
                                ClosePort();
                            }
                        }
                        catch (Exception e)
                        {
                            exceptions.Add(e);
                        }
                    }
                }
                // This check runs outside the lock, after the port has already been released.
                if (exceptions.Any())
                {
                    throw exceptions.Count() == 1 ? exceptions.First() : new AggregateException(exceptions);
                }
                return response;
            }

            /// <summary>
            /// Follows the same open, lock and release pattern as SendCommand but checks no status,
            /// because the serial overload retries by itself and returns quietly.
            /// </summary>
            protected override void SendTerminateCommand()
            {
                var exceptions = new List<Exception>();

                bool tempPortOpen = false;
                lock (this)
                {
                    if (!IsConnected)
                    {
                        OpenPort(null);
                        tempPortOpen = true;
                    }

                    try
                    {
                        lock (port)
                        {
                            SendTerminateCommand(port);
                        }
                    }
                    catch (Exception e)
                    {
                        exceptions.Add(e);
                    }
                    finally
                    {
                        try
                        {
                            if (tempPortOpen)
                            {
                                ClosePort();
                            }
                        }
                        catch (Exception e)
                        {
                            exceptions.Add(e);
                        }
                    }
                }
                if (exceptions.Any())
                {
                    throw exceptions.Count() == 1 ? exceptions.First() : new AggregateException(exceptions);
                }
            }
        }
    }
}
