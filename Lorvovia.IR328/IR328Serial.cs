/*
 * Drives a serial-connected controller through a line-based text protocol. Each device operation
 * builds a short command, sends it framed as "/" + text + CRLF, and reads one CRLF-terminated
 * reply. The reply is accepted only if it contains "PASS", and its payload is taken from
 * space-separated tokens at index 2 onward. Float arguments and results travel as the hexadecimal
 * image of their 32-bit IEEE bits. Connect must succeed before commands work; traffic is
 * serialised by locking the SerialPort object itself, and command failures are rethrown wrapped
 * with a message naming the operation.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using Lorvovia.Exceptions;

namespace Lorvovia.IR328
{
    public class IR328Serial : IDisposable
    {
        /// <summary>
        /// Current open port or null; the port object also serves as the lock token, so replacing
        /// it changes which lock callers contend on.
        /// </summary>
        private SerialPort port;

        public IR328Serial()
        {
            this.Config = new SerialPortConfig();
        }

        /// <summary>
        /// Stores a clone, so later edits to the caller's config object do not affect this
        /// instance.
        /// </summary>
        public IR328Serial(SerialPortConfig config) : this()
        {
            this.Config = config.Clone() as SerialPortConfig;
        }

        public SerialPortConfig Config { get; private set; }

        public bool IsConnected
        {
            get
            {
                // Copied to a local so a concurrent Disconnect nulling the field cannot cause a
                // null dereference between the two checks.
                var port = this.port;
                return port != null && port.IsOpen;
            }
        }

        /// <summary>
        /// With a null argument the stored Config is reused (a reconnect); otherwise the argument
        /// is cloned and becomes the stored Config before the port is opened.
        /// </summary>
        public void Connect(SerialPortConfig config = null)
        {
            var oldConfig = Config;
            bool configChanged;
            if (config == null)
            {
                // User reconnect, check if we have old config to use
                if (oldConfig == null)
                    throw new Exception("No serial port connection information was provided.");
                configChanged = false;
            }
            else
            {
                // Config for the device was passed in and copied.
                Config = config.Clone() as SerialPortConfig;
                if (oldConfig == null)
                    configChanged = true;
                else if (oldConfig.Equals(config))
                    configChanged = false;
                else
                    configChanged = true;
            }

            if (port != null)
            {
                // Disposing under the old port's lock makes the close wait for any command
                // currently holding that lock.
                lock (GetLockToken())
                {
                    port.Dispose();
                }
            }

            SerialPort newPort = null;
            try
            {
                newPort = new SerialPort();
                Config.ConfigureSerialPort(newPort);
                newPort.Open();
                // Timeouts are in milliseconds; a reply read may wait up to this long, twice, in
                // GetCommandStringReply.
                newPort.ReadTimeout = 2000;
                newPort.WriteTimeout = 2000;

                if (newPort == null || !newPort.IsOpen)
                    throw new HardwareException(
                        $"Failed to open serial port: '{(Config == null ? "<null>" : Config.ToString())}'");

                // Drops bytes already buffered so the first reply read belongs to the first
                // command sent.
                newPort.DiscardInBuffer();
                // Assigned before Initialize because SendCommand locks on and uses this field.
                port = newPort;

                Initialize();
            }
            catch (Exception firstEx)
            {
                // Cleanup failure is combined with the original error rather than hiding it, and
                // the field is cleared so IsConnected reports false.
                try
                {
                    if (newPort != null)
                        newPort.Dispose();
                }
                catch (Exception secondEx)
                {
                    firstEx = new AggregateException(firstEx, secondEx);
                }
                finally
                {
                    port = null;
                }

                throw new HardwareException($"Failed to connect to serial port", firstEx);
            }
        }

        public void Disconnect()
        {
            var port = this.port;
            // Nulling the field first makes new commands fail fast while the lock waits for an
            // in-flight command to finish.
            this.port = null;
            if (port != null)
            {
                lock (port)
                {
                    port.Dispose();
                }
            }
        }

        public bool TestConnection()
        {
            try
            {
                var version = GetVersion().Trim();
                // True only when the trimmed version text has at least one character; any
                // exception from the exchange yields false instead of propagating.
                return version.Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Nop()
        {
            try
            {
                SendCommand(Command.nop);
            }
            catch (Exception ex)
            {
                throw new Exception($"Controller responding incorrectly to 'nop' command.", ex);
            }
        }

        public string GetVersion()
        {
            try
            {
                var reply = SendCommand(Command.ver);
                if (reply.Length < 3)
                    throw new Exception("Invalid response.");

                // Tokens 0 and 1 are skipped; remaining tokens are rejoined with single spaces, so
                // a three-token reply yields just the third token.
                return string.Join(" ", reply.Skip(2));
            }
            catch (Exception ex)
            {
                throw new Exception("Controller error reading firmware version.", ex);
            }
        }

        public string GetSerialNumber()
        {
            try
            {
                var reply = SendCommand(Command.ser);
                if (reply.Length < 3)
                    throw new Exception("Invalid response.");

                return string.Join(" ", reply.Skip(2));
            }
            catch (Exception ex)
            {
                throw new Exception("Controller error reading serial number.", ex);
            }
        }

        /// <summary>
        /// Called by Connect after the port is assigned; a failure here makes Connect dispose the
        /// new port and throw.
        /// </summary>
        public void Initialize()
        {
            try
            {
                try
                {
                    SendCommand(Command.nop);
                }
                catch
                {
                    // A failure of the first nop is tolerated once; only a second consecutive
                    // failure aborts before "ini" is sent.
                    SendCommand(Command.nop);
                }
                SendCommand(Command.ini);
            }
            catch (Exception ex)
            {
                throw new Exception("Controller did not respond correctly to 'ini' command.", ex);
            }
        }

        public void ReadHumidityAndTemperature(out double hum, out double temp)
        {
            try
            {
                var reply = SendCommand(Command.rht);
                // Needs at least four tokens: humidity at index 2 and temperature at index 3, each
                // a hex float image.
                if (reply.Length <= 3)
                    throw new Exception("Invalid response.");
                hum = Base16ToSingle(reply[2]);
                temp = Base16ToSingle(reply[3]);
            }
            catch (Exception ex)
            {
                throw new Exception("Controller error reading humidity and temperature.", ex);
            }
        }

        public float ReadO2Percent()
        {
            try
            {
                var reply = SendCommand(Command.o2p);
                // At least three tokens are required so index 2 exists.
                if (reply.Length <= 2)
                    throw new Exception("Invalid response.");
                return Base16ToSingle(reply[2]);
            }
            catch (Exception ex)
            {
                throw new Exception("Controller error reading O2%.", ex);
            }
        }

        public void SetDAC(DAC dac, double voltage)
        {
            try
            {
                // DAC is sent as its decimal enum value (DAC1 is 0) and the voltage as uppercase
                // hex bits, e.g. 1.0 gives "3F800000".
                var reply = SendCommand("{0} {1} {2:X}", CommandString(Command.dac),
                    Convert.ToInt16(dac).ToString(), fToHex(Convert.ToSingle(voltage)));
            }
            catch (Exception e)
            {
                throw new Exception("Controller error setting DAC value.", e);
            }
        }

        public float GetDAC(DAC dac)
        {
            try
            {
                // The reply voltage at index 2 is decoded from its hex bit image back to a float.
                var reply = SendCommand("{0} {1}", CommandString(Command.vgt),
                    Convert.ToInt16(dac).ToString());
                if (reply.Length <= 2)
                    throw new Exception("Invalid response.");
                return Base16ToSingle(reply[2]);
            }
            catch (Exception e)
            {
                throw new Exception("Controller error reading DAC voltage.", e);
            }
        }

        public void RampDAC(DAC dac, double startVolts, double endVolts, double durationSec)
        {
            try
            {
                // Start, end and duration are each narrowed to float and sent as hex bit images in
                // that order after the DAC index.
                var reply = SendCommand(
                    "{0} {1} {2:X} {3:X} {4:X}", CommandString(Command.rmp),
                    Convert.ToInt16(dac).ToString(),
                    fToHex(Convert.ToSingle(startVolts)),
                    fToHex(Convert.ToSingle(endVolts)),
                    fToHex(Convert.ToSingle(durationSec)));
            }
            catch (Exception e)
            {
                throw new Exception("Controller error starting DAC ramp.", e);
            }
        }

        public STATUS GetDACState(DAC dac)
        {
            try
            {
                var reply = SendCommand("{0} {1}", CommandString(Command.sgt),
                    Convert.ToInt16(dac).ToString());
                if (reply.Length <= 2)
                    throw new Exception("Invalid response.");

                // The state token is parsed as a decimal integer, narrowed to byte and cast, so
                // "2" maps to WAVEFORM.
                return (STATUS)(byte)int.Parse(reply[2]);
            }
            catch (Exception e)
            {
                throw new Exception("Controller error reading DAC voltage.", e);
            }
        }

        public void StartDACWaveform(DAC dac, double limitV1, double limitV2, double freqHz)
        {
            try
            {
                // The literal 1 after the command name selects start; the two limits and frequency
                // follow as hex float images.
                var reply = SendCommand(
                    "{0} 1 {1} {2:X} {3:X} {4:X}", CommandString(Command.wav),
                    Convert.ToInt16(dac).ToString(),
                    fToHex(Convert.ToSingle(limitV1)),
                    fToHex(Convert.ToSingle(limitV2)),
                    fToHex(Convert.ToSingle(freqHz)));
            }
            catch (Exception e)
            {
                throw new Exception("Controller error starting DAC waveform.", e);
            }
        }

        public void StopDACWaveform(DAC dac)
        {
            try
            {
                // The literal 0 selects stop, with zero placeholders filling the three numeric
                // fields.
                var reply = SendCommand(
                    "{0} 0 {1} 0 0 0", CommandString(Command.wav),
                    Convert.ToInt16(dac).ToString());
            }
            catch (Exception e)
            {
                throw new Exception("Controller error halting DAC waveform.", e);
            }
        }

        /// <summary>
        /// Throws when no port exists, so every locked command fails before touching a null port.
        /// </summary>
        private object GetLockToken()
        {
            var port = this.port;
            if (port == null)
                throw new Exception("Serial port object has not been created.");

            return port;
        }

        /// <summary>
        /// The wire command text is the enum member name exactly as declared, e.g. Command.rht
        /// sends "rht".
        /// </summary>
        private string CommandString(Command cmd)
        {
            return cmd.ToString();
        }

        private string[] SendCommand(Command cmd)
        {
            try
            {
                return SendCommand("{0}", CommandString(cmd));
            }
            catch (Exception ex)
            {
                throw new Exception($"'SendCommand' failed for cmd: '{cmd}'", ex);
            }
        }

        /// <summary>
        /// Formats with the invariant culture, then performs the write and the read under one lock
        /// so replies cannot interleave between callers.
        /// </summary>
        private string[] SendCommand(string format, params object[] args)
        {
            try
            {
                var cmd = string.Format(CultureInfo.InvariantCulture, format, args);
                string reply;
                lock (GetLockToken())
                {
                    // Both helpers lock the same object again; Monitor locks are reentrant on the
                    // same thread, so this nesting does not deadlock.
                    SendCommandString(cmd);
                    reply = GetCommandStringReply();
                }

                if (string.IsNullOrWhiteSpace(reply))
                    throw new Exception("Invalid response from IR328 controller.");
                // Acceptance only checks that "PASS" appears anywhere in the line; the trimmed
                // reply is then split on single spaces, so repeated spaces produce empty tokens.
                if (reply.Contains("PASS"))
                    return reply.Trim().Split(' ');

                throw new Exception($"Controller response: '{(reply ?? "<null?")}'");
            }
            catch (Exception ex)
            {
                throw new Exception($"'SendCommand' failed.", ex);
            }
        }

        /// <summary>
        /// Rejects text containing the frame characters so one call always produces exactly one
        /// frame.
        /// </summary>
        private void SendCommandString(string cmd)
        {
            // Check for invalid format
            if (cmd.Contains("/") || cmd.Contains("\r") || cmd.Contains("\n"))
                throw new Exception($"IR328 command format error: '{cmd}'");
            cmd = "/" + cmd + "\r\n";
            // Send the command
            if (IsConnected)
                lock (GetLockToken())
                {
                    port.Write(cmd);
                }
        }

        private string GetCommandStringReply()
        {
            // Must match the controller's CRLF terminator, or ReadLine would not stop at the end
            // of a reply.
            port.NewLine = "\r\n";
            if (IsConnected)
                lock (GetLockToken())
                {
                    try
                    {
                        return port.ReadLine();
                    }
                    catch (TimeoutException)
                    {
                        // One timeout is retried once; a second failure of any kind is wrapped
                        // with the port name.
                        try
                        {
                            return port.ReadLine();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Failed reading from port {port.PortName}", ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Failed reading from port {port.PortName}", ex);
                    }
                }
            else throw new Exception("IR328 is not connected");
        }

        /// <summary>
        /// Parses the token as a 32-bit unsigned hex number and reinterprets those bits as a float,
        /// e.g. "3F800000" becomes 1.0; non-hex text or values over 32 bits throw.
        /// </summary>
        private static float Base16ToSingle(string value)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(
                Convert.ToUInt32(value, 16)), 0);
        }

        /// <summary>
        /// Bit-for-bit reinterpretation, the inverse of Base16ToSingle; both use the same machine
        /// byte order, so the round trip is exact.
        /// </summary>
        private static uint fToHex(float value)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
        }

        /// <summary>
        /// Narrows to float first, so precision beyond single precision is lost before encoding.
        /// </summary>
        private static uint fToHex(double value)
        {
            return fToHex(Convert.ToSingle(value));
        }

        /// <summary>
        /// Same shutdown sequence as Disconnect; calling it repeatedly is harmless because the
        /// field is already null.
        /// </summary>
        public void Dispose()
        {
            var port = this.port;
            this.port = null;
            if (port != null)
            {
                lock (port)
                {
                    port.Dispose();
                }
            }
        }

        /// <summary>
        /// Member names are sent verbatim as commands, so renaming a member changes the protocol.
        /// </summary>
        internal enum Command
        {
            nop,
            ver,
            ser,
            ini,
            rht,
            dac,
            vgt,
            rmp,
            sgt,
            wav,
            o2p
        }

        public enum DAC
        {
            DAC1,
            DAC2,
            DAC3,
            DAC4,
            /// <summary>
            /// Equals 4, the count of real DAC entries, since DAC1 to DAC4 take values 0 to 3.
            /// </summary>
            NUM_DACS
        }

        public enum STATUS : byte
        {
            STATIC,
            RAMPING,
            WAVEFORM,
            /// <summary>
            /// Aliases share the numeric values 0, 1 and 2 of the states above, so either name
            /// parses to the same state.
            /// </summary>
            STATUS_DONE = STATIC, STATUS_RAMP = RAMPING, STATUS_WAVE = WAVEFORM
        }
    }
}
