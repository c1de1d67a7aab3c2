/*
 * Two axis types share StageAxisEZ4AXISBase and differ only in how command strings reach the
 * controller. The serial variant formats each command as a slash, the index character, the command
 * and CR LF, writes it to a shared SerialPort under a lock, and parses the reply itself, retrying
 * after errors. The IR6455 variant passes commands to the IR6455 device's AllMotion send methods.
 * Each keeps a nested XML-serializable Configuration, and SetAxisInfo caches the typed motor info
 * and the configuration that the send methods read.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Xml.Serialization;

using Lorvovia.Ir6455Usb;
using Lorvovia.Logger;

namespace Lorvovia.Stage {
  public class StageAxisEZ4AXISSerial : StageAxisEZ4AXISBase {
    [Serializable]
    [XmlType(TypeName = "EZ4AXIS_Serial")]
    public class Configuration : StageAxisEZ4AXISBase.BaseConfiguration, IEquatable<Configuration>, System.ICloneable {
      /// <summary>
      /// NOTE: settings are consumed by System.Xml.Serialization.XmlSerializer.
      /// </summary>

      [XmlElement("serial")]
      public SerialPortConfig port { get; set; }

      /// <summary>
      /// New serial configurations default to request-to-send handshaking, unlike the no-handshake
      /// default of SerialPortConfig itself.
      /// </summary>
      public Configuration() {
        this.port = new SerialPortConfig() {
          Port = "COM1",
          Baud = 9600,
          Handshake = Handshake.RequestToSend,
          DataBits = 8,
          Parity = Parity.None,
          StopBits = StopBits.One
        };
      }

      public Configuration(Configuration obj)
        : base(obj) {
        // Copy copies into the existing port object instead of replacing it, so a fresh port
        // object must exist before the call.
        this.port = new SerialPortConfig();
        this.Copy(obj);
      }

      public bool Equals(Configuration obj) {
        if (null == obj) {
          return false;
        }
        if (object.ReferenceEquals(this, obj)) {
          return true;
        }
        return base.Equals(obj) && this.port.Equals(obj.port);
      }

      public override object Clone() {
        return new Configuration(this);
      }

      public void Copy(Configuration obj) {
        base.Copy(obj);
        this.port.Copy(obj.port);
      }

      public override string GetConnectionToken() {
        return base.GetConnectionToken() + this.port.ToString();
      }

      /// <summary>
      /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
      /// </summary>
      /// <param name="obj">The right hand side object.</param>
      /// <returns>
      ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
      /// </returns>
      public override bool Equals(object obj) {
        return this.Equals(obj as Configuration);
      }

      /// <summary>
      /// Returns a hash code for this instance.
      /// </summary>
      /// <returns>
      /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
      /// </returns>
      public override int GetHashCode() {
        // FNV-1 style mixing: the base hash and then the port hash are each combined by
        // multiplying by the prime and XORing.
        int hash = unchecked((int)2166136261);
        hash *= 16777619;
        hash ^= base.GetHashCode();
        hash *= 16777619;
        hash ^= this.port.GetHashCode();

        return hash;
      }
    }

    public StageAxisEZ4AXISSerial(StageComSerial com) : base(com) {
      this.com = com;
    }

    public const string ModuleID = "EZ4AXIS_Serial";
    /// <summary>
    /// Sentinel that GetResponse returns when it parses no complete reply. The send loops compare
    /// against it before they mask the status.
    /// </summary>
    private const int SER_NO_RESPONSE = 3855;
    private const char STX = (char)2;
    private const char ETX = (char)3;

    /// <summary>
    /// Only the plain format is supported and the OEM form throws. The plain format does not use
    /// sequence or repeat.
    /// </summary>
    private void format_command(bool useOEMProtocol, string strId, string inCmd, out string outCmd, int sequence = 1, bool repeat = false) {
      if (useOEMProtocol) {
        throw new Exception("OEM command format is currently unsupported.");
      }
      else {
        this.format_command_dt(strId, inCmd, out outCmd);
      }
    }

    private void format_command_dt(string strId, string inCmd, out string outCmd) {
      // Example: index character 1 and command Z1000 give /1Z1000 followed by CR LF.
      outCmd = string.Format("/{0}{1}\r\n", strId, inCmd);
    }

    /// <summary>
    /// Only the low four bits of the status carry the error code, and 0 means success. Example: a
    /// status character 0x40 masks to 0, and 0x42 masks to 2, bad command.
    /// </summary>
    private bool IsOk(int status) {
      return 0 == (15 & status);
    }

    private string GetErrorMessage(int status) {
      // The sentinel is checked before masking so that a missing reply is not reported as one of
      // the coded errors.
      if (SER_NO_RESPONSE == status) {
        return "No response.";
      }
      switch (15 & status) {
        case 0:
          return "No Error.";
        case 1:
          return "Init error.";
        case 2:
          return "Bad command.";
        case 3:
          return "Bad operand.";
        case 5:
          return "Internal communications error.";
        case 7:
          return "Controller not initialized.";
        case 9:
          return "Overload error.";
        case 11:
          return "Move not allowed.";
        case 15:
          return "Command overflow.";
        default:
          return "Unknown error.";
      }
    }

    /// <summary>
    /// Reads up to two lines, each with a 0.7 second timeout, and after each read scans all
    /// collected text for a complete frame. A timeout is swallowed and leaves that read empty; any
    /// other exception is rethrown.
    /// </summary>
    private int GetResponse(SerialPort serPort, out string response) {
      response = string.Empty;
      //Read response, use the ReadTimeout for timing out read operation
      serPort.ReadTimeout = (int)TimeSpan.FromSeconds(0.7).TotalMilliseconds;

      int loop_count = 1;
      while (true) {
        string new_response = string.Empty;
        try {
          new_response = serPort.ReadLine();
          // ReadLine strips the newline, so it is added back for the CR LF end-of-frame test
          // below.
          new_response += "\n";
          Logger.Logger.Instance.LogDebug(string.Format("reply: {0}", Logger.Logger.encodeCrLf(new_response)));
        }
        catch (System.Exception ex) {
          if (!(ex is System.TimeoutException)) {
            throw ex;
          }
        }

        response = response + new_response;

        for (int i = 2; i < response.Length; ++i) {
          // A slash-framed reply starts with a slash followed by '0' and is complete once CR LF
          // has arrived. The character after the '0' is the status, and the rest, without ETX, CR
          // and LF, becomes the returned data.
          if ((response[i - 1] == '0') && (response[i - 2] == 0x2F)) {
            // esc sequence
            for (; i < response.Length; ++i) {
              if ((response[i] == 0x0A) && (response[i - 1] == 0x0D)) {
                //end of command
                char status = (char)0;
                string data = string.Empty;
                i = 2;
                for (; i < response.Length; ++i) {
                  if ((response[i - 1] == '0') && (response[i - 2] == 0x2F)) {
                    // collect data
                    status = response[i++];
                    for (; i < response.Length; ++i) {
                      char ch = response[i];
                      switch (ch) {
                        case (char)0x03: // ETX
                        case (char)0x0A: // line feed
                        case (char)0x0D: // carriage return
                          // In this frame the terminator characters are skipped, but scanning
                          // continues, so any text after them is also kept.
                          continue;
                        default:
                          data += ch.ToString();
                          break;
                      }
                    }
                    // The out parameter is replaced by the data alone, and the return value is the
                    // status character's code.
                    response = data;

                    //Return the Status character
                    return status;
                  }
                }
              }
            }
          }
          else if ((response[i - 1] == '0') && (response[i - 2] == STX)) {
            // An STX-framed reply starts with STX followed by '0' and is complete once ETX has
            // arrived.
            for (; i < response.Length; ++i) {
              if (response[i] == ETX) {
                //end of command
                char status = (char)0;
                string data = string.Empty;
                i = 2;
                for (; i < response.Length; ++i) {
                  if ((response[i - 1] == '0') && (response[i - 2] == STX)) {
                    // collect data
                    status = response[i++];
                    for (; i < response.Length; ++i) {
                      char ch = response[i];
                      switch (ch) {
                        case ETX:
                        case '\n':
                        case '\r':
                          // Setting i to the length ends collection at the first ETX, CR or LF.
                          i = response.Length;
                          continue;
                        default:
                          data += ch.ToString();
                          break;
                      }
                    }
                    response = data;

                    return status;
                  }
                }
              }
            }
          }
        }

        // loop_count starts at 1, so the first check passes and decrements it to 0, and the second
        // check ends the loop. That allows at most two reads.
        if (0 >= loop_count--) {
          break;
        }
      }

      return SER_NO_RESPONSE;
    }

    protected override void SendCommand(string inCmd) {
      int status;
      this.SendCommand(inCmd, out status);
    }

    protected override string SendCommand(string inCmd, out int status) {
      SerialPort serialPort = this.com.Port;
      bool useOEM = this.config.useOEMMode;
      string outCmd;
      string strId;
      int same_retry_limit = 3;
      int sequence = 1;

      // The port object is the lock, so axes that share one port run one send-and-read exchange at
      // a time. Monitor is re-entrant, so the terminate call below can take the lock again on the
      // same thread.
      Monitor.Enter(serialPort);
      try {
        string rsp = string.Empty;
        status = SER_NO_RESPONSE;
        strId = this.config.indexChar.ToString();
        // A blank index character sends nothing and returns an empty response with the sentinel
        // status.
        if (string.IsNullOrWhiteSpace(strId)) {
          return rsp;
        }

        this.format_command(useOEM, strId, inCmd, out outCmd, sequence++);
        // Up to three attempts are made. Status 0 returns the data at once, a full command queue
        // sends a terminate and then retries, and any other error or no reply also retries. After
        // the last attempt the last reply and status are returned.
        while (same_retry_limit-- > 0) {
          //Send the command to the controller
          Logger.Logger.Instance.LogDebug(Logger.Logger.encodeCrLf(outCmd));
          serialPort.Write(outCmd);

          //Read the response status from the controller
          status = this.GetResponse(serialPort, out rsp);

          //Check for any valid response
          if (SER_NO_RESPONSE != status) {
            switch (15 & status) {
              case 0:
                //No error
                return rsp;

              case 15:
                //command queue full
                this.SendTerminateCommand();
                break;
              default:
                // check for retry
                break;
            }
          }

          if (useOEM) {
            this.format_command(useOEM, strId, inCmd, out outCmd, sequence++, true);
          }
        }

        return rsp;
      }
      finally {
        Monitor.Exit(serialPort);
      }
    }

    protected override void SendTerminateCommand() {
      if (this.IsDisabled) {
        return;
      }
      SerialPort serialPort = this.com.Port;
      // The controller is addressed by the axis id from the motor info instead of the index
      // character, and the T command names the axis number. Example: axis id 1 and axis 2 give
      // /1T2 with CR LF.
      string axisStrId = this.info.AxisId;
      int retryLimit = 10;
      int axisNo = this.config.axis;
      string outCmd;

      Monitor.Enter(serialPort);
      try {
        this.format_command_dt(axisStrId, string.Format("T{0}", axisNo), out outCmd);

        // Up to ten attempts are made until the status is 0. Every error code and a missing reply
        // lead to another try, and the method returns silently when the attempts run out.
        while (retryLimit-- > 0) {
          //Send the command to the controller
          Logger.Logger.Instance.LogDebug(Logger.Logger.encodeCrLf(outCmd));
          serialPort.Write(outCmd);

          //Read the response status from the controller
          string rsp;
          int status = this.GetResponse(serialPort, out rsp);

          //Check for any valid response
          if (SER_NO_RESPONSE != status) {
            switch (15 & status) {
              case 0:  //No error
                return;

              case 1:  //Init error
              case 2:  //Bad command
              case 3:  //Bad operand
              case 4:  //feature not enabled (42 only)
              case 5:  //Internal communications error
              case 6:  //Cmd syntax error
              case 7:  //Controller not initialized
              case 8:  //? not defined by manual
              case 9:  //Overload error
              case 10:  //Algorithm error
              case 11:  //Cmd not allowed now
              case 12:  //?
              case 13:  //?
              case 14:  //? not defined by manual
              case 15:  //command queue full
                break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(serialPort);
      }
    }

    #region StageAxis overrides
    internal override StageCom StageCom {
      get { return this.com; }
    }

    /// <summary>
    /// Motor info of any other type is rejected. The typed info and its configuration are cached
    /// before the base call because the send methods read config.
    /// </summary>
    public override bool SetAxisInfo(MOTORINFO info) {
      this.info = info as MOTORINFO_EZ4AXISSerial;
      if (null == this.info) {
        throw new System.ArgumentNullException("Missing axis information.");
      }
      this.config = this.info.Config;
      return base.SetAxisInfo(this.info);
    }
    #endregion

    protected StageComSerial com;
    protected StageAxisEZ4AXISSerial.Configuration config;
    protected MOTORINFO_EZ4AXISSerial info; // cached copy of m_info
  }

  public class StageAxisEZ4AXISIR6455 : StageAxisEZ4AXISBase, IXYStageFactory {
    [Serializable]
    [XmlType(TypeName = "EZ4AXISIR6455")]
    public class Configuration : StageAxisEZ4AXISBase.BaseConfiguration, IEquatable<Configuration>, System.ICloneable {

      public Configuration() {
      }

      public Configuration(Configuration obj)
        : base(obj) {
        this.Copy(obj);
      }

      public bool Equals(Configuration obj) {
        if (null == obj) {
          return false;
        }
        if (object.ReferenceEquals(this, obj)) {
          return true;
        }
        // The IR6455 configuration adds no fields, so equality, copy and hash come from the base.
        // Its connection token only adds a fixed suffix.
        return base.Equals(obj);
      }

      public override object Clone() {
        return new Configuration(this);
      }

      public void Copy(Configuration obj) {
        base.Copy(obj);
      }

      public override string GetConnectionToken() {
        return base.GetConnectionToken() + "IR6455";
      }

      /// <summary>
      /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
      /// </summary>
      /// <param name="obj">The right hand side object.</param>
      /// <returns>
      ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
      /// </returns>
      public override bool Equals(object obj) {
        return this.Equals(obj as Configuration);
      }

      /// <summary>
      /// Returns a hash code for this instance.
      /// </summary>
      /// <returns>
      /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
      /// </returns>
      public override int GetHashCode() {
        int hash = unchecked((int)2166136261);
        hash *= 16777619;
        hash ^= base.GetHashCode();

        return hash;
      }
    }

    public StageAxisEZ4AXISIR6455(StageComIR6455 com) : base(com) {
      this.com = com;
    }

    public const string ModuleID = "EZ4AXISIR6455";

    /// <summary>
    /// A send with no reply: the command is logged with its slash and index prefix, then passed to
    /// the device with the index character and the OEM flag.
    /// </summary>
    protected override void SendCommand(string cmd) {
      Lorvovia.Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(string.Format("/{0}{1}", this.config.indexChar, cmd)));
      this.com.IR6455.allMotionSendCommand(cmd, this.config.indexChar.ToString(), this.config.useOEMMode);
    }

    protected override string SendCommand(string cmd, out int status) {
      Logger.Logger.Instance.LogDebug(Logger.Logger.encodeCrLf(string.Format("/{0}{1}", this.config.indexChar, cmd)));
      // The device returns the reply text and reports the status through its out parameter.
      // Logging is done before and after the exchange.
      string rsp = this.com.IR6455.allMotionSendAndReceive(cmd, this.config.indexChar.ToString(), this.config.useOEMMode, out status);
      Logger.Logger.Instance.LogDebug(string.Format("reply: {0}", Logger.Logger.encodeCrLf(rsp)));
      return rsp;
    }

    protected override void SendTerminateCommand() {
      int axisNo = this.config.axis;
      // Only axes 1 to 4 are accepted. The terminate is always sent in the plain, non-OEM form,
      // whatever the configuration's OEM setting is.
      if ((1 > axisNo) || (4 < axisNo)) {
        throw new System.ArgumentOutOfRangeException("axis", axisNo, "AllMotion axis value must be between 1 and 4.");
      }

      Logger.Logger.Instance.LogDebug(Logger.Logger.encodeCrLf(string.Format("/{0}T{1}", this.config.indexChar, axisNo.ToString())));
      this.com.IR6455.allMotionSendCommand(string.Format("T{0}", axisNo.ToString()), this.config.indexChar.ToString(), false);
    }

    #region StageAxis Members
    internal override StageCom StageCom {
      get {
        return this.com;
      }
    }

    public override bool SetAxisInfo(MOTORINFO info) {
      this.info = info as MOTORINFO_EZ4AXISIR6455;
      if (null == this.info) {
        throw new System.ArgumentNullException("Missing axis information.");
      }
      this.config = this.info.Config;
      return base.SetAxisInfo(this.info);
    }
    #endregion

    #region IXYStageFactory Members
    /// <summary>
    /// Implemented explicitly, so it can be called only through IXYStageFactory. Both axes must be
    /// IR6455 axes on a shared controller, and the X axis's com object drives the new stage.
    /// </summary>
    IXYStage IXYStageFactory.ConstructXYStage(StageAxis xAxis, StageAxis yAxis) {
      if (null == xAxis as StageAxisEZ4AXISIR6455 || null == yAxis as StageAxisEZ4AXISIR6455) {
        throw new System.Exception("Stage Axes are not the correct type.");
      }
      if (!StageAxis.UseSharedController(xAxis, yAxis)) {
        throw new System.Exception("Cannot construct X/Y stage: axes do not have common controller.");
      }

      StageAxisEZ4AXISIR6455 x = xAxis as StageAxisEZ4AXISIR6455;
      StageAxisEZ4AXISIR6455 y = yAxis as StageAxisEZ4AXISIR6455;
      return new StageXYEZ4AXISIR6455(x.com, x, y);
    }
    #endregion

    protected StageComIR6455 com;
    protected StageAxisEZ4AXISIR6455.Configuration config;
    protected MOTORINFO_EZ4AXISIR6455 info; // cached copy of m_info
  }
}
