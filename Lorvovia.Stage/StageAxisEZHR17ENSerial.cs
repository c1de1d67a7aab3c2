/*
 * Drives one EZHR17EN axis over a serial port. Each command is framed as "/<axis id><command>\r\n"
 * and written while holding a lock on the shared SerialPort. GetResponse then reads and parses the
 * reply into a status character and a payload. SendCommand retries up to three times and sends the
 * terminate command when the controller reports an overflow. SetAxisInfo must run before any
 * command, because it supplies the axis id and configuration that SendCommand reads. The nested
 * Configuration adds serial port settings to the base configuration, and those settings take part
 * in copying, equality, hashing and the connection token.
 */
using System;
using System.Configuration;
using System.IO.Ports;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Logger;

namespace Lorvovia.Stage
{
    /// <summary>
    /// StageAxisEZHR17ENSerial
    /// </summary>
    [Serializable]
    public class StageAxisEZHR17ENSerial : StageAxisEZHR17ENBase
    {
        #region members

        /// <summary>
        /// Assigned in the constructor and kept as StageComSerial so that its Port is reachable.
        /// The config and info fields stay null until SetAxisInfo succeeds.
        /// </summary>
        protected StageComSerial com;
        protected StageAxisEZHR17ENSerial.Configuration config;
        protected MOTORINFO_EZHR17ENSerial info;

        /// <summary>
        /// The internal non-user friendly name used to distinguish this device by hardware and controlling software.
        /// </summary>
        public const string ModuleID = "EZHR17EN_Serial";

        // contants
        private const int SER_NO_RESPONSE = 0x0F0F;

        // bytes
        private const char STX = (char)0x02;
        /// <summary>
        /// A reply can also arrive as STX, '0', a status character and then ETX. ETX, like CR and
        /// LF, is dropped from the payload.
        /// </summary>
        private const char ETX = (char)0x03;

        #endregion members

        #region construction

        /// <summary>
        /// Construct an EZHR17ENSERIAL axis.
        /// </summary>
        /// <param name="com">The interface for serial communications with the stage hardware</param>
        public StageAxisEZHR17ENSerial(StageComSerial com)
            : base(com)
        {
            // The same object is also handed to the base class. The StageCom property returns this
            // field.
            this.com = com;
        }

        #endregion construction

        #region util methods

        /// <summary>
        /// Only the plain format is produced. The sequence and repeat arguments do not affect the
        /// output, and OEM mode throws before anything is written.
        /// </summary>
        private void format_command(bool useOEMProtocol, string strId, string inCmd, out string outCmd, int sequence = 1, bool repeat = false)
        {
            if (useOEMProtocol)
            {
                throw new Exception("OEM command format is currently unsupported.");
            }

            format_command_dt(strId, inCmd, out outCmd);
        }

        private void format_command_dt(string strId, string inCmd, out string outCmd)
        {
            // For example, id "1" and command "P100R" give "/1P100R\r\n".
            outCmd = string.Format("/{0}{1}\r\n", strId, inCmd);
        }

        private bool IsOk(int status)
        {
            return (0 == (status & ErrorCode));
        }

        private string GetErrorMessage(int status)
        {
            // This is tested before masking, because masking could turn the no-response value into
            // an ordinary error code.
            if (StageAxisEZHR17ENSerial.SER_NO_RESPONSE == status)
                return "No response.";

            switch (StageAxisEZHR17ENSerial.ErrorCode & status)
            {
                case (int)ERROR_CODE.ERR_NONE: return "No Error.";
                case (int)ERROR_CODE.ERR_INIT: return "Init error.";
                case (int)ERROR_CODE.ERR_COMMAND: return "Bad command.";
                case (int)ERROR_CODE.ERR_OPERAND: return "Bad operand.";
                case (int)ERROR_CODE.ERR_COMM: return "Internal communications error.";
                case (int)ERROR_CODE.ERR_INIT_REQ: return "Controller not initialized.";
                case (int)ERROR_CODE.ERR_OVERLOAD: return "Overload error.";
                case (int)ERROR_CODE.ERR_MOVE_NOT_ALLOWED: return "Move not allowed.";
                case (int)ERROR_CODE.ERR_OVERFLOW: return "Command overflow.";
                default: return "Unknown error.";
            }
        }

        private int GetResponse(SerialPort serPort, out string response)
        {
            // Monitor locks are re-entrant, so this succeeds even when called from SendCommand,
            // which already holds the lock on the same port.
            lock (serPort)
            {
                response = string.Empty;
                // Each ReadLine waits at most 700 ms.
                serPort.ReadTimeout = (int)TimeSpan.FromSeconds(0.7).TotalMilliseconds;
                // The loop body runs twice: the check at the bottom fails with tries at 1 and then
                // breaks with tries at 0. A reply therefore has up to about 1.4 s to arrive in
                // full.
                int tries = 1;

                do
                {
                    string line = string.Empty;
                    try
                    {
                        // ReadLine strips the newline, so "\n" is appended again. This restores
                        // the "\r\n" terminator that the scan below looks for.
                        line = serPort.ReadLine();
                        line += "\n";
                        Logger.Logger.Instance.LogDebug(string.Format("reply: {0}", Lorvovia.Logger.Logger.encodeCrLf(line)));
                    }
                    catch (Exception e)
                    {
                        // A timeout only leaves this pass with no new text, and the accumulated
                        // text is parsed again. Any other read error propagates to the caller.
                        if(!(e is TimeoutException))
                            throw e;
                    }

                    // Text accumulates across passes, so a reply split over two reads can still be
                    // parsed.
                    response = response + line;

                    // Scanning starts at index 2 so that the two preceding characters can be
                    // tested for the "/0" or STX "0" header.
                    for (int i = 2; i < response.Length; ++i)
                    {
                        if ((response[i - 1] == '0') &&
                            (response[i - 2] == '/'))
                        {
                            // A "/0" header only counts once a "\r\n" follows it somewhere later
                            // in the buffer. Otherwise the outer scan continues.
                            for (; i < response.Length; ++i)
                            {
                                if ((response[i] == '\n') &&
                                   (response[i - 1] == '\r'))
                                {
                                    // found entire response
                                    string trimmedResponse = string.Empty;

                                    // After a complete frame is confirmed, the buffer is rescanned
                                    // from the start to find the first header again.
                                    for (i = 2; i < response.Length; ++i)
                                    {
                                        if ((response[i - 1] == '0') &&
                                            (response[i - 2] == '/'))
                                        {
                                            // The character right after the header is the status.
                                            // For a hypothetical "/0X42\r\n", the status is the
                                            // character code of 'X' and the response becomes "42".
                                            char data = response[i++];

                                            while (i < response.Length)
                                            {
                                                char ch = response[i++];
                                                switch (ch)
                                                {
                                                    case ETX: /* skip character */ break;
                                                    case '\n': /* skip character */ break;
                                                    case '\r': /* skip character */ break;
                                                    default:
                                                        trimmedResponse += ch;
                                                        break;
                                                }
                                            }

                                            response = trimmedResponse;

                                            // The status character's code is cast through
                                            // ERROR_CODE and returned as an int, which callers
                                            // then mask with ErrorCode.
                                            return (int)(ERROR_CODE)data;
                                        }
                                    }
                                }
                            }
                        }
                        else if ((response[i - 1] == '0') &&
                            (response[i - 2] == STX))
                        {
                            for (; i < response.Length; ++i)
                            {
                                // This form of reply is complete at the first ETX after the
                                // header.
                                if (response[i] == ETX)
                                {
                                    // found entire response
                                    string trimmedResponse = string.Empty;

                                    for (i = 2; i < response.Length; ++i)
                                    {
                                        if ((response[i - 1] == '0') &&
                                            (response[i - 2] == STX))
                                        {
                                            // As in the "/0" form, the status is the character
                                            // immediately after STX and '0'.
                                            char data = response[i++];
                                            
                                            while (i < response.Length)
                                            {
                                                char ch = response[i++];
                                                switch (ch)
                                                {
                                                    case ETX: /* skip character */ break;
                                                    case '\n': /* skip character */ break;
                                                    case '\r': /* skip character */ break;
                                                    default:
                                                        trimmedResponse += ch;
                                                        break;
                                                }

                                                if (ch == ETX || ch == '\n' || ch == '\r')
                                                    break;
                                            }

                                            return (int)(ERROR_CODE)data;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (0 >= tries--)
                    {
                        // no additional tries available
                        break;
                    }
                } while (true);

                // If neither pass found a complete frame, the caller receives this sentinel
                // status.
                return SER_NO_RESPONSE;
            }
        }

        #endregion util methods

        #region StageAxisEZHR17ENBase methods

        /// <summary>
        /// Send the given command to the stage via 'StageCom'
        /// </summary>
        /// <param name="inCmd">The command to send.</param>
        protected override void SendCommand(string inCmd)
        {
            int status;
            // The status is discarded, so callers of this overload do not see controller errors.
            SendCommand(inCmd, out status);
        }

        /// <summary>
        /// Send the given command to the stage via 'StageCom'
        /// </summary>
        /// <param name="inCmd">The command to send.</param>
        /// <param name="status">The status value returned from the controller, as received if communications is successful.</param>
        protected override string SendCommand(string inCmd, out int status)
        {
            SerialPort serPort = this.com.Port;
            bool useOEMMode = this.config.useOEMMode;

            // Holding the port lock for the whole write and read keeps other users of the same
            // SerialPort from interleaving their traffic with this exchange.
            lock (serPort)
            {
                string response = string.Empty;

                string id = this.info.AxisId;

                // When no axis id is set, nothing is written and the caller gets an empty response
                // with the no-response status.
                if (string.IsNullOrWhiteSpace(id))
                {
                    status = StageAxisEZHR17ENSerial.SER_NO_RESPONSE;
                    return response;
                }

                // "while (0 < tries--)" runs the body three times.
                int tries = 3;
                string command;
                int sequence = 1;
                // This status is returned unchanged if no attempt is made, but at least one
                // attempt always runs.
                status = SER_NO_RESPONSE;

                // format the actual command to be sent
                format_command(useOEMMode, id, inCmd, out command, sequence++, false);

                while (0 < tries--)
                {
                    // logging to files
                    Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(command));

                    serPort.Write(command);

                    status = GetResponse(serPort, out response);

                    // if no response, don't bother with the rest
                    if (StageAxisEZHR17ENSerial.SER_NO_RESPONSE != status)
                    {
                        // Only ERR_NONE returns immediately. Any other error code, or no response
                        // at all, leads to another attempt.
                        switch (StageAxisEZHR17ENSerial.ErrorCode & status)
                        {
                            case (int)ERROR_CODE.ERR_NONE: return response;

                            case (int)ERROR_CODE.ERR_OVERFLOW:
                                // re-send terminate command only if there is an overflow, not on every try
                                SendTerminateCommand();
                                break;
                        }
                    }

                    if (useOEMMode)
                    {
                        // need to re-create the command to increment the sequence
                        format_command(useOEMMode, id, inCmd, out command, sequence++, true);
                    }
                }

                // All three attempts failed. The last response and status are handed back, and no
                // exception is raised.
                return response;
            }
        }

        /// <summary>
        /// Send the terminate command to the stage.
        /// </summary>
        protected override void SendTerminateCommand()
        {
            // A disabled axis sends nothing.
            if (this.IsDisabled) return;

            SerialPort serPort = this.com.Port;
            string id = this.info.AxisId;

            lock (serPort)
            {
                int tries = 10;
                string command;
                // The command is built with format_command_dt directly, so terminating does not
                // throw when the configuration has OEM mode on.
                format_command_dt(id, "T", out command);

                // Up to ten attempts are made. Every error code and every missing reply leads to
                // another try, and after the tenth failure the method returns silently.
                while (0 < tries--)
                {
                    // logging to files
                    Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(command));

                    serPort.Write(command);
                    string response;
                    int status = GetResponse(serPort, out response);

                    // if no response, don't bother with the rest
                    if (StageAxisEZHR17ENSerial.SER_NO_RESPONSE != status)
                    {
                        switch (StageAxisEZHR17ENSerial.ErrorCode & status)
                        {
                            case (int)ERROR_CODE.ERR_INIT: /* Controller Stopped Calibration */  break;
                            case (int)ERROR_CODE.ERR_COMMAND: /* Controller Stopped on Command */ break;
                            case (int)ERROR_CODE.ERR_OPERAND: /* Controller Stopped on Operand */ break;
                            case (int)ERROR_CODE.ERR_COMM: /* Controller Stopped on Comm */ break;
                            case (int)ERROR_CODE.ERR_INIT_REQ: /* Controller Stopped Init Required */ break;
                            case (int)ERROR_CODE.ERR_OVERLOAD: /* Controller Stopped due to Overload */ break;
                            case (int)ERROR_CODE.ERR_MOVE_NOT_ALLOWED: /* Controller Stopped (Move Not Allowed) */ break;
                            case (int)ERROR_CODE.ERR_OVERFLOW: /* Controller Stopped Overflow */ break;

                            case (int)ERROR_CODE.ERR_NONE: // instructions executed successfully
                                return;
                        }
                    }
                }
            }
        }

        #endregion StageAxisEZHR17ENBase methods

        #region StageAxisEZHR17ENBase properties

        internal override StageCom StageCom
        { get { return this.com; } }

        #endregion StageAxisEZHR17ENBase properties

        #region StageAxisEZHR17ENBase members

        public override bool SetAxisInfo(MOTORINFO info)
        {
            // A null argument, or one that is not MOTORINFO_EZHR17ENSerial, leaves this.info null
            // and throws.
            this.info = info as MOTORINFO_EZHR17ENSerial;
            if (null == this.info)
                throw new ArgumentNullException("Missing axis information.");
            // The configuration comes from the axis info, so both fields are set together before
            // the base class sees the info.
            this.config = this.info.Config;
            return base.SetAxisInfo(this.info);
        }

        #endregion StageAxisEZHR17ENBase members

        #region Configuration

        /// <summary>
        /// Configuration information for this module.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZHR17EN_Serial")]
        public class Configuration : StageAxisEZHR17ENBase.BaseConfiguration, IEquatable<StageAxisEZHR17ENSerial.Configuration>, ICloneable
        {
            #region Construction

            public Configuration()
            {
                // Default port settings are COM1 at 9600 baud, RTS handshake, 8 data bits, no
                // parity and one stop bit.
                this.port = new SerialPortConfig() { Port = "COM1", Baud = 9600, Handshake = Handshake.RequestToSend, DataBits = 8, Parity = Parity.None, StopBits = StopBits.One };
            }

            public Configuration(StageAxisEZHR17ENSerial.Configuration obj)
                : base(obj)
            {
                // A fresh SerialPortConfig is created before Copy, because Copy calls port.Copy
                // and needs a non-null target. This also keeps the clone from sharing obj's port
                // instance.
                this.port = new SerialPortConfig();
                // base(obj) has already copied the base members. This call copies them again and
                // then copies the port settings.
                this.Copy(obj);
            }

            #endregion Construction

            #region Configuration Members

            /// <summary>
            /// Serial port information.
            /// </summary>
            [XmlElement("serial")]
            public SerialPortConfig port { get; set; }

            #endregion Configuration Members

            #region ICloneable members

            /// <summary>
            /// Clone the current instance.
            /// </summary>
            /// <returns>A new instance with the same property values as this instance.</returns>
            public override object Clone() { return new StageAxisEZHR17ENSerial.Configuration(this); }

            #endregion ICloneable members

            #region IEquatable<Configuration> members

            /// <summary>
            /// Copy the members of the specified object into this instance.
            /// </summary>
            /// <param name="obj">The object to copy.</param>
            public void Copy(StageAxisEZHR17ENSerial.Configuration obj)
            {
                base.Copy(obj);
                this.port.Copy(obj.port);
            }

            /// <summary>
            /// Contructs a string used to connect to a device.
            /// </summary>
            public override string GetConnectionToken()
            {
                // The port's string form is appended to the base token, so two axes that differ
                // only in port give different tokens.
                return base.GetConnectionToken() + this.port.ToString();
            }

            public override bool Equals(object obj)
            {
                // A non-matching type turns into null through "as", and the typed overload returns
                // false for null.
                return this.Equals(obj as StageAxisEZHR17ENSerial.Configuration);
            }

            public new bool Equals(StageAxisEZHR17ENSerial.Configuration obj)
            {
                if(null == obj) return false;
                if(Object.ReferenceEquals(this, obj)) return true;

                // Two configurations are equal only when both the base settings and the port
                // settings match.
                return base.Equals(obj as StageAxisEZHR17ENBase.BaseConfiguration) && this.port.Equals(obj.port);
            }

            public override int GetHashCode()
            {                
                // The base hash and the port hash are mixed with multiply and xor steps. Both
                // parts that Equals compares therefore feed into the hash.
                return (unchecked(-2128831035 * 16777619) ^ base.GetHashCode()) * 16777619 ^ this.port.GetHashCode();
            }

            #endregion IEquatable<Configuration> members
        }

        #endregion Configuration
   }
}
