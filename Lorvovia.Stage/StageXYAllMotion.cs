/*
 * Drives motor axes over a serial port with ASCII commands made of "/", an axis id, a command and
 * CR LF, and reads replies whose status character follows a "/0" marker. Each public command locks
 * the port, writes, and parses one reply through ReadCommandResult or ReadCommandReply, which both
 * rely on ReadLine and retry a few times. Callers keep only the low four bits of the status
 * character. Device errors, timeouts and port exceptions are caught inside each public method and
 * become false, 0 or -1. IsConnected only reflects whether the port object is open.
 */
using System;
using System.Linq;
using System.IO.Ports;

namespace Lorvovia.Stage
{
    public class StageComAllMotion : StageCom
    {
        /// <summary>
        /// The default constructor leaves this unopened SerialPort in place; the other constructor
        /// and the Port setter replace it, and every command locks on whichever object is held here
        /// at that moment.
        /// </summary>
        SerialPort m_serialPort = new SerialPort();

        public StageComAllMotion() { }
        public StageComAllMotion(SerialPort port) : this()
        {
            m_serialPort = port;
        }

        public SerialPort Port
        {
            get { return m_serialPort; }
            set { m_serialPort = value; }
        }

        // Distinguish between axes.
        public bool ConnectionValid(string axisId)
        {
            if (m_serialPort == null) return false; // unavailable

            lock (m_serialPort)
            {
                if (IsConnected())
                {
                    // Check connection via command
                    try
                    {
                        string query = string.Concat("/", axisId, "Q\r\n");
                        int attempt = 4;
                        while (0 < attempt--)
                        {
                            m_serialPort.Write(query);
                            // ReadCommandResult returns the status character's code; masking with
                            // 15 keeps its low four bits, so 'G' (0x47) gives 7.
                            int retCode = 15 & ReadCommandResult();
                            switch (retCode)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 5:
                                case 7:
                                case 9:
                                case 11:
                                case 15:
                                    return true;    // true is evaluated before control flows to attempt--
                            }
                        }
                        // last attempt failed!
                        throw new TimeoutException();   // command failed.
                    }
                    catch { }
                }
                return false;
            }
        }

        // Send Terminate command
        // /1T\r\n
        public bool SendTerminateCommand(MOTORINFO info)
        {
            lock (m_serialPort)
            {
                if (IsConnected())
                {
                    try
                    {
                        string cmd = string.Format("/{0}T\r\n", info.AxisId);
                        int attempt = 5;
                        while (0 < attempt--)
                        {
                            m_serialPort.Write(cmd);
                            int retCode = 15 & ReadCommandResult();
                            switch (retCode)
                            {
                                case 0:
                                    return true;
                                case 7:
                                case 9:
                                case 11:
                                    // attempt is decremented before the body runs, so it is 0 only
                                    // during the fifth and last write.
                                    if (0 == attempt)
                                        throw new Exception(TranslateErrorCode(retCode));   // last attempt
                                    break;
                                case 8:
                                    break;
                                case 10:
                                    break;
                            }

                        }
                        // last attempt failed!
                        throw new TimeoutException();   // command failed.
                    }
                    catch { }
                }
                return false;
            }
        }

        // Send command
        public bool SendCommand(MOTORINFO info, string cmd)
        {
            lock (m_serialPort)
            {
                if (IsConnected())
                {
                    try
                    {
                        string axisId = info.AxisId;
                        string completeCmd = string.Concat("/", axisId, cmd, "R\r\n");

                        int attempt = 3;
                        while (0 < attempt--)
                        {
                            m_serialPort.Write(completeCmd);
                            int retCode = 15 & ReadCommandResult();
                            switch (retCode)
                            {
                                case 0:
                                    return true;
                                case 7:
                                case 9:
                                case 11:
                                    if (0 == attempt)
                                        throw new Exception(TranslateErrorCode(retCode));   // last attempt
                                    break;
                                case 15:
                                    // SendTerminateCommand takes the same lock again, which
                                    // Monitor allows; its result is ignored and the loop resends
                                    // the full command.
                                    SendTerminateCommand(info);
                                    break;
                                case 8:
                                    break;
                                case 10:
                                    break;
                            }
                        }
                        // last attempt failed!
                        throw new TimeoutException();   // command failed.
                    }
                    catch { }
                }
                return false;
            }
        }

        // Read the axis position.
        // Errors already handled during underlying read operations
        public int ReadPosition(MOTORINFO info)
        {
            lock (m_serialPort)
            {
                if (IsConnected())
                {
                    try
                    {
                        string axisId = info.AxisId;
                        string query = string.Concat("/", axisId, "?0\r\n");
                        int attempt = 3;
                        while (0 < attempt--)
                        {
                            m_serialPort.Write(query);
                            string reply = ReadCommandReply();
                            if (0 < reply.Length)
                            {
                                int retCode = 15 & reply[0];
                                switch (retCode)
                                {
                                    case 8:
                                        break;
                                    case 10:
                                        break;
                                    case 0:
                                        int value = 0;
                                        bool negative = false;
                                        // Parsing stops at NUL or carriage return, sets the sign
                                        // on a '-' wherever it appears, and skips every other
                                        // non-digit; after the status character, "-250\r\n" yields
                                        // -250 and "12 34\r" yields 1234.
                                        for (int i = 1; i < reply.Length; ++i)
                                        {
                                            if ((0 == reply[i]) || ((byte)'\r' == reply[i]))
                                                break;
                                            if ('-' == reply[i])
                                            {
                                                negative = true;
                                                continue;
                                            }
                                            if (reply[i] < '0' || reply[i] > '9')
                                                continue;
                                            value = 10 * value + (reply[i] - '0');
                                        }
                                        if (negative)
                                            value = -value;
                                        if (value > int.MaxValue)
                                        {
                                            value = -unchecked((int)(value - 0x100000000));
                                        }
                                        return value;
                                    case 7:
                                    case 9:
                                    case 11:
                                    case 15:
                                        if (0 == attempt)
                                            throw new Exception(TranslateErrorCode(retCode));   // last attempt
                                        break;
                                }
                            }
                        }
                        // last attempt failed!
                        throw new TimeoutException();   // command failed.
                    }
                    catch (Exception e)
                    {
                        m_lastError = e.Message;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Sends the same status query as ConnectionValid once, with no retry, and returns the raw
        /// character code without masking. -1 marks a closed port or a failed write or read, a
        /// value TranslateErrorCode reports as "Not responding".
        /// </summary>
        public int ReadState(MOTORINFO info)
        {
            lock (m_serialPort)
            {
                if (IsConnected())
                {
                    try
                    {
                        string axisId = info.AxisId;
                        string query = string.Concat("/", axisId, "Q\r\n");
                        m_serialPort.Write(query);
                        return ReadCommandResult();
                    }
                    catch { }
                }
                return -1;  // error condition
            }
        }

        // Subroutines

        // ReadLine
        string ReadLine()
        {
            lock (m_serialPort)
            {
                string line = "";
                try
                {
                    // This implementation swallows exceptions thrown by underlying implementation.
                    line = string.Concat(m_serialPort.ReadLine(), '\n');
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                }
                return line;
            }
        }

        // ReadCommandResult
        int ReadCommandResult()
        {
            int attempt = 3;
            while (0 < attempt--)
            {
                string line = ReadLine();
                for (int i = 3; i < line.Length; ++i)
                {
                    if (line[i - 1] == '0' && line[i - 2] == '/')
                    {
                        return line[i];
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
            throw new TimeoutException();
        }
        // ReadCommandReply
        string ReadCommandReply()
        {
            int attempt = 3;
            while (0 < attempt--)
            {
                string line = ReadLine();
                for (int i = 3; i < line.Length; ++i)
                {
                    if (line[i - 1] == '0' && line[i - 2] == '/')
                    {
                        return new string(line.ToCharArray(), i, line.Length - i);
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
            throw new TimeoutException();
        }

        /// <summary>
        /// Negative states such as ReadState's -1 read "Not responding". Other values are masked to
        /// four bits first, so 0x47 and 7 both give "Not Initialized", and values with no case,
        /// such as 8 or 10, give "N/A".
        /// </summary>
        string TranslateErrorCode(int state)
        {
            if (state < 0) return "Not responding";

            string msg = "N/A";
            switch (15 & state)
            {
                case 0:
                    msg = "No Error";
                    break;
                case 1:
                    msg = "Init Error";
                    break;
                case 2:
                    msg = "Bad Command";
                    break;
                case 3:
                    msg = "Bad Operand";
                    break;
                case 5:
                    msg = "Communications Error";
                    break;
                case 7:
                    msg = "Not Initialized";
                    break;
                case 9:
                    msg = "Overload Error";
                    break;
                case 11:
                    msg = "Move Not Allowed";
                    break;
                case 15:
                    msg = "Command Overflow";
                    break;
            }
            return msg;
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Returns true without touching the port; whether commands run depends only on
        /// IsConnected.
        /// </summary>
        public override bool Connect()
        {
            return true;
        }

        public override bool Disconnect()
        {
            return true;
        }

        public override bool IsConnected()
        {
            return (m_serialPort != null && m_serialPort.IsOpen);
        }
    }
}
