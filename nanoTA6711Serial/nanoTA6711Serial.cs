/*
 * Drives a nanoTA device over a serial port with a line-based text protocol, or answers from an
 * in-process emulator when m_emuEnabled is set. Nearly every command method takes the object lock,
 * discards pending input and sends one command line through WriteLine. It then calls ReadLine
 * repeatedly, appending reply lines to m_lastMessage until one contains "OK" or a read comes back
 * empty, which happens on a timeout, on a used-up emulator reply or on a closed port. WriteLine
 * also passes each command to CmdParser, and ReadLine hands that reply out line by line in
 * emulation mode. Bulk data travels as raw bytes through WriteBuffer and ReadBuffer between text
 * lines, and failures surface as return values with details in m_lastError.
 */
using System;
using System.Linq;
using System.IO.Ports;

namespace nanoTA6711Serial
{
    public class nanoTA6711SerialPort
    {
        /// <summary>
        /// Created with SerialPort defaults. The Set* methods below change its settings before
        /// Connect opens it, and because the field is public, outside code can also reach the same
        /// port object directly.
        /// </summary>
        public SerialPort m_serialPort = new SerialPort();
        /// <summary>
        /// Holds the message of the most recent exception or failure text. It is overwritten but
        /// never reset to empty, so after a later successful call it can still show an older
        /// message.
        /// </summary>
        String m_lastError = "";
        /// <summary>
        /// Reply text collected from the device. Most command methods reset it to empty before
        /// reading and then append each line after a CR LF, so it usually starts with "\r\n".
        /// TestConnection and GetChannelData only append to it without resetting.
        /// </summary>
        String m_lastMessage = "";
        /// <summary>
        /// Reply text that CmdParser.ProcessCommand produced for the last command written. In
        /// emulation mode ReadLine consumes it from the front, one line per call, until it is
        /// empty.
        /// </summary>
        String m_emuCmdResult = "";
        /// <summary>
        /// Shared receive buffer handed back by ReadBuffer. It is reallocated to exactly the
        /// requested length whenever a read asks for a size different from bytesize.
        /// </summary>
        byte[] m_byteBuffer = new byte[1024*1000];
        /// <summary>
        /// Shared result array handed back by GetChannelData on the device path. The same array
        /// comes back on the next call, so earlier results are overwritten.
        /// </summary>
        UInt16[] m_shortBuffer = new UInt16[4000];
        /// <summary>
        /// Request size that ReadBuffer last sized m_byteBuffer for. A request of any other size
        /// allocates a new array.
        /// </summary>
        int bytesize = 1024 * 500;
        /// <summary>
        /// Length tracker for m_shortBuffer. It starts at 0 and is written both by ReadBuffer, with
        /// a byte count, and by GetChannelData, with a sample count.
        /// </summary>
        int shortsize ;
        /// <summary>
        /// Progress of LoadNewFirmware as a percentage from 0 to 100. It is reset at the start of
        /// an update and raised after each 512-byte chunk is written.
        /// </summary>
        public double FirmwareUpdatePercentComplete;
        /// <summary>
        /// Milliseconds that LoadNewFirmware is sleeping after the device's WAIT reply. It is 0
        /// before and after that sleep.
        /// </summary>
        public int FirmwareUpdateWaitTime;
        /// <summary>
        /// Fixed en-US culture used to format numbers into commands and to parse numbers from
        /// replies, so decimals use '.' whatever the machine's culture is. For example, 0.5f goes
        /// out as "0.5" even where the current culture would write "0,5".
        /// </summary>
        System.Globalization.CultureInfo m_cultureUSEnglish = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        /// <summary>
        /// When true, ReadLine returns CmdParser's reply text instead of reading the port, and
        /// GetChannelData and GetRampState take their results from CmdParser's fields. ReadLine and
        /// GetRampState still require the port to be open.
        /// </summary>
        public bool m_emuEnabled = false;

        /// <summary>
        /// Nothing to set up here: the port object already exists from the field initializer and
        /// stays closed until Connect.
        /// </summary>
        public nanoTA6711SerialPort()
        {
        }

        /// <summary>
        /// Disposing the SerialPort also closes it if it is open. The field keeps referring to the
        /// disposed object afterwards.
        /// </summary>
        public void Dispose()
        {
            if (m_serialPort != null)
            {
                m_serialPort.Dispose();
            }
        }
        /// <summary>
        /// Bit mask of digital outputs, where bit n corresponds to the ControlBits value n.
        /// SetControlBit changes it only in memory, and UpdateControlBits sends the whole mask to
        /// the device.
        /// </summary>
        int m_controlBits;  //these bits are turned on and off to control digital hardware

        public Boolean SetComPort(String portName)
        {
            // Only this setter catches exceptions. SerialPort refuses a PortName change while the
            // port is open and rejects invalid names; either error lands in m_lastError with a
            // false return.
            try
            {
                if (m_serialPort != null)
                {
                    m_serialPort.PortName = portName;
                }
            }
            catch (Exception e)
            {
                m_lastError = e.Message;
                return false;
            }
            return true;
        }

        public String GetComPort()
        {
            if (m_serialPort != null)
            {
                // Returns the name currently configured on the port object, whether or not the
                // port is open. The null return is reached only if m_serialPort has been set to
                // null.
                return m_serialPort.PortName;
            }
            return null;
        }

        /// <summary>
        /// Returns true unless the property setter throws. An out-of-range value makes SerialPort
        /// throw, and that exception reaches the caller because nothing here catches it;
        /// SetDataBits, SetParity, SetStopBits and SetHandshake behave the same way.
        /// </summary>
        public Boolean SetBaudRate(int baudRate)
        {
            if (m_serialPort != null)
            {
                m_serialPort.BaudRate = baudRate;
            }
            return true;
        }
        
        /// <summary>
        /// Each getter reads the live SerialPort property. The fallback values -1, Parity.None,
        /// StopBits.None and Handshake.None appear only when m_serialPort is null.
        /// </summary>
        public int GetBaudRate()
        {
            if (m_serialPort != null)
            {
                return m_serialPort.BaudRate;
            }
            return -1;
        }
        public Boolean SetDataBits(int dataBits)
        {
            if (m_serialPort != null)
            {
                m_serialPort.DataBits = dataBits;
            }
            return true;
        }
        public int GetDataBits()
        {
            if (m_serialPort != null)
            {
                return m_serialPort.DataBits;
            }
            return -1;
        }
        public Boolean SetParity(Parity parity)
        {
            if (m_serialPort != null)
            {
                m_serialPort.Parity = parity;
            }
            return true;
        }

        public Parity GetParity()
        {
            if (m_serialPort != null)
            {
                return m_serialPort.Parity;
            }
            return Parity.None;
        }

        public Boolean SetStopBits(StopBits stopBits)
        {
            if (m_serialPort != null)
            {
                m_serialPort.StopBits = stopBits;
            }
            return true;
        }

        public StopBits GetStopBits()
        {
            if (m_serialPort != null)
            {
                return m_serialPort.StopBits;
            }
            return StopBits.None;
        }

        

        public Boolean SetHandshake(Handshake handshake)
        {
            if (m_serialPort != null)
            {
                m_serialPort.Handshake = handshake;
            }
            return true;
        }
        
        
        public Handshake GetHandshake()
        {
            if (m_serialPort != null)
            {
                return m_serialPort.Handshake;
            }
            return Handshake.None;
        }
        /// <summary>
        /// Connect Serial Port
        /// </summary>
        public Boolean Connect()
        {
            // lock(this) serializes whole command-and-reply exchanges so that two threads cannot
            // interleave their lines on the port. The lock is reentrant, so the IsConnected and
            // TestConnection calls made while holding it do not deadlock.
            lock (this)
            {
                try
                {
                    // Open throws if the port is missing or already in use. The catch below turns
                    // that into a false return with the exception message in m_lastError.
                    m_serialPort.Open();
                    // From here on, every ReadLine and ReadBuffer waits at most 2000 ms. A timeout
                    // makes ReadLine return an empty string, which ends every reply loop in this
                    // class.
                    m_serialPort.ReadTimeout = 2000;
                    // Gives the device 300 ms after the port opens before the first command is
                    // sent.
                    System.Threading.Thread.Sleep(300);
                    if (!TestConnection())
                    {
                        m_lastError = "Unable to verify connection to nanoTA device";
                        // Closing the port here keeps IsConnected false after a failed check, so
                        // later commands do not run against a port that never answered.
                        m_serialPort.Close();
                        return false;
                    }
                    
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Disconnect Serial Port
        /// </summary>
        public Boolean Disconnect()
        {
             lock (this)
             {
                 try
                 {
                     // A Close error is stored in m_lastError and reported as false. On success,
                     // IsConnected turns false, which disables every command method.
                     m_serialPort.Close();
                 }
                 catch (Exception e)
                 {
                     m_lastError = e.Message;
                     return false;
                 }
                 return true;
             }
        }

        /// <summary>
        /// Return if connection is good or not
        /// </summary>
        public Boolean IsConnected()
        {
            lock (this)
            {
                // Reflects only whether the local port handle is open, not whether the device
                // answers. This is the check that gates the command methods, in emulation mode as
                // well.
                return m_serialPort.IsOpen;
            }
        }

        /// <summary>
        /// Verify that the nanoTA device answers a command
        /// </summary>
        /// <returns>true if the device replied with OK</returns>
        public Boolean TestConnection()
        {
            // Sends readADC0 and succeeds on any reply line containing OK. It takes no lock of its
            // own and is called by Connect while Connect holds the lock. It does not clear
            // m_lastMessage, so its lines are appended to whatever is already there.
            if (IsConnected())
            {
                // Dropping unread input first means that an answer left over from an earlier
                // command cannot be mistaken for the reply to this one. Every command method below
                // does the same before writing.
                m_serialPort.DiscardInBuffer();
                WriteLine("readADC0\r\n");
                String line = ReadLine();
                // A successful real read is always at least "\n" long, so this loop ends only on
                // an OK line or on an empty result from a timeout, an error or a closed port.
                while (line.Length > 0)
                {
                    m_lastMessage += "\r\n" + line;
                    if (line.Contains("OK"))
                    {
                        return true;
                    }
                    line = ReadLine();
                }
            }   
            return false;              
        }
        public String ReadLine()
        {
            // The empty string is the shared "no more data" signal. It is returned when the port
            // is closed, when a read times out or fails (with the message in m_lastError), or when
            // the emulator reply is used up.
            String line = "";
            if (IsConnected())
            {
                try
                {
                    if (m_emuEnabled)
                    {
                        int idx = m_emuCmdResult.IndexOf("\n");
                        // One line is split off only when the newline is not among the last two
                        // characters; otherwise the whole remainder is returned at once. For
                        // "A\nOK\n", the first call returns "A\n" (newline at 1, and 1 < 5 - 2),
                        // the second returns "OK\n" (newline at 2, not < 1), and the third returns
                        // "".
                        if (idx >= 0 && idx < m_emuCmdResult.Length - 2)
                        {
                            line = m_emuCmdResult.Substring(0, idx + 1);
                            m_emuCmdResult = m_emuCmdResult.Substring(idx + 1);
                        }
                        else
                        {
                            line = m_emuCmdResult;
                            m_emuCmdResult = "";
                        }
                    } else
                    {
                        // SerialPort.ReadLine strips its NewLine string. Appending "\n" restores a
                        // terminator and keeps a successful read non-empty, even for a blank line
                        // from the device, so an empty result reliably means failure.
                        line = m_serialPort.ReadLine() + "\n";
                    }
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                }
            }
            return line;
        }

        public Boolean WriteLine(String line)
        {
            // Returns true only when the port is open and both the emulator step and the serial
            // write finished without throwing.
            Boolean connected = IsConnected();
            if (connected)
            {
                try
                {
                    // Every command, with or without emulation, first goes through CmdParser, so
                    // m_emuCmdResult always holds the emulator's answer to the latest command. If
                    // ProcessCommand throws, the serial write is skipped and false is returned.
                    m_emuCmdResult = CmdParser.ProcessCommand(line);

                    // SerialPort.WriteLine adds its own NewLine string after the text, which
                    // callers already end with \r\n. In emulation mode the text is still written
                    // to the open port.
                    m_serialPort.WriteLine(line);
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                    connected = false;
                }
            }
            return connected;
        }
        public Boolean WriteBuffer(byte[] buf, int size)
        {
            // Writes raw bytes with no line ending and without calling CmdParser. Returns false if
            // the port is closed or the write throws.
            Boolean connected = IsConnected();
            if (connected)
            {
                try
                {
                    m_serialPort.Write(buf, 0, size);
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                    connected = false;
                }
            }
            return connected;
        }
        /// <summary>
        /// Same as the two-argument form but starting at offset. LoadNewFirmware uses it to send a
        /// file in chunks.
        /// </summary>
        public Boolean WriteBuffer(byte[] buf, int offset, int size)
        {
            Boolean connected = IsConnected();
            if (connected)
            {
                try
                {
                    m_serialPort.Write(buf, offset, size);
                }
                catch (Exception e)
                {
                    m_lastError = e.Message;
                    connected = false;
                }
            }
            return connected;
        }

        /// <summary>
        /// Read size bytes from nanoTA until all are received or timeout has been reached
        /// </summary>
        /// <returns>if successful, the buffer holding the data, if failed, returns null</returns>
        public byte[] ReadBuffer(int size)
        {
            // Returns null for a closed port or a negative size. A size of 0 skips the read loop
            // and returns a zero-length array.
            if (!IsConnected())
            {
                return null;
            }
            if (size < 0)
            {
                return null;
            }
            // The buffer is reused when the same size is requested again, so the returned array is
            // overwritten by the next ReadBuffer call and callers must copy what they keep. A new
            // size allocates an array of exactly that length and also records the size in
            // shortsize.
            if (bytesize != size)
            {
                m_byteBuffer = new byte[size];
                bytesize = size;
                shortsize = size;
            }
            byte[] buf = m_byteBuffer;
            int bytesleft = size;
            try
            {
                int bytesread = 1;
                // SerialPort.Read may return fewer bytes than asked, so each pass reads into the
                // next free position until the count is met. For example, 2000 bytes arriving as
                // 1500 and then 500 are read at offsets 0 and 1500. With the 2000 ms timeout set
                // in Connect, a stalled device raises an exception caught below, and the result is
                // null rather than a partial buffer.
                while (bytesleft > 0 && bytesread > 0)
                {
                    bytesread = m_serialPort.Read(buf, (size - bytesleft), bytesleft);
                    bytesleft -= bytesread;
                }
                // A read that returned zero bytes also ends the loop early, and the short result
                // is reported as null.
                if (bytesleft > 0)
                {
                    buf = null;
                }
            }
            catch( Exception e) {
                m_lastError = e.Message;
                buf = null;
            }
            return buf;
        }
        /// <summary>
        /// Set a control bit
        /// </summary>
        public Boolean SetControlBit(ControlBits bit, Boolean on)
        {
            // Only changes the local mask; nothing reaches the device until UpdateControlBits
            // runs. Example: turning bit 3 on ORs in 1 << 3 = 8, and turning it off ANDs with ~8,
            // which leaves all other bits unchanged. Returns true in both cases.
            lock (this)
            {
                if (on)
                {
                    m_controlBits |= (1 << (int)bit);
                }
                else
                {
                    m_controlBits &= ~(1 << (int)bit);
                }
                return true;
            }
        }
        public Boolean ControlBitSelected(ControlBits bit)
        {
            lock (this)
            {
                // Reports the local mask, which differs from the device state if UpdateControlBits
                // has not run since the change or if it failed.
                return (m_controlBits & (1 << (int)bit)) != 0;
            }
        }
        /// <summary>
        /// Update control Bits on the nanoTAServer which turns devices on/off
        /// </summary>
        public Boolean UpdateControlBits()
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The mask is sent as lowercase hex of at least two digits. Bits 0 and 3 give
                    // 9 and the text "writeGPIO 09"; a mask of 0x1A3 gives "1a3", because x2 sets
                    // only a minimum width.
                    WriteLine("writeGPIO " + string.Format("{0:x2}", m_controlBits) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                }   
                return false;              
            }
        }

        public Boolean SetAdc( ADC adc, String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The ADC enum's integer value and the caller's text are sent as "adc <n>
                    // <val>". val is passed through unchanged, so its number format is up to the
                    // caller.
                    WriteLine("adc " + ((int)adc).ToString(m_cultureUSEnglish) + " " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetDac(DAC dac, String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Same shape as SetAdc, with the DAC enum value as the first argument. SetDac1
                    // and SetDac2 below send no index at all, only the caller's text.
                    WriteLine("dac " + ((int)dac).ToString(m_cultureUSEnglish) + " " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return false;              
            }
        }
        public Boolean SetDac1(String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("dac1 " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetDac2(String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("dac2 " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetDataSignal(String datasignal, int val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The int val is joined with string concatenation, which formats it with the
                    // current culture rather than m_cultureUSEnglish. datasignal is inserted
                    // verbatim.
                    WriteLine("sd " + datasignal + " " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }

        public Boolean SetWaveform(UInt16[] buf)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    // Exactly 1024 bytes, which is the first 512 UInt16 values, are sent; any
                    // further values in buf are ignored. Buffer.BlockCopy throws if buf holds
                    // fewer than 512 values, and that exception leaves this method uncaught.
                    byte[] writebuffer = new byte[1024];
                    System.Buffer.BlockCopy( buf, 0, writebuffer, 0, 1024);
                    m_serialPort.DiscardInBuffer();
                    // The command line is written first, so ProcessCommand has already handled it
                    // when the same bytes are copied into CmdParser.m_rampBuffer. Only then do the
                    // 1024 raw bytes follow on the port, before the text reply is read.
                    WriteLine("waveform \r\n");
                    System.Buffer.BlockCopy(writebuffer, 0, CmdParser.m_rampBuffer, 0, 1024);
                    WriteBuffer(writebuffer, 1024);
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetRampTime(int ms)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The value goes out as an en-US integer with no range check on this side.
                    WriteLine("rampTime " + ms.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetRampResolution(int pointPerSecond)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("rampResolution " + pointPerSecond.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    // Unlike the other setters, a failed reply is also copied, trimmed, into
                    // m_lastError, so GetLastError shows the device's own text instead of an older
                    // message.
                    m_lastError = m_lastMessage.Trim();
                } 
                return false;              
            }
        }
        public Boolean StartRamp(Boolean continuous)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    // The continuous flag travels as 1 for true and 0 for false.
                    int cont = continuous ? 1 : 0;
                    m_serialPort.DiscardInBuffer();
                    WriteLine("rampStart " + cont.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean StopRamp()
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Takes no arguments, so its only result is whether an OK line comes back.
                    WriteLine("rampStop \r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public UInt16[] GetChannelData(int channel, int start, int size)
        {
            UInt16[] values = null;
            lock (this)
            {
                // A size of 0 or less returns null without sending anything.
                if (size > 0)
                {
                    if (m_emuEnabled)
                    {
                        // In emulation the readable range is m_rampTime / 1000 * m_rampResolution,
                        // truncated to an int. For m_rampTime 2000 and m_rampResolution 500 that
                        // is 1000, so start 900 with size 99 is served, while size 100 fails the
                        // strict less-than check and falls through to null.
                        int maxResolution = (int)(CmdParser.m_rampTime / 1000f * CmdParser.m_rampResolution);
                        if (start + size < maxResolution && CmdParser.m_rampBuffer != null)
                        {
                            values = new UInt16[size];
                            // Offsets are doubled because BlockCopy counts bytes and each sample
                            // is two bytes. This path returns a fresh array and does not require
                            // the port to be open.
                            Buffer.BlockCopy(CmdParser.m_dataBuffer, start * 2, values, 0, size * 2);
                            return values;
                        }
                    } else
                    {
                        DateTime startTime = System.DateTime.Now;
                        if (IsConnected())
                        {        
                            // Only the discard is skipped when the port is closed. The command is
                            // still attempted; WriteLine and ReadLine then do nothing, the empty
                            // first line fails the check below, and null is returned.
                            m_serialPort.DiscardInBuffer();
                        }
                        WriteLine("gcd " + channel.ToString(m_cultureUSEnglish) + " " + start.ToString(m_cultureUSEnglish) + " " + size.ToString(m_cultureUSEnglish) + " \r\n");
                        String line = ReadLine();
                        if (line.Length > 0)
                        {
                            // A first reply line mentioning TRIGGERED or STOPPED ends the call
                            // with null before any binary data is read. Any other non-empty first
                            // line is taken as the signal that size * 2 raw bytes follow.
                            if (line.Contains("TRIGGERED") || line.Contains("STOPPED"))
                            {
                                return null;
                            }
                            // Example: size 500 reads 1000 bytes, which become 500 UInt16 samples
                            // in the machine's byte order, with the first byte of each pair as the
                            // low byte on little-endian hardware.
                            byte[] data = ReadBuffer(size * 2);
                            if (data != null)
                            {
                                // The result array is shared across calls and replaced only when
                                // the requested count differs from shortsize, so a caller who
                                // keeps the data must copy it before the next call.
                                if (shortsize != size)
                                {
                                    m_shortBuffer = new UInt16[size];
                                    shortsize = size;
                                }
                                UInt16[] vals = m_shortBuffer;
                                Buffer.BlockCopy(data, 0, vals, 0, size * 2);
                                DateTime endTime = System.DateTime.Now;
                                var time = endTime - startTime;
                                // After the binary block, text lines follow. An OK line returns
                                // the samples, a line containing Error is stored in m_lastError
                                // and gives null, and a timeout also ends in null.
                                line = ReadLine();
                                while (line.Length > 0)
                                {
                                    m_lastMessage += "\r\n" + line;
                                    if (line.Contains("OK"))
                                    {
                                        return vals;
                                    }
                                    else if (line.Contains("Error"))
                                    {
                                        m_lastError = line;
                                        return null;
                                    }
                                    line = ReadLine();
                                }
                            }
                        }
                    }
                }
                    return null;
            }
        }
        public int GetChannelDataSize()
        {
            lock (this)
            {
                int retVal = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The reply is read by position: the first line is kept in m_lastMessage and
                    // the second is parsed as the count. int.Parse accepts the "\n" that ReadLine
                    // appends, since surrounding white space is allowed by default; anything
                    // non-numeric gives 0.
                    WriteLine("gcds \r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        retVal = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        retVal = 0;
                    }
                    // The parsed count is returned whether or not an OK line arrives afterwards.
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return retVal;
                        }
                        line = ReadLine();
                    }
                } 
                return retVal;              
            }
        }
        public RampState GetRampState()
        {
            lock (this)
            {
                RampState retVal = RampState.ERROR;
                if (IsConnected())
                {
                    // In emulation, CmdParser.m_rampState is returned directly without sending
                    // "grs", but only while the port is open; with the port closed the result is
                    // ERROR.
                    if (m_emuEnabled)
                    {
                        return CmdParser.m_rampState;
                    }
                    m_serialPort.DiscardInBuffer();
                    WriteLine("grs \r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        // The cast does not check that the number names a defined RampState
                        // member, so an unexpected integer comes back as an undefined enum value.
                        // Only a parse failure maps to ERROR.
                        retVal = (RampState)int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        retVal = RampState.ERROR;
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return retVal;
                        }
                        line = ReadLine();
                    }
                } 
                return retVal;              
            }
        }
                public Boolean SetTriggerAverages(int avg)
        {
            // Each trigger setter without a trigger argument forwards to its two-argument form
            // with Trigger.TRIGGER1. The trigger's integer value is appended as the last word of
            // the command.
            return SetTriggerAverages(avg, Trigger.TRIGGER1);
        }
        public Boolean SetTriggerAverages(int avg, Trigger trigger)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("triggerAverages " + avg.ToString(m_cultureUSEnglish) + " " + ((int)trigger).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetTriggerInput(String datasignal)
        {
            return SetTriggerInput(datasignal, Trigger.TRIGGER1);
        }
        public Boolean SetTriggerInput(String datasignal, Trigger trigger)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // datasignal is inserted verbatim, so a name containing a space would split
                    // into extra words on the command line.
                    WriteLine("triggerChannel " + datasignal + " " + ((int)trigger).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetTriggerMinimum(UInt16 min)
        {
            return SetTriggerMinimum(min, Trigger.TRIGGER1);
        }
        public Boolean SetTriggerMinimum(UInt16 min, Trigger trigger)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The UInt16 minimum and the trigger number are both sent as en-US integers.
                    WriteLine("triggerMinimum " + min.ToString(m_cultureUSEnglish) + " " + ((int)trigger).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetTriggerPeakDelta(UInt16 delta)
        {
            return SetTriggerPeakDelta(delta, Trigger.TRIGGER1);
        }
        public Boolean SetTriggerPeakDelta(UInt16 delta, Trigger trigger)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Sent under the short command name "tpd", with the peak delta first and the
                    // trigger number second.
                    WriteLine("tpd " + delta.ToString(m_cultureUSEnglish) + " " + ((int)trigger).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean EnableACMode(float amplitude, float frequency)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Both floats go out with the en-US culture; for example, 1.5 and 100.25
                    // produce "eacm 1.5 100.25".
                    WriteLine("eacm " + amplitude.ToString(m_cultureUSEnglish) + " " + frequency.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean DisableACMode()
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Takes no arguments, so its only result is whether an OK line comes back.
                    WriteLine("dacm \r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetFeedbackMode(FeedbackModes mode)
        {
            // Each feedback setter without a loop argument forwards to its longer form with
            // Feedback.FEEDBACK1. The loop's integer value is always the last word of the command.
            return SetFeedbackMode(mode, Feedback.FEEDBACK1);
        }
        public Boolean SetFeedbackMode(FeedbackModes mode, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Both the mode and the loop travel as their enum integer values.
                    WriteLine("feedbackMode " + ((int)mode).ToString(m_cultureUSEnglish) + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetFeedbackFreeze(Boolean on)
        {
            return SetFeedbackFreeze(on, Feedback.FEEDBACK1);
        }
        public Boolean SetFeedbackFreeze(Boolean on, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    // The freeze flag travels as 1 for true and 0 for false, followed by the loop
                    // number.
                    String val = (on ? 1 : 0).ToString(m_cultureUSEnglish);
                    m_serialPort.DiscardInBuffer();
                    WriteLine("feedbackFreeze " + val + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetSetpoint(float val)
        {
            return SetSetpoint(val, Feedback.FEEDBACK1);
        }
        public Boolean SetSetpoint(float val, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The setpoint float is formatted with the en-US culture so that its decimal
                    // point survives on any machine.
                    WriteLine("setpoint " + val.ToString(m_cultureUSEnglish) + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }        public Boolean SetIGain(float val)
        {
            return SetIGain(val, Feedback.FEEDBACK1);
        }
        public Boolean SetIGain(float val, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Same shape as SetSetpoint under the command word "iGain"; SetPGain below
                    // uses "pGain".
                    WriteLine("iGain " + val.ToString(m_cultureUSEnglish) + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetPGain(float val)
        {
            return SetPGain(val, Feedback.FEEDBACK1);
        }
        public Boolean SetPGain(float val, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("pGain " + val.ToString(m_cultureUSEnglish) + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetFeedbackLimit(float min, float max)
        {
            return SetFeedbackLimit(min, max, Feedback.FEEDBACK1);
        }
        public Boolean SetFeedbackLimit(float min, float max, Feedback loop)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The order on the wire is min, then max, then the loop number. The two limits
                    // are not compared on this side.
                    WriteLine("fl " + min.ToString(m_cultureUSEnglish) + " " + max.ToString(m_cultureUSEnglish) + " " + ((int)loop).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetTestBias(int val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The int goes out as an en-US integer under the command word "testval".
                    WriteLine("testval " + val.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetChannel(int channel, String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The channel number goes out as an en-US integer, but val is inserted as the
                    // caller's text.
                    WriteLine("setChannel " + channel.ToString(m_cultureUSEnglish) + " " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    // The loop exits only when line is empty, so this only appends one more CR LF
                    // to m_lastMessage. The same happens in SetChannel1, SetBoardRev,
                    // SetInstrument and FeatureEnabled.
                    m_lastMessage += "\r\n" + line;
                } 
                return false;              
            }
        }
        public Boolean SetChannel1(String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("channel1 " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    m_lastMessage += "\r\n" + line;
                } 
                return false;              
            }
        }
        public Boolean SetChannel2(String val)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Unlike SetChannel1, this method appends nothing more after a failed reply.
                    WriteLine("channel2 " + val + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public Boolean SetDataSignalScale(String datasignal, float scale)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The scale float is sent with the en-US culture after the verbatim signal
                    // name.
                    WriteLine("channelScale " + datasignal + " " + scale.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public float GetDataSignalScale(String datasignal)
        {
            lock (this)
            {
                float retVal = 1;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("getChannelScale " + datasignal + "\r\n");
                    // The value is expected on the third reply line; the first two are only
                    // recorded in m_lastMessage. If that line does not parse, or no reply arrives,
                    // the scale defaults to 1.
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        retVal = Single.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        retVal = 1;
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return retVal;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return retVal;              
            }
        }
        public Boolean SetDataSignalOffset(String datasignal, float offset)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The offset float is sent with the en-US culture after the verbatim signal
                    // name.
                    WriteLine("channelOffset " + datasignal + " " + offset.ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                } 
                return false;              
            }
        }
        public float GetDataSignalOffset(String datasignal)
        {
            lock (this)
            {
                // On a missing or unparsable reply the offset also defaults to 1, not 0, so a
                // caller cannot tell that case from a true offset of 1.
                float retVal = 1;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("getChannelOffset " + datasignal + "\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        retVal = Single.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        retVal = 1;
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return retVal;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return retVal;              
            }
        }
        public int SampleChannel(int channel)
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("readChannel " + channel.ToString(m_cultureUSEnglish) + "\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    // The number is normally on the second line. If that fails to parse, the third
                    // line is tried, and if that also fails the result is 0. Example: lines "x",
                    // "1234", "OK" give 1234; if a text line comes before the number, the first
                    // parse fails and the third line supplies it.
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    // The value is returned whether or not an OK line follows, and a failed read
                    // returns 0, the same as a real zero reading.
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                } 
                return val;              
            }
        }
        public int SampleDataSignal(String datasignal)
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Same parsing as SampleChannel, with the signal name sent verbatim in place
                    // of a channel number.
                    WriteLine("readDataSignal " + datasignal + "\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                } 
                return val;              
            }
        }
        public int SampleADC0()
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // Sends the same readADC0 command that TestConnection uses to probe the link.
                    // SampleADC1 to SampleADC3 below differ only in the digit of the command.
                    WriteLine("readADC0\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                } 
                return val;              
            }
        }
        public int SampleADC1()
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("readADC1\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return val;              
            }
        }
        public int SampleADC2()
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("readADC2\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return val;              
            }
        }
        public int SampleADC3()
        {
            lock (this)
            {
                int val = 0;
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("readADC3\r\n");
                    String line = ReadLine();
                    m_lastMessage = line;
                    line = ReadLine();
                    m_lastMessage += line;
                    try
                    {
                        val = int.Parse(line, m_cultureUSEnglish);
                    }
                    catch
                    {
                        line = ReadLine();
                        m_lastMessage += line;
                        try
                        {
                            val = int.Parse(line, m_cultureUSEnglish);
                        }
                        catch
                        {
                            val = 0;
                        }
                    }
                    line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return val;
                        }
                        line = ReadLine();
                    }
                    
                } 
                return val;              
            }
        }
        public Boolean SetBoardRev(BoardRev rev)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The revision is sent as its enum integer value.
                    WriteLine("boardRev " + ((int)rev).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    m_lastMessage += "\r\n" + line;
                } 
                return false;              
            }
        }        public Boolean SetInstrument(Instrument instrument)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // The instrument is sent as its enum integer value.
                    WriteLine("instrument " + ((int)instrument).ToString(m_cultureUSEnglish) + "\r\n");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return true;
                        }
                        line = ReadLine();
                    }
                    m_lastMessage += "\r\n" + line;
                } 
                return false;              
            }
        }
        public Boolean FeatureEnabled(Feature feature)
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("fe " + ((int)feature).ToString(m_cultureUSEnglish) + "\r\n");
                    // The feature state comes only from the first reply line and is true when that
                    // line contains "enabled". The result is returned only after an OK line;
                    // without one, false is returned whatever the first line said.
                    Boolean retVal = ReadLine().Contains("enabled");
                    m_lastMessage = "";
                    String line = ReadLine();
                    while (line.Length > 0)
                    {
                        m_lastMessage += "\r\n" + line;
                        if (line.Contains("OK"))
                        {
                            return retVal;
                        }
                        line = ReadLine();
                    }
                    m_lastMessage += "\r\n" + line;
                } 
                return false;              
            }
        }
        public Boolean LoadNewFirmware(String filePath)
        {
            // Holds the lock for the whole transfer and wait, so other threads' commands block
            // until this returns. Progress is visible only through FirmwareUpdatePercentComplete
            // and FirmwareUpdateWaitTime, which are written during the call.
            lock (this)
            {
                try
                {
                    FirmwareUpdatePercentComplete = 0;
                    FirmwareUpdateWaitTime = 0;
                    // The whole file is read into memory before anything is sent. Any exception
                    // escaping this block, including a missing file or a failure later in the
                    // transfer, is reported as "Unable to read firmware file.".
                    using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The file length is cast to int, and that exact byte count is announced
                        // in the command line before any data is sent.
                        int size = (int)fs.Length;
                        byte[] firmware = new byte[size];
                        int numBytesToRead = (int)size;
                        int numBytesRead = 0;
                        while (numBytesToRead > 0)
                        {
                            int n = fs.Read(firmware, numBytesRead, numBytesToRead);
                            numBytesRead += n;
                            numBytesToRead -= n;
                        }
                        if (IsConnected())
                        {
                            m_serialPort.DiscardInBuffer();
                        }
                        WriteLine("loadNewFirmware " + size.ToString(m_cultureUSEnglish) + "\r\n");
                        int offset = 0;
                        int writeSize = 512;
                        Boolean success;
                        // Full 512-byte chunks are sent while more than 512 bytes remain, and the
                        // tail of 1 to 512 bytes follows after the loop. A 1300-byte file goes out
                        // as 512, 512 and 276 bytes, with progress at about 39.4 and 78.8 after
                        // the chunks and 100 at the end; a 1024-byte file goes out as 512 and 512.
                        while (offset < size - writeSize)
                        {
                            success = WriteBuffer(firmware, offset, writeSize);
                            if (!success)
                            {
                                // A failed chunk write stops the update at once; m_lastError then
                                // holds the write exception's message.
                                return false;
                            }
                            offset += writeSize;
                            FirmwareUpdatePercentComplete = (100.0 * (offset)) / size;
                            // The 10 ms pause after every full chunk means the transfer takes at
                            // least 10 ms per 512 bytes sent in the loop.
                            System.Threading.Thread.Sleep(10);
                        }
                        if (offset < size)
                        {
                            if (!WriteBuffer(firmware, offset, (int)size - offset))
                            {
                                return false;
                            }
                        }
                        FirmwareUpdatePercentComplete = 100.0;
                        String line = ReadLine();
                        m_lastMessage = "";
                        while (line.Length > 0)
                        {
                            m_lastMessage += "\r\n" + line;
                            // The first reply line containing WAIT carries a millisecond count
                            // after that word; for example, "WAIT3000" makes the thread sleep 3000
                            // ms. int.Parse tolerates the spaces and line ending left around the
                            // number. A count that does not parse aborts with "Bad return code
                            // from firmware.".
                            if (line.Contains("WAIT"))
                            {
                                try
                                {
                                    FirmwareUpdateWaitTime = int.Parse(line.Replace("WAIT", ""), m_cultureUSEnglish);
                                    System.Threading.Thread.Sleep(FirmwareUpdateWaitTime);
                                    FirmwareUpdateWaitTime = 0;
                                    break;
                                }
                                catch
                                {
                                    m_lastError = "Bad return code from firmware.";
                                    return false;
                                }
                            }
                            line = ReadLine();
                        }
                        // After the wait, or after the first loop runs out without a WAIT line, a
                        // fresh reply is read, and only an OK line marks the update as successful.
                        m_lastMessage = "";
                        line = ReadLine();
                        while (line.Length > 0)
                        {
                            m_lastMessage += "\r\n" + line;
                            if (line.Contains("OK"))
                            {
                                return true;
                            }
                            line = ReadLine();
                        }
                    } 
                    // Reached when no OK line arrives after the transfer, which happens on a
                    // timeout or an exhausted emulator reply.
                    return false;              
                }
                catch
                {
                    m_lastError = "Unable to read firmware file.";
                    return false;
                }
            }
}
        public String Version()
        {
            String retVal = "0.0";
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    WriteLine("ver\r\n");
                    // Three reply lines are read and only the third is kept as the version line.
                    String line = ReadLine();
                    line = ReadLine();
                    line = ReadLine();
                    try
                    {
                        m_lastMessage = "";
                        String line2 = ReadLine();
                        while (line2.Length > 0)
                        {
                            m_lastMessage += "\r\n" + line2;
                            if (line2.Contains("OK"))
                            {
                                // The version is the text between the first ':' and the next
                                // space; for "Version:1.2 build" it returns "1.2". Without a colon
                                // the search starts at index 0. Without a space after it,
                                // Substring gets a negative length and throws, and the catch
                                // returns "0.0".
                                int first = line.IndexOf(':') + 1;
                                int second = line.IndexOf(' ',first);
                                return line.Substring(first, second - first);                               
                            }
                            line2 = ReadLine();
                        }
                        m_lastMessage += "\r\n" + line2;
                    }
                    catch
                    {
                        return "0.0";
                    }
                } 
                // "0.0" is also the result when the port is closed or no OK line arrives.
                return retVal;              
            }
        }
        public void Reset()
        {
            lock (this)
            {
                if (IsConnected())
                {
                    m_serialPort.DiscardInBuffer();
                    // No reply is read, so any answer stays in the input buffer until the next
                    // command discards it.
                    WriteLine("reset \r\n");
                }            
            }
        }

        public String GetLastError()
        {
            // Returns the last stored error text. Because it is never reset, it is meaningful only
            // after a call has reported failure.
            return m_lastError;
        }
        public String GetLastMessage()
        {
            // Returns the reply text gathered by the most recent exchange that reset or appended
            // to m_lastMessage.
            return m_lastMessage;
        }
    }
}
