/*
 * Drives one stepper axis through a StageComAllMotion link by building short letter-and-number
 * command strings and sending them with the axis's motor info. Positions and speeds are given in
 * microns and converted to microsteps or absolute motor counts through MOTORINFO_ALLMOTION; the
 * converters yield zero when m_info is another type. Motion and setup calls first check
 * IsDisabled, and a disabled axis does nothing and reports success. Initialize runs the full
 * sequence: configure, drive to the limit, move to a start position, and poll until motion ends.
 */
using System;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Threading;

namespace Lorvovia.Stage {
  public class StageAxisAllMotion : StageAxis {

    public StageAxisAllMotion(StageComAllMotion stageCom) {
      m_stageCom = stageCom;
    }

    #region IDisposable Members

    override public void Dispose() {
    }
    #endregion

    #region StageAxis Members
    /// <summary>
    /// Returns false after a cancel or any failure. On failure the exception message becomes Status
    /// and a best-effort Stop is sent, with any error from that Stop ignored.
    /// </summary>
    override public bool Initialize() {
      try {
        if (IsDisabled) {
          Status = "Disabled";
          return true;
        }
        // Cleared here so a cancel left over from an earlier run cannot abort this one.
        // CancelInitialize sets the flag, and the two polling loops below check it every 500 ms.
        m_cancelInitialize = false;
        if (!Configure()) {
          throw new Exception("Stage configure failed");
        }
        SetVelocity(m_info.SpeedMax);
        Status = "Drive to limit";
        if (!Home()) {
          throw new Exception("Stage limit failed");
        }
        while (IsMoving()) {
          if (m_cancelInitialize) {
            Stop();
            Status = "Initialize canceled";
            return false;
          }
          Thread.Sleep(500);
        }

        // The saved position is used only when the override flag is set and the position is not
        // NaN; otherwise the axis goes to the configured home position.
        if (m_bOverrideHomePosition && !Double.IsNaN(m_savedPosition)) {
          Status = "Move to saved position";
          if (!this.MoveAbsolute(m_savedPosition)) {
            throw new Exception("Stage move failure");
          }
        }
        else {
          Status = "Move to home position";
          if (!this.MoveAbsolute(m_info.Home)) {
            throw new Exception("Stage move failure");
          }
        }
        while (IsMoving()) {
          if (m_cancelInitialize) {
            Stop();
            Status = "Initialize canceled";
            return false;
          }
          Thread.Sleep(500);
        }
        Status = "Initialized and ready";
      }
      catch (Exception ex) {
        Status = ex.Message;
        try {
          Stop();
        }
        catch { }
        return false;
      }
      return true;
    }

    override public bool CancelInitialize() {
      m_cancelInitialize = true;
      return true;
    }

    /// <summary>
    /// Generate and send the configure commands
    ///    F0f0j0m0h0L0 followed by the special command
    /// </summary>
    override public bool Configure() {
      if (IsDisabled) {
        return true;
      }
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return false;
      }
      // Direction and polarity become 1 for positive values and 0 otherwise, and the numeric
      // settings are truncated to integers. Example: direction 1, polarity -1, 16 microsteps, move
      // current 50, hold current 10, acceleration 20 and no special command give F1f0j16m50h10L20.
      int direction = (info.HomeDirection > 0) ? 1 : 0;
      int polarity = (info.HomePolarity > 0) ? 1 : 0;
      int microsteps = (int)info.MicrostepsPerStep;
      int movecurrent = (int)info.MoveCurrent;
      int holdcurrent = (int)info.HoldCurrent;
      int accel = (int)info.Acceleration;

      string cmd = "F" + direction + "f" + polarity + "j" + microsteps + "m" + movecurrent +
        "h" + holdcurrent + "L" + accel + info.SpecialCommand;
      return m_stageCom.SendCommand(info, cmd);
    }

    override public void Disable() {
      this.m_info.IsEnabled = false;
    }

    override public bool IsDisabled {
      get {
        return !m_info.IsEnabled;
      }
    }

    /// <summary>
    /// Sends an h command that switches between the engage hold current and the normal hold
    /// current. Nothing is sent when the axis is disabled or the info is not AllMotion info.
    /// </summary>
    override public bool IsEngaging {
      set {
        MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
        if (null == info || IsDisabled) {
          return;
        }
        double h = value ? info.EngageHoldCurrent : info.HoldCurrent;
        string cmd = "h" + h;
        m_stageCom.SendCommand(info, cmd);
      }
    }

    override public bool ConnectionValid() {
      return m_stageCom.IsConnected();
    }

    /// <summary>
    /// Test the communications
    /// </summary>
    override public bool Test() {
      // A disabled axis fails the test and stays disabled. Otherwise the link must be up and the
      // controller must answer for this axis id. A failure disables the axis, after which motion
      // calls do nothing.
      if (IsDisabled) {
        Disable();
        return false;
      }
      bool bRet = false;
      if (bRet = ConnectionValid()) {
        bRet = m_stageCom.ConnectionValid(m_info.AxisId);
      }

      if (!bRet) {
        Disable();
      }

      return bRet;
    }

    override public bool Home() {
      if (IsDisabled) {
        return true;
      }
      // Homes by sending Z with the microstep count of 40000 microns as its operand.
      return m_stageCom.SendCommand(m_info, "Z" + Um2MicroSteps(40000.0));
    }

    override public bool Stop() {
      if (IsDisabled) {
        return true;
      }
      return m_stageCom.SendTerminateCommand(m_info);
    }

    override public bool MoveVelocity(double micronsPerSec) {
      if (IsDisabled) {
        return true;
      }
      this.SetVelocity(Math.Abs(micronsPerSec));
      // A velocity move is an absolute move toward one range end at the given speed. A positive
      // value heads to RangeMax; zero or a negative value heads to RangeMin. Example: -200 sets
      // speed 200 and targets RangeMin.
      if (micronsPerSec > 0.0) {
        return m_stageCom.SendCommand(m_info, "A" + this.Um2AbsoluteMotorPos(m_info.RangeMax));
      }
      else {
        return m_stageCom.SendCommand(m_info, "A" + this.Um2AbsoluteMotorPos(m_info.RangeMin));
      }
    }

    override public bool MoveRelative(double microns) {
      if (IsDisabled) {
        return true;
      }
      double curr = this.GetPosition();
      double delta = microns;
      // A target past either range end becomes an absolute move to that end. Only targets inside
      // the range use relative step commands.
      if ((delta + curr) > m_info.RangeMax) {
        return this.MoveAbsolute(m_info.RangeMax);
      }
      else if ((delta + curr) < m_info.RangeMin) {
        return this.MoveAbsolute(m_info.RangeMin);
      }
      else {
        // P steps forward and D steps backward. With Direction 1 a positive distance is forward;
        // with any other Direction the sense is reversed.
        bool forward = (microns > 0.0) ? (m_info.Direction == 1) : !(m_info.Direction == 1);
        int deltaSteps = Um2MicroSteps(Math.Abs(microns));
        // A distance smaller than one microstep converts to zero steps and is reported as a
        // failure without sending anything.
        if (deltaSteps == 0) {
          return false;
        }

        if (forward) {
          return m_stageCom.SendCommand(m_info, "P" + deltaSteps);
        }
        else {
          return m_stageCom.SendCommand(m_info, "D" + deltaSteps);
        }
      }
    }

    /// <summary>
    /// Start an absolute move to the specified position
    /// </summary>
    /// <param name="micron"></param>
    override public bool MoveAbsolute(double micron) {
      if (IsDisabled) {
        return true;
      }
      // The limits are converted to motor counts and put in order with Min and Max, because the
      // conversion may reverse them; the target is then clamped between them. Example: limits
      // converting to 5000 and 0 with a target of 6000 send A5000.
      int min = Math.Min(Um2AbsoluteMotorPos(m_info.RangeMin), Um2AbsoluteMotorPos(m_info.RangeMax));
      int max = Math.Max(Um2AbsoluteMotorPos(m_info.RangeMin), Um2AbsoluteMotorPos(m_info.RangeMax));
      int pos = Um2AbsoluteMotorPos(micron);
      pos = (pos > max) ? max : ((pos < min) ? min : pos);
      return m_stageCom.SendCommand(m_info, "A" + pos);
    }

    /// <summary>
    /// Set the velocity (in microns/sec)
    /// </summary>
    /// <param name="micronsPerSec"></param>
    override public bool SetVelocity(double micronsPerSec) {
      // The base call stores the speed even when the axis is disabled. The V command uses the
      // speed read back through GetVelocity.
      base.SetVelocity(micronsPerSec);
      if (IsDisabled) {
        return true;
      }
      return m_stageCom.SendCommand(m_info, "V" + Um2MicroSteps(this.GetVelocity()));
    }

    override public bool SetAcceleration(double micronsPerSec2) {
      if (IsDisabled) {
        return true;
      }
      return false;
    }

    override public bool SetDeceleration(double micronsPerSec2) {
      if (IsDisabled) {
        return true;
      }
      return this.SetAcceleration(micronsPerSec2);
    }

    override public bool SetAxisInfo(MOTORINFO info) {
      m_info = info;
      return Configure();
    }

    override public bool SetRange(double min, double max) {
      // The limits are only stored in the axis info and no command is sent. MoveAbsolute,
      // MoveRelative and MoveVelocity read the new limits on their next call.
      m_info.RangeMin = min;
      m_info.RangeMax = max;
      return true;
    }

    override public bool SetRangeOffset(double offset) {
      m_info.RangeOffset = offset;
      return true;
    }

    override public bool SetCurrents(double move, double hold) {
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return false;
      }
      // The currents are stored before the disabled check, so a later Configure sends them even
      // when they cannot be sent now.
      info.MoveCurrent = move;
      info.HoldCurrent = hold;
      if (IsDisabled) {
        return true;
      }
      string cmd = "m" + move + "h" + hold;
      return m_stageCom.SendCommand(info, cmd);
    }

    /// <summary>
    /// Asks the stage to return the current stage position
    /// </summary>
    /// <returns>the position in micros</returns>
    override public double GetPosition() {
      if (IsDisabled) {
        return 0.0;
      }
      return this.AbsoluteMotorPos2Um(m_stageCom.ReadPosition(m_info));
    }

    /// <summary>
    /// Get whether the stage is moving
    /// </summary>
    /// <returns></returns>
    override public bool IsMoving() {
      if (IsDisabled) {
        return false; //consider a disabled axis to be not moving
      }
      // A clear 32 bit in the state value is read as moving. A disabled axis always reads as not
      // moving, so the polling loops in Initialize end at once.
      return ((m_stageCom.ReadState(m_info) & 32) == 0);
    }

    override public bool IsStopped() {
      return !IsMoving();
    }

    /// <summary>
    /// Returns the connection state of the stage: the axis index followed by
    ///    DISABLED     = disabled
    ///    NOTCONNECTED = not communicating
    ///    #            = the absolute motor position
    /// </summary>
    /// <returns></returns>
    override public string GetHardwareStateString() {
      // The result begins with the axis index. NOTCONNECTED is appended when the link is down, and
      // DISABLED when the index is 0.
      string ret = m_info.Index.ToString();
      if (ConnectionValid()) {
        if (m_info.Index != 0) {
          MOTORINFO_IR6455 info = m_info as MOTORINFO_IR6455;
          if (null != info) {
            /// Calculate the position for viewing accuracy
            int pos = info.Um2AbsoluteMotorPos(GetPosition());
            if (pos == 0) {
              /// If our position is 0 then display "UNINITIALIZED"
              Random r = new Random();
              ret += "UNINITIALIZED" + (r.NextDouble() * r.NextDouble()).ToString();
            }
            else {
              ret += pos.ToString();
            }
          }
        }
        else {
          ret += "DISABLED";
        }
      }
      else {
        ret += "NOTCONNECTED";
      }
      return ret;
    }

    #endregion

    /// <summary>
    /// Microns to microstep conversion
    /// </summary>
    /// <param name="um"></param>
    /// <returns></returns>
    private int Um2MicroSteps(double um) {
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return 0;
      }
      return info.Um2MicroSteps(um);
    }

    private double MicroSteps2Um(int uSteps) {
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return 0.0;
      }
      return info.MicroSteps2Um(uSteps);
    }

    private int Um2AbsoluteMotorPos(double umPos) {
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return 0;
      }
      return info.Um2AbsoluteMotorPos(umPos);
    }

    private double AbsoluteMotorPos2Um(int motorPos) {
      MOTORINFO_ALLMOTION info = m_info as MOTORINFO_ALLMOTION;
      if (null == info) {
        return 0.0;
      }
      return info.AbsoluteMotorPos2Um(motorPos);
    }

    internal override StageCom StageCom {
      get {
        return this.m_stageCom;
      }
    }

    protected StageComAllMotion m_stageCom;
  }
}
