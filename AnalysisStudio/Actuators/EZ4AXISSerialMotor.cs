/*
 * Drives a motor controller axis over a serial port that is shared with other hardware through the
 * hardware container. Each public operation takes a lock on this instance; if no port is open it
 * opens one, locks the port, and releases it again when done, so a port that is already open stays
 * open. Commands are written as text, and the reply is read line by line and parsed for a status
 * character and a payload. Initialization runs either synchronously or on the thread pool with a
 * callback. Nested configuration classes hold the serial settings, polar and linear-adjust
 * scaling, and build the motor.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    public class EZ4AXISSerialMotor : EZ4AXISMotorBase
    {
        /// <summary>
        /// Shared port obtained from the hardware container; null whenever this instance does not
        /// hold it, since ClosePort always resets it.
        /// </summary>
        private SerialPort port;

        public EZ4AXISSerialMotor(BaseConfiguration config)
        {
            this.config = config;
        }

        /// <summary>
        /// Typed view of the inherited config; it is null when the stored configuration is not a
        /// Configuration, and OpenPort would then fail reading its port settings.
        /// </summary>
        public Configuration Config
        {
            get
            {
                return config as Configuration;
            }
        }

        private bool IsConnected
        {
            get
            {
                return port != null && port.IsOpen;
            }
        }

        /// <summary>
        /// Asks the container for the port named in the configuration, with this instance as owner
        /// and the cancel handle passed on. It sets an 800 ms read timeout under the port lock, and
        /// throws if the port did not end up open, leaving the field assigned.
        /// </summary>
        private void OpenPort(WaitHandle cxEvent)
        {
            var hardware = HardwareContainer.GetInstance();
            port = hardware.OpenSharedPort(Config.port, this, cxEvent);
            lock (port)
            {
                port.ReadTimeout = 800;
                if (!IsConnected)
                {
                    throw new System.Exception("Failed to open serial connection.");
                }
            }
        }

        /// <summary>
        /// The finally block clears the field even when the container's release throws, so later
        /// IsConnected checks report false and the next caller reopens the port.
        /// </summary>
        private void ClosePort()
        {
            try
            {
                if (port != null)
                {
                    lock (port)
                    {
                        HardwareContainer.GetInstance().ReleaseSharedPort(this);
                        return;
                    }
                }
            }
            finally
            {
                port = null;
            }
        }


        /// <summary>
        /// Writes one formatted command and reads replies, trying up to 3 times while the port
        /// stays open. It returns the status as soon as its low four bits are 0. When they are 15
        /// it sends a terminate for the axis and tries again. Any other value, or no reply, simply
        /// uses up a try. After all tries it returns the last status, which may be SER_NO_RESPONSE.
        /// A blank index character returns SER_NO_RESPONSE without writing anything.
        /// </summary>
        private int SendCommand(SerialPort serPort, string inCmd, bool useOEMProtocol, out string response)
        {
            response = string.Empty;
            var index = config.indexChar.ToString();
            if (string.IsNullOrWhiteSpace(index))
            {
                return SER_NO_RESPONSE;
            }

            int retry = 3;
            string cmd;
            int commandIndex = 1;
            int responseFlag = SER_NO_RESPONSE;
            // The command string is built once before the loop, so each retry sends exactly the
            // same text.
            format_command(useOEMProtocol, index, inCmd, out cmd, commandIndex++);
            while (retry-- > 0 && serPort.IsOpen)
            {
                //send
                serPort.Write(cmd);
                responseFlag = GetResponse(serPort, out response);
                if (responseFlag != SER_NO_RESPONSE)
                {
                    // Example: a status character '@' has code 64, and 64 & 15 is 0, so the reply
                    // counts as success; a status with code 79 gives 79 & 15 = 15 and triggers a
                    // terminate.
                    switch (responseFlag & 15)
                    {
                        case 15:
                            SendTerminateCommand(serPort);
                            break;
                        case 0:
                            return responseFlag;
                        default:
                            break;
                    }
                }
            }

            // alter crc
            if (useOEMProtocol)
            {
                format_command(useOEMProtocol, index, inCmd, out cmd, commandIndex++, true);
            }
            return responseFlag;
        }
        
        /// <summary>
        /// Reads up to two lines, since ReadAttempts starts at 1 and the loop stops once it has
        /// counted down past zero. The text is accumulated and scanned for a framed reply. It
        /// returns the code of the status character as an int, with the payload written to
        /// response, or SER_NO_RESPONSE if no complete frame arrived.
        /// </summary>
        private int GetResponse(SerialPort serPort, out string response)
        {
            response = string.Empty;
            // A 700 ms timeout replaces the 800 ms set in OpenPort for every reply read.
            serPort.ReadTimeout = (int)TimeSpan.FromSeconds(0.7).TotalMilliseconds;
            int ReadAttempts = 1;

            bool reading = true;
            string ret;
            while (reading)
            {
                ret = string.Empty;
                try
                {
                    // ReadLine drops the newline, so it is appended again; frame detection below
                    // relies on finding "\r\n".
                    ret = serPort.ReadLine();
                    ret += "\n";
                }
                catch (Exception e)
                {
                    // A timeout only means nothing arrived within 700 ms; the empty text is added
                    // and the scan and attempt count go on. Any other read error ends the call.
                    if (!(e is TimeoutException))
                    {
                        throw e;
                    }
                }

                response += ret;

                // Two frame shapes are recognized: "/0" then a status character, closed by "\r\n";
                // or STX followed by '0' and a status, closed by ETX. The scan restarts at index 2
                // once the closing mark is found, so the first header in the buffer wins.
                for (int index = 2; index < response.Length; ++index )
                {
                    if (response[index - 1] == '0' && response[index - 2] == '/')
                    {
                        for (; index < response.Length; ++index)
                        {
                            if (response[index] == '\n' && response[index - 1] == '\r')
                            {
                                char status;
                                string retVal = string.Empty;
                                index = 2;
                                for (; index < response.Length; ++index)
                                {
                                    if (response[index - 1] == '0' && response[index - 2] == '/')
                                    {
                                        // Slash frame: the character after "/0" is the status, and
                                        // every later character except ETX, CR and LF goes into
                                        // the payload. Example: "/0@42\r\n" returns 64 with
                                        // response "42".
                                        status = response[index++];
                                        while (index < response.Length)
                                        {
                                            char curChr = response[index++];
                                            switch (curChr)
                                            {
                                                case '\u0003':
                                                    break;
                                                case '\n':
                                                    break;
                                                case '\r':
                                                    break;
                                                default:
                                                    retVal += curChr;
                                                    break;
                                            }
                                        }
                                        response = retVal;
                                        return status;
                                    }
                                }
                            }
                        }
                    }
                    else if (response[index - 1] == '0' && response[index - 2] == '\u0002')
                    {
                        for (; index < response.Length; ++index)
                        {
                            if (response[index] == '\u0003')
                            {
                                char status;
                                string retVal = string.Empty;
                                index = 2;
                                for (; index < response.Length; ++index)
                                {
                                    if (response[index - 1] == '0' && response[index - 2] == '\u0002')
                                    {
                                        // STX frame: payload collection stops at the first ETX, CR
                                        // or LF, by jumping index to the end. Example: STX "0@7"
                                        // ETX returns 64 with response "7".
                                        status = response[index++];
                                        while (index < response.Length)
                                        {
                                            char curChr = response[index++];
                                            switch (curChr)
                                            {
                                                case '\u0003':
                                                    index = response.Length;
                                                    continue;
                                                case '\n':
                                                    index = response.Length;
                                                    continue;
                                                case '\r':
                                                    index = response.Length;
                                                    continue;
                                                default:
                                                    retVal += curChr;
                                                    break;
                                            }
                                        }
                                        response = retVal;
                                        return status;
                                    }
                                }
                            }
                        }
                    }
                }
                // Post-decrement: the first pass sees 1 and keeps reading, and the second sees 0
                // and stops, so at most two ReadLine calls are made.
                if (0 >= ReadAttempts--)
                {
                    reading = false;
                }
            }
            return SER_NO_RESPONSE;
        }

        /// <summary>
        /// Sends "T" plus the axis number, for example "T2" for axis 2, up to 10 times, stopping at
        /// the first reply whose status has low four bits 0. It does nothing for a disabled
        /// configuration or a zero index or axis, and throws for an axis outside 1 to 4. If every
        /// try fails it returns quietly without raising an error.
        /// </summary>
        private void SendTerminateCommand(SerialPort serPort)
        {
            if (!config.enabled || config.index == 0 || config.axis == 0)
            {
                return;
            }

            int retry = 10;
            string cmd;
            string response;
            var axis = config.axis;
            if (1 > axis || 4 < axis)
            {
                throw new ArgumentOutOfRangeException("axis", axis,
                    "AllMotion axis value must be between 1 and 4.");
            }

            char indexChar = config.indexChar;
            format_command_dt(indexChar.ToString(), string.Format("T{0}", axis == 0 ? string.Empty : axis.ToString()), out cmd);
            while (retry-- > 0)
            {
                serPort.Write(cmd);
                var responseFlag = GetResponse(serPort, out response);
                if (responseFlag != SER_NO_RESPONSE)
                {
                    switch (responseFlag & 15)
                    {
                        case 0:
                            return;
                        default:
                            break;
                    }
                }
            }
        }


        #region Initialization

        /// <summary>
        /// With no callback, it runs under the instance lock: it opens the port if needed, skips
        /// the base initialization if the cancel handle is already signalled, and closes the port
        /// only if this call opened it. Errors from initializing and closing are collected and
        /// thrown together as an AggregateException. With a callback, the same work is queued to
        /// the thread pool and the callback receives the exception, or null.
        /// </summary>
        public override void Initialize(WaitHandle cxEvent, Action<Exception> callback)
        {
            // A never-signalled event stands in for a null handle, so the WaitOne check and the
            // base call always have a handle.
            cxEvent = cxEvent ?? new ManualResetEvent(false);
            if (callback == null)
            {
                lock (this)
                {
                    bool openedPort = false;
                    var innerExceptions = new List<Exception>();
                    if (!IsConnected)
                    {
                        OpenPort(cxEvent);
                        openedPort = true;
                    }
                    try
                    {
                        if (cxEvent.WaitOne(0))
                        {
                            return;
                        }
                        base.Initialize(cxEvent, null);
                    }
                    catch (Exception ex)
                    {
                        innerExceptions.Add(ex);
                    }
                    finally
                    {
                        try
                        {
                            if (openedPort)
                            {
                                ClosePort();
                            }
                        }
                        catch (Exception exClose)
                        {
                            innerExceptions.Add(new Exception("Failed to close serial port.", exClose));
                        }
                    }
                    if (innerExceptions.Count() > 0)
                    {
                        throw new AggregateException(innerExceptions);
                    }
                }
            }
            else
            {
                // The queued work calls this method again with a null callback, so it takes the
                // synchronous branch; the callback runs in finally and so is invoked exactly once
                // per queued run.
                if (!ThreadPool.QueueUserWorkItem((_) =>
                {
                    Exception reason = null;
                    try { Initialize(cxEvent, null); }
                    catch (Exception ex)
                    {
                        reason = ex;
                    }
                    finally
                    {
                        callback(reason);
                    }
                }))
                {
                    throw new System.Exception("Insufficient system resources.");
                }
            }
        }
        #endregion


        #region Dispose
        /// <summary>
        /// Releases the shared port only on an explicit dispose; the flag makes repeated calls do
        /// nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    ClosePort();
                }
                disposed = true;
            }
        }
        #endregion


        #region BaseMotionActuator

        /// <summary>
        /// Sends one command in plain protocol mode and returns the reply payload. It locks this
        /// instance and then the port, the same order used by the terminate path. A status that
        /// IsOk rejects becomes an exception with the matching error message. A lone error is
        /// rethrown as is, while a send error plus a close error are thrown as an
        /// AggregateException.
        /// </summary>
        protected override string SendCommand(string cmd, out int status)
        {
            var response = string.Empty;
            status = SER_NO_RESPONSE;
            var innerExceptions = new List<Exception>();
            var openedPort = false;
            lock (this)
            {
                if (!IsConnected)
                {
                    OpenPort(null);
                    openedPort = true;
                }
                try
                {
                    lock (port)
                    {
                        status = SendCommand(port, cmd, false, out response);
                    }
                    if (!IsOk(status))
                    {
                        throw new Exception(GetErrorMessage(status));
                    }
                }
                catch (Exception ex)
                {
                    innerExceptions.Add(ex);
                }
                finally
                {
                    try
                    {
                        if (openedPort)
                        {
                            ClosePort();
                        }
                    }
                    catch (Exception exClose)
                    {
                        innerExceptions.Add(exClose);
                    }
                }
            }
            if (innerExceptions.Any())
            {
                throw innerExceptions.Count() == 1
                    ? innerExceptions.First()
                    : new AggregateException(innerExceptions);
            }
            return response;
        }
        #endregion


        #region IContinuousMove

        /// <summary>
        /// Runs the axis terminate with the same temporary open, lock order and error aggregation
        /// as the command path above. A terminate that never gets a success reply does not raise an
        /// error, since the inner method returns silently.
        /// </summary>
        protected override void SendTerminateCommand()
        {
            var innerExceptions = new List<Exception>();
            var openedPort = false;
            lock (this)
            {
                if (!IsConnected)
                {
                    OpenPort(null);
                    openedPort = true;
                }
                try
                {
                    lock (port)
                    {
                        SendTerminateCommand(port);
                    }
                }
                catch (Exception ex)
                {
                    innerExceptions.Add(ex);
                }
                finally
                {
                    try
                    {
                        if (openedPort)
                        {
                            ClosePort();
                        }
                    }
                    catch (Exception exClose)
                    {
                        innerExceptions.Add(exClose);
                    }
                }
            }
            if (innerExceptions.Any())
            {
                throw innerExceptions.Count() == 1
                    ? innerExceptions.First()
                    : new AggregateException(innerExceptions);
            }
        }
        #endregion


        #region Configuration

        /// <summary>
        /// Serializable settings for this motor; the XML type name lets serialized configuration
        /// files pick this class.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZ4AXISSerialMotor")]
        public class Configuration : BaseConfiguration, IEquatable<Configuration>, ICloneable
        {
            [XmlElement("serial")]
            public SerialPortConfig port { get; set; }

            /// <summary>
            /// Defaults to COM10 at 115200 baud, RTS handshake, 8 data bits, no parity and one stop
            /// bit.
            /// </summary>
            public Configuration()
            {
                port = new SerialPortConfig
                {
                    Port = "COM10",
                    Baud = 115200,
                    Handshake = Handshake.RequestToSend,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                };
            }

            /// <summary>
            /// A fresh SerialPortConfig is filled by Copy, so the clone does not share its port
            /// settings object with the source.
            /// </summary>
            public Configuration(Configuration obj)
                :
                base(obj)
            {
                port = new SerialPortConfig();
                Copy(obj);
            }

            /// <summary>
            /// Equal only when both the base settings and the serial settings match; the serial
            /// comparison is delegated to SerialPortConfig.Equals.
            /// </summary>
            public bool Equals(Configuration obj)
            {
                return base.Equals(obj) && port.Equals(obj.port);
            }

            public override object Clone()
            {
                return new Configuration(this);
            }

            public void Copy(Configuration obj)
            {
                base.Copy(obj);
                port.Copy(obj.port);
            }

            /// <summary>
            /// The hardware container argument is not used; the motor keeps this configuration
            /// object itself, not a copy.
            /// </summary>
            public override IActuator Create(HardwareContainer hardware)
            {
                return new EZ4AXISSerialMotor(this);
            }
        }

        /// <summary>
        /// Adds a degrees-per-step factor and exposes the inherited step and unit values through
        /// IPolarConfig.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZ4AXISSerialPolarMotor")]
        public class PolarConfiguration : Configuration, IEquatable<PolarConfiguration>, ICloneable, IPolarConfig
        {
            // XML
            [XmlElement("degPerStep")]
            public double degPerStep { get; set; }

            public PolarConfiguration()
            {
            }

            public PolarConfiguration(PolarConfiguration obj)
                : base(obj)
            {
                Copy(obj);
            }

            #region Overrides

            public bool Equals(PolarConfiguration obj)
            {
                return base.Equals(obj)
                    && Object.Equals(degPerStep, obj.degPerStep);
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

            #endregion


            #region IPolarConfig

            double IPolarConfig.MicrostepsPerStep
            {
                get
                {
                    return microstepsPerStep;
                }
            }

            double IPolarConfig.UnitsPerStep
            {
                get
                {
                    return unitsPerStep;
                }
            }

            string IPolarConfig.Units
            {
                get
                {
                    return actuatorUnits;
                }
            }

            /// <summary>
            /// Degrees per actuator unit, derived as degPerStep divided by unitsPerStep; for
            /// example 1.8 degrees per step with 0.5 units per step gives 3.6. It throws rather
            /// than divide by zero.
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
            #endregion
        }

        /// <summary>
        /// Adds micron scaling, a nominal position and an optional resolution string for linear
        /// adjustment.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZ4AXISSerialLinearAdjustMotor")]
        public class LinearAdjustConfiguration : Configuration, IEquatable<LinearAdjustConfiguration>, ICloneable, ILinearAdjustmentActuatorConfig
        {
            // XML
            [XmlElement("UmPerUnit")]
            public double UmPerUnit { get; set; }

            [XmlElement("NominalPosition")]
            public double NominalPosition { get; set; }

            [XmlElement("OptimizeRes")]
            public string OptimizeResStr { get; set; }

            public LinearAdjustConfiguration()
            {
                UmPerUnit = 1.0;
                NominalPosition = 0.0;
            }

            /// <summary>
            /// It starts from the parameterless base constructor, so the default serial settings
            /// are created first and then overwritten by Copy.
            /// </summary>
            public LinearAdjustConfiguration(LinearAdjustConfiguration obj)
            {
                Copy(obj);
            }

            #region Overrides

            /// <summary>
            /// A blank string gives 50 microns. Otherwise the text is parsed as a DataValue with a
            /// lower bound of 0 and no upper bound, and converted to the micro prefix.
            /// </summary>
            [XmlIgnore]
            public double OptimizeResolutionUm
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(OptimizeResStr))
                    {
                        return 50.0; // default value - 50 microns
                    }
                    var optimizeRes = new DataValue("12.5 um", 0.0, double.PositiveInfinity) { String = OptimizeResStr };
                    return optimizeRes.ConvertValue(Prefix.Micro);
                }
            }
            [XmlIgnore]
            public string Units
            {
                get
                {
                    return actuatorUnits;
                }
            }

            /// <summary>
            /// The resolution is compared as its raw string, so two texts that parse to the same
            /// value but are written differently count as unequal.
            /// </summary>
            public bool Equals(LinearAdjustConfiguration obj)
            {
                return base.Equals(obj)
                    && Object.Equals(UmPerUnit, obj.UmPerUnit)
                    && Object.Equals(NominalPosition, obj.NominalPosition)
                    && string.Equals(OptimizeResStr, obj.OptimizeResStr);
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
            #endregion
        }
        #endregion
    }
}
