using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Serialization;
using System.IO.Ports; // for serial communications.
using Lorvovia.Config;
using Lorvovia.Logger;
using System.Threading;

/**
 * Supports a Flipper that is in control of a single relay aka a single flip state.
 * 
 * Several requirements are as follows.
 * 
 *  - relay command (EZCTRL17-IO relay index i): flip ( target = close/open, setpoint = duration (ms) )
 *  - relay control (EZCTRL17-IO relay index i): flipFlop ( target = start/stop/reverse, setpoint = action-name (time, voltage, power, pulse, reset) )
 *  - action commands (EZCTRL17-IO relay index i): unknown
 *  - flipper control (flipper index 1): flipFlop ( target = start/stop/home/reverse, setPoint = action-name (time, voltage, power, pulse, reset) )
 *  - flipper correlation (flipper index 1): unknown may be out of scope
 *  - relay type: ana.flipper && axis id
 * 
 * When flipping the flipper (up/down) state is important, so flip and flipFlop "start" depends on 
 * the current state.
 * 
 * Commands for relay control depend on the type of relay.
*/


namespace AnalysisStudio.Actuators
{
  public class EZCTRL17IOFlipperSerial : EZCTRL17IOFlipperBase
  {
    /// <summary>
    /// Its low nibble is 0xF, so IsOk rejects it and it would read as ERROR_CMD_OVERFLOW. Bit 0x20
    /// is clear, so the poll loop keeps waiting when nothing answers.
    /// </summary>
    private const int SER_NO_RESPONSE = 0xF0F;

    private const char STX = (char)0x02;
    private const char ETX = (char)0x03;

    

    [Serializable]
    [XmlType(TypeName = "EZCTRL17IOFlipperSerial")]
    public class Configuration : EZCTRL17IOFlipperBase.BaseConfiguration, IEquatable<EZCTRL17IOFlipperSerial.Configuration>
    {
      [XmlElement("serial")]
      public SerialPortConfig Port = new SerialPortConfig();

      /**
       * According to MS, the default constructor here is required so that the Lorvovia.Config.Group class
       * can be properly initialized from an XML file. This constructor calls the
       * 'base' class and the derived class default constructors.
      */
      public Configuration() : base()
      {
      }

      public Configuration(EZCTRL17IOFlipperSerial.Configuration obj) : base(obj) { Copy(obj); }

      public void Copy(EZCTRL17IOFlipperSerial.Configuration obj)
      {
        base.Copy(obj);
        // The values go into this instance's own Port object, so the two configurations do not
        // share one Port reference.
        Port.Copy(obj.Port);
      }

      public bool Equals(EZCTRL17IOFlipperSerial.Configuration obj)
      {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        return (base.Equals(obj) && Port.Equals(obj.Port));
      }

      /**
       * See MS documentation: https://docs.microsoft.com/en-us/dotnet/api/system.icloneable.clone?view=netframework-4.8.
       * Basically, we'll implement a 'deep' copy.
      */
      public override object Clone() { return new EZCTRL17IOFlipperSerial.Configuration(this); }

      public override bool Equals(object obj) { return Equals(obj as EZCTRL17IOFlipperSerial.Configuration); }

      public override int GetHashCode()
      {
        // These are the FNV-1a offset basis and prime. Hashing uses the same parts as Equals, base
        // and Port, so equal configurations hash alike.
        int _hash = unchecked((int)2166136261 * 16777619) ^ base.GetHashCode();

        _hash = _hash * 16777619 ^ Port.GetHashCode();

        return _hash;
      }
      /// <summary>
      /// The hardware argument is not used. The actuator keeps a reference to this configuration,
      /// so later changes to it are seen by the actuator.
      /// </summary>
      public override IActuator Create(HardwareContainer hardware) { return new EZCTRL17IOFlipperSerial(this); }
    } // Configuration


    public EZCTRL17IOFlipperSerial(Configuration config) : base()
    {
      m_config = config;
    }


    protected override void SendCommand(string cmd)
    {
      try
      {
        // The lock on this comes before the lock on the port, the same order as in TestConnect.
        // Every OpenSharedPort is paired with ReleaseSharedPort in a finally.
        lock (this)
        {

          SerialPortConfig port = (m_config as Configuration).Port;

          HardwareContainer hardware = HardwareContainer.GetInstance();

          SerialPort serPort = hardware.OpenSharedPort(port, this);

          /**
           * All commands have to pass through this field.
          */
          try
          {

            lock (serPort)
            {
              serPort.ReadTimeout = 800;

              if (m_config.useOEMMode)
              {
                // This is thrown inside the try, so it is only logged. The port is still released
                // and the configured delay still applies.
                throw new NotSupportedException("OEM Mode commands are not supported for the flipper type.");
              }

              string response;
              int status = SendCommand(serPort, cmd, m_config.useOEMMode, out response);

              if (!IsOk(status))
              {
                throw new Exception(GetErrorMessage(status));
              }

              /**
               * On success, we wait until the flipper reports done in a 'Q' command.
              */
              DateTime timeoutEnd = DateTime.Now + m_config.Timeout;

              do
              {

                // The loop polls with 'Q' every 50 ms until bit 0x20 of the status is set or
                // m_config.Timeout passes. Running out of time ends the loop without raising an
                // error.
                Thread.Sleep(TimeSpan.FromMilliseconds(50.0));

                /**
                 * Normally, we should just query the state of the flipper, but over time a problem has been noticed: when a 'Q' happens
                 * to hit the flipper before its move completes, the flipper 'hangs'. This appears to be especially true with move commands
                 * that happen too close together. Adding the sleep and re-sending the 'Q' command seems to remedy the problem.
                 * 
                 * In the future, we may want to remove this 'workaround' if the command set that is provided with the firmware supports
                 * a 'wait until move completes' command which we could simply send, so we don't send the Q command at all until we know
                 * the move has completed.
                */
                status = SendCommand(serPort, "Q", m_config.useOEMMode, out response);

              } while (((status & 0x20) == 0) && (DateTime.Now < timeoutEnd));

            } // lock( serPort )

          } // try

          catch (Exception ex)
          {
            Logger.Instance?.LogError(ex);
          }

          finally
          {
            if (serPort != null) { hardware.ReleaseSharedPort(this); }
          }

          TimeSpan dly = m_config.Delay;

          if (dly > TimeSpan.Zero)
            Thread.Sleep(dly);

        } // lock (this)
      }
      catch (Exception ex)
      {
        // No failure leaves this method; errors are only logged.
        Logger.Instance?.LogError(ex);
      }
    } // send command




    /**
     * Test connect just checks that the serial port is ready to go.
    */
    public bool TestConnect()
    {
      try
      {
        lock (this)
        {

          SerialPortConfig port = (m_config as Configuration).Port;

          HardwareContainer hardware = HardwareContainer.GetInstance();

          SerialPort serPort = hardware.OpenSharedPort(port, this);

          try
          {
            lock (serPort)
            {
              // Only reports whether the shared port is open. Any exception gives false, and the
              // port is always released.
              return serPort.IsOpen;
            }
          } // try

          catch (Exception ex)
          {
            Logger.Instance?.LogError(ex);
            return false;
          }

          finally
          {
            hardware.ReleaseSharedPort(this);
          }


        } // lock (this)

      } // try
      catch (Exception ex)
      {
        Logger.Instance?.LogError(ex);
      }

      return false;
    }


    /**
     * 'serPort' is re-established as the 'work horse' for all serial port communications. The flipper does not follow the original EZ firmware, so the old EZ components
     * implementation, which really is just a wrapper, does not work.
     *
     * Like all other Lorvovia serial port actuators, the underlying serial port is made 'virtual'
     * so it can be shared between multiple instances. This is required to allow, for example,
     * Ngauge to manage an underlying EZT128 unit.
     */
    private int SendCommand(SerialPort serPort, string inCmd, bool useOEMProtocol, out string response)
    {
      response = string.Empty;

      string id = m_config.axisId;

      // Without an axis id, nothing is written and the caller sees SER_NO_RESPONSE.
      if (string.IsNullOrWhiteSpace(id))
      {
        return SER_NO_RESPONSE;
      }

      int nRetries = 3; // send this many times
      string cmd;

      int sequence = 1;
      int status = SER_NO_RESPONSE;

      /**
       * This is the first or only send.
      */
      format_command(useOEMProtocol, id, inCmd, out cmd, sequence++, false);

      // Up to three sends of the same command, returning on the first NO_ERROR. A command overflow
      // first sends a terminate to the relay before the next try. Other errors just resend, and
      // the last status is returned.
      while (nRetries-- > 0)
      {
        serPort.Write(cmd);
        status = GetResponse(serPort, out response);

        if (status != SER_NO_RESPONSE)
        {
          switch (status & 0xF)
          {
            case NO_ERROR: return status;

            case ERROR_CMD_OVERFLOW:
              SendTerminateCommand(serPort);
              break;

            default: break;
          }
        }
      } // while( nRetries-- > 0 )


      /**
       * If we get here, we are on our second try for the OEM protocol that failed the first try.
      */
      if (useOEMProtocol)
      {
        format_command(useOEMProtocol, id, inCmd, out cmd, sequence++, true);
      }

      return status;

    } // SendCommand


    private int GetResponse(SerialPort serPort, out string response)
    {
      response = string.Empty;
      TimeSpan waitResponse = TimeSpan.FromSeconds(0.7);
      serPort.ReadTimeout = (int)waitResponse.TotalMilliseconds;

      //reads the next two responses, first one being echo to sent command.
      int n = 1;

      bool timedOut = false;

      while (!timedOut)
      {
        string chunck = string.Empty;

        try
        {
          chunck = serPort.ReadLine();

          // necessary for text, but not correct for what we are looking for
          chunck += "\n";
        }
        catch (Exception ex)
        {
          // A read timeout leaves this chunk empty and the loop goes on. Any other exception
          // leaves GetResponse.
          if (!(ex is TimeoutException))
          {
            throw ex;
          }
        }

        response += chunck;

        for (int i = 2; i < response.Length; i++)
        {

          if (response[i - 1] == '0' && response[i - 2] == '/')
          {

            for (; i < response.Length; i++)
              if (response[i] == '\n' && response[i - 1] == '\r')
              {
                char errorChar;

                string text = string.Empty;

                // Once a terminator is seen, the scan restarts from the beginning so the payload
                // is taken from the first "/0" in the buffer.
                i = 2;

                for (; i < response.Length; i++)
                {
                  if (response[i - 1] == '0' && response[i - 2] == '/')
                  {

                    errorChar = response[i++];

                    while (i < response.Length)
                    {
                      char c = response[i++];

                      switch (c)
                      {
                        // ETX, CR and LF are dropped, and the remaining payload replaces response
                        // for the caller.
                        case ETX: break;
                        case '\n': break;
                        case '\r': break;

                        default:
                          text += c;
                          break;
                      }

                    }// while
                    response = text;

                    // The status is the character right after "/0" taken as a number. For example,
                    // '@' is 0x40: its low nibble 0 means NO_ERROR and bit 0x20 is clear. '`' is
                    // 0x60: also NO_ERROR, but with bit 0x20 set.
                    return (int)errorChar;

                  } // if found response echo
                }

              } // if found response terminator

          }

          //checks for response start marker.
          else if (response[i - 1] == '0' && response[i - 2] == STX)
          {
            for (; i < response.Length; i++)
              if (response[i] == ETX)
              {
                //assumption first instance will be the error code.
                char errorChar;

                string text = string.Empty;

                i = 2;

                for (; i < response.Length; i++)
                {
                  if (response[i - 1] == '0' && response[i - 2] == STX)
                  {

                    errorChar = response[i++];

                    while (i < response.Length)
                    {
                      char c = response[i++];

                      switch (c)
                      {
                        case ETX:
                        case '\n':
                        case '\r':
                          i = response.Length;
                          continue;
                        default: break;
                      }

                      text += c;
                    }// while


                    return (int)errorChar;

                  } // if found response echo
                } // for

              } // if found response terminator

          }

        }//check for responses

        // With n starting at 1, at most two ReadLine calls are made: the echo of the sent command
        // and then the reply.
        if (n-- <= 0)
          timedOut = true;
      } //while not timed out and no response received


      return SER_NO_RESPONSE;
    } // GetResponse


    // Only commands to the relay itself use this.
    private void SendTerminateCommand(SerialPort serPort)
    {
      // Nothing is sent for a disabled relay or for index 0.
      if (!m_config.enabled || m_config.index == 0)
        return;

      int nRetries = 10;
      string cmd;

      int index = m_config.index;
      // The index becomes a single character. For example, index 3 gives '3' and the command
      // "/3T\r\n".
      char c = (char)(0x30 + index);

      format_command_dt(c.ToString(), "T", out cmd);

      // Up to ten attempts, stopping only on NO_ERROR. Every other code leads to another try.
      while (nRetries-- > 0)
      {
        string unusedResp;

        // Textual debug
        Debug.WriteLine(String.Format("DEBUG cmd:{0}", cmd));
        // Textual debug

        serPort.Write(cmd);
        int reponse = GetResponse(serPort, out unusedResp);

        // Textual debug
        Debug.Print("DEBUG Response:{0}", reponse);
        // Textual debug

        if (reponse != SER_NO_RESPONSE)
        {
          switch (reponse & 0xf)
          {
            case NO_ERROR: return;
            case ERROR_CMD_OVERFLOW: break;
            case ERROR_BAD_COMMAND: break;
            case ERROR_BAD_OPERAND: break;
            case ERROR_STILL_MOVING: break;
            case ERROR_INIT: break;
            case ERROR_INTERNAL_COMMS: break;
            case ERROR_LIMIT: break;
            case ERROR_MOVE_NOT_ALLOWED: break;
            case ERROR_NOT_INIT: break;
            case ERROR_PARAM_RESET: break;
            case ERROR_OVERLOAD: break;
            case ERROR_UNDERVOLTAGE: break;
            default: break;
          } // switch
        }
      }
    }

    private void format_command(bool		useOEMProtocol,
                            string		strId,
                            string		inCmd,
                            out string	outCmd,
                            int        sequence = 1,
                            bool		   repeat = false)
    {
      if (useOEMProtocol)
      {
        throw new Exception("OEM command format is currently unsupported.");
      }

      format_command_dt(strId, inCmd, out outCmd);

    } // format_command

    private void format_command_dt(string	strId,
                                   string	inCmd,
                                   out string	outCmd)
    {
      // For example, id "1" and command "Q" give "/1Q\r\n".
      outCmd = string.Format("/{0}{1}\r\n", strId, inCmd);

    } // format_cmd_dt


    /// <summary>
    /// Only the low nibble holds the error code. The upper bits carry state such as the 0x20 ready
    /// bit.
    /// </summary>
    bool IsOk(int status) { return ((status & 0xF) == 0); }

    #region 'Simple' Serial IO

    const int NO_ERROR = 0;
    const int ERROR_INIT = 1;
    const int ERROR_BAD_COMMAND = 2;
    const int ERROR_BAD_OPERAND = 3;
    const int ERROR_STILL_MOVING = 4;
    const int ERROR_INTERNAL_COMMS = 5;
    const int ERROR_NOT_INIT = 7;
    const int ERROR_OVERLOAD = 9;
    const int ERROR_UNDERVOLTAGE = 10;
    const int ERROR_MOVE_NOT_ALLOWED = 11;
    const int ERROR_PARAM_RESET = 12;
    const int ERROR_LIMIT = 13;
    const int ERROR_CMD_OVERFLOW = 0xf;

    string GetErrorMessage(int status)
    {
      // This check must come before the mask, because 0xF0F & 0xF would otherwise report "Command
      // overflow."
      if (SER_NO_RESPONSE == status) return "No response.";
      // Codes without a case here give "Unknown error."
      switch (status & 0xf)
      {
        case NO_ERROR: return "No Error.";
        case ERROR_INIT: return "Init error.";
        case ERROR_BAD_COMMAND: return "Bad command.";
        case ERROR_BAD_OPERAND: return "Bad operand.";
        case ERROR_INTERNAL_COMMS: return "Internal communications error.";
        case ERROR_NOT_INIT: return "Controller not initialized.";
        case ERROR_OVERLOAD: return "Overload error.";
        case ERROR_MOVE_NOT_ALLOWED: return "Move not allowed.";
        case ERROR_CMD_OVERFLOW: return "Command overflow.";
        default: return "Unknown error.";
      }
    }



    #endregion
  } // class
} // namespace
