/*
 * Drives an IR laser over a serial link by sending bracketed ASCII frames such as "[NL:START\PC]"
 * and reading reply frames up to a closing ']' until one echoes the command body. Startup,
 * shutdown, emission on/off and the echo test each clear pending input, send one frame and loop
 * until a matching reply or an empty read; an empty read ends in an exception, wrapped with a
 * context message. Wavelength changes are split in two: ASyncSetWavelength sends the frame and
 * returns, and ASyncSetWaveLengthComplete later waits for "DONE". Device I/O runs under
 * lock(this), and M12 and DG values are also mirrored in base-class state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlEkspla : IRLaserCtrlSerial
    {
        /// <summary>
        /// Default device name placed in command frames; used only when the laser config does not
        /// specify DeviceName.
        /// </summary>
        private string m_commandPrefix = "NL";
        /// <summary>
        /// Default parameter-generator name for wavelength and M12 frames; used only when the
        /// config does not specify ParamGenName.
        /// </summary>
        private string m_paramGenPrefix = "PG";

        public IRLaserCtrlEkspla() { }        

        /// <summary>
        /// Replaces the default device name, but a DeviceName in the config still wins (see
        /// CommandPrefix).
        /// </summary>
        public IRLaserCtrlEkspla(string commandPrefix)
		{
            m_commandPrefix = commandPrefix;
        }

        /// <summary>
        /// The config value has priority over the field; with no DeviceName and the default field,
        /// the echo test sends "[NL:ECHO\PC]".
        /// </summary>
        protected string CommandPrefix {get {return m_fileLaserConfig.Laser.DeviceNameSpecified ? m_fileLaserConfig.Laser.DeviceName : m_commandPrefix; } }
        protected string ParamGenPrefix { get { return m_fileLaserConfig.Laser.ParamGenNameSpecified ? m_fileLaserConfig.Laser.ParamGenName : m_paramGenPrefix; } }

        public override ConfigFileLaser.LaserType LaserType { get { return ConfigFileLaser.LaserType.EKSPLA_NT277; } }

        #region TestConnection
        /// <summary>
        /// Returns true only when a reply contains "PC:ECHO\&lt;prefix&gt;", the sent frame with
        /// source and target swapped. Returns false when the port is not connected or when reads
        /// run dry first.
        /// </summary>
        public override bool TestConnection()
        {
            LogLine("++TestConnection()++");

            if (IsConnected())
            {
                // Stale bytes are dropped first so that a leftover reply from an earlier command
                // cannot be taken as this echo.
                m_serialPort.DiscardInBuffer();
                WriteString(string.Format("[{0}:ECHO\\PC]", CommandPrefix));
                // An empty string from ReadString is treated as "no more data" and ends the loop;
                // any non-matching frame is skipped.
                for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                {
                    if (rsp.Contains(string.Format("PC:ECHO\\{0}", CommandPrefix)))
                    {
                        LogLine("--TestConnection:ok--");
                        return true;
                    }
                }

                LogLine("--TestConnection:fail1--");
                return false;
            }

            LogLine("--TestConnection:fail2--");
            return false;
        }
        #endregion

        #region Startup
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            try
            {
                LogLine("++Startup()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    try
                    {
                        // StopLaser runs both before START and in the finally block, so emission
                        // is off going in and is left off afterwards, whether START succeeds or
                        // fails.
                        StopLaser();    // ensure laser is off

                        m_serialPort.DiscardInBuffer();
                        WriteString(string.Format("[{0}:START\\PC]", CommandPrefix));
                        for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                        {
                            if (rsp.Contains(string.Format("{0}:START\\PC", CommandPrefix)))
                            {
                                LogLine("--Startup:ok--");
                                return;
                            }
                        }

                        // Reached only when reads ran out without the START echo; the outer catch
                        // logs it and wraps it.
                        throw new System.IO.InvalidDataException();
                    }
                    finally
                    {
                        // The finally also runs after the successful return above, so a completed
                        // startup always ends with a stop command sent.
                        StopLaser();    // ensure laser is off
                    }
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--Startup:fail-- : {0}", xcp.Message));
                // The original exception is kept as the inner exception; callers see only the
                // generic message at the top level.
                throw new Exception("Error starting up laser.", xcp);
            }
        }
        #endregion

        #region Shutdown
        protected override void RunShutdown()
        {
            try
            {
                LogLine("++Shutdown()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    m_serialPort.DiscardInBuffer();
                    // Same request/echo pattern as startup, with the STOP body; there is no
                    // StopLaser call here.
                    WriteString(string.Format("[{0}:STOP\\PC]", CommandPrefix));
                    for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                    {
                        if (rsp.Contains(string.Format("{0}:STOP\\PC", CommandPrefix)))
                        {
                            LogLine("--Shutdown:ok--");
                            return;
                        }
                    }

                    throw new System.IO.InvalidDataException();
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--Shutdown:fail-- : {0}", xcp.Message));
                throw new Exception("Error shutting down laser.", xcp);
            }
        }
        #endregion

        #region StartLaser
        protected override void RunStartLaser()
        {
            try
            {
                LogLine("++StartLaser()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    m_serialPort.DiscardInBuffer();
                    // E0/S2 is the value sent to turn emission on; the reply must echo the same
                    // "<prefix>:E0/S2\PC" body.
                    WriteString(string.Format("[{0}:E0/S2\\PC]", CommandPrefix));
                    for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                    {
                        if (rsp.Contains(string.Format("{0}:E0/S2\\PC", CommandPrefix)))
                        {
                            LogLine("--StartLaser:ok--");
                            return;
                        }
                    }

                    throw new System.IO.InvalidDataException();
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--StartLaser:fail-- : {0}", xcp.Message));
                throw new Exception("Error starting laser.", xcp);
            }
        }
        #endregion

        #region StopLaser
        protected override void RunStopLaser()
        {
            try
            {
                LogLine("++StopLaser()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    m_serialPort.DiscardInBuffer();
                    // E0/S0 is the value sent to turn emission off, confirmed the same way as in
                    // RunStartLaser.
                    WriteString(string.Format("[{0}:E0/S0\\PC]", CommandPrefix));
                    for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                    {
                        if (rsp.Contains(string.Format("{0}:E0/S0\\PC", CommandPrefix)))
                        {
                            LogLine("--StopLaser:ok--");
                            return;
                        }
                    }

                    throw new System.IO.InvalidDataException();
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--StopLaser:fail-- : {0}", xcp.Message));
                throw new Exception("Error stopping laser.", xcp);
            }
        }
        #endregion

        /// <summary>
        /// Orders the active stages by Max descending and takes the first, i.e. the stage with the
        /// largest Max. It then tests whether that stage's DGEnabled set contains the wavenumber,
        /// using exact double equality. First() throws when there are no active stages.
        /// </summary>
        protected virtual bool IsDGSpecified(double invCm)
        {
            // use first of the "active" laser stages to determine DG association

            LaserStage lowLaserStage = (from laserStage in new List<LaserStage>(ActiveLaserStages) orderby laserStage.Max descending select laserStage).First();
            return lowLaserStage.DGEnabled.Contains(invCm);
        }

        /// <summary>
        /// ON and OFF force the state. DEFAULT, and any unlisted value, falls back to the per-stage
        /// configuration through IsDGSpecified.
        /// </summary>
        protected virtual bool GetDesiredDGState(DGMode dgMode, double invCm)
        {
            switch (dgMode)
            {
                case DGMode.ON:
                    return true;
                case DGMode.OFF:
                    return false;
                case DGMode.DEFAULT:
                default:
                    return IsDGSpecified(invCm);
            }
        }

        #region DGMode
        /// <summary>
        /// DG mode is advertised as supported; setting and reading the mode are passed to the base
        /// class unchanged.
        /// </summary>
        protected override bool SupportsDGMode {get { return true; } }

        protected override void SetDGMode(DGMode dgMode)
        {
            base.SetDGMode(dgMode);
        }

        public override DGMode GetDGMode()
        {
            return base.GetDGMode();
        }
        #endregion

        #region M12
        /// <summary>
        /// M12 is supported unless the laser config sets Suppress_m12.
        /// </summary>
        protected override bool SupportsM12 { get { return !m_fileLaserConfig.Laser.Suppress_m12; } }

        protected override void SetM12(int m12)
        {
            try
            {
                LogLine("++SetM12()++");

                // Checked before taking the lock, so a disabled M12 fails without touching the
                // port.
                if (!SupportsM12) { throw new Exception("Support for M12 is disabled in laser configuration."); }

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    int minM12;
                    int maxM12;
                    GetLimitsM12(out minM12, out maxM12);

                    // Clamps into the limits from GetLimitsM12; for example 40000 becomes 32000
                    // and -50000 becomes -32000.
                    m12 = Math.Min(maxM12, Math.Max(minM12, m12));

                    string command = string.Empty;
                    // With SuppressParamGenName the frame is bare, e.g. "[M4/S1500]"; otherwise it
                    // is addressed, e.g. "[PG:M4/S1500\PC]".
                    if (m_fileLaserConfig.Laser.SuppressParamGenName)
                    {
                        // S parameter must be zero-terminated.
                        command = string.Format("[M4/S{0}]", m12, m_cultureUSEnglish); // no "PC:" header or trailer
                    }
                    else
                    {
                        command = string.Format("[{0}:M4/S{1}\\PC]", ParamGenPrefix, m12, m_cultureUSEnglish); // S parameter must be zero-terminated.
                    }

                    m_serialPort.DiscardInBuffer();
                    WriteString(command);
                    // No reply is read. The base call records the clamped value so the stored
                    // position matches what was sent; completion is checked separately through
                    // WaitM12Complete.
                    base.SetM12(m12);   // do not wait, but update mirror internal position variable

                    LogLine("--SetM12:ok--");
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--SetM12:fail-- : {0}", xcp.Message));
                throw new Exception("Error setting M12 position.", xcp);
            }
        }

        /// <summary>
        /// Sends an M4 query and scans replies for "M4/S". It parses the characters after that
        /// marker up to a backslash or the end of the string, so "PG:M4/S-1200\PC" yields -1200. A
        /// non-numeric value makes Int32.Parse throw, which is wrapped like any other failure.
        /// </summary>
        protected override int GetM12()
        {
            try
            {
                LogLine("++GetM12()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    string command = string.Empty;
                    if (m_fileLaserConfig.Laser.SuppressParamGenName)
                    {
                        command = string.Format("[M4/S?]");
                    }
                    else
                    {
                        command = string.Format("[{0}:M4/?\\PC]", ParamGenPrefix, m_cultureUSEnglish);
                    }

                    m_serialPort.DiscardInBuffer();
                    WriteString(command);

                    string rsp = string.Empty;
                    do
                    {
                        rsp = ReadString("]");
                        if (rsp.Contains("M4/S"))
                        {
                            string temp = string.Empty;
                            // The bound is <= Length so that reaching the end of the string also
                            // ends the number; the index is compared with Length before rsp[i] is
                            // read.
                            for (int i = rsp.IndexOf("M4/S") + "M4/S".Length; i <= rsp.Length; i++)
                            {
                                if (i == rsp.Length || '\\' == rsp[i])
                                {
                                    int value = Int32.Parse(temp);
                                    LogLine(string.Format("--GetM12:ok-- value: {0}", value));
                                    return value;
                                }

                                temp += rsp[i];
                            }
                        }
                    }
                    while (rsp.Length > 0);

                    // Only reached after an empty read, so the logged response is the empty
                    // string.
                    throw new System.IO.IOException(string.Format("response: \"{0}\"", rsp));
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--GetM12:fail-- : {0}", xcp.Message));
                throw new Exception("Error waiting for M12.", xcp);
            }
        }

        /// <summary>
        /// The limits are fixed at ±32000, independent of configuration.
        /// </summary>
        protected override void GetLimitsM12(out int minM12, out int maxM12)
        {
            minM12 = -32000;
            maxM12 = 32000;
        }

        /// <summary>
        /// Sends a SAY frame on every pass and returns when a reply contains "READY". Between
        /// passes it waits up to 50 ms on cxEvent, which both paces polling and allows
        /// cancellation; with no event the polls run back-to-back. An expired deadline throws
        /// TimeoutException, and an empty reply ends the loop. After the loop, a set cxEvent
        /// returns quietly; otherwise an IOException is thrown.
        /// </summary>
        public override void WaitM12Complete(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null)
        {
            try
            {
                LogLine("++WaitM12Complete()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    string command = string.Format("[{0}:SAY\\PC]", CommandPrefix, m_cultureUSEnglish);

                    m_serialPort.DiscardInBuffer();

                    string rsp = string.Empty;
                    // The deadline is tested only after a non-READY reply, so a READY that arrives
                    // late on the last pass still counts as success.
                    DateTime swatch = DateTime.Now + timeout;
                    do
                    {
                        WriteString(command);
                        rsp = ReadString("]");

                        if (rsp.Contains("READY"))
                        {
                            LogLine(string.Format("--WaitM12Complete:ok-- response: {0}", rsp));
                            return; // laser is ready
                        }

                        if (DateTime.Now >= swatch) { throw new TimeoutException(); }
                    }
                    while (!(cxEvent != null && cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) && rsp.Length > 0);

                    // if we didn't finish, it's an error
                    if (cxEvent == null || !cxEvent.WaitOne(0)) { throw new IOException(string.Format("response: \"{0}\"", rsp)); }
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--WaitM12Complete:fail-- : {0}", xcp.Message));
                throw new Exception("Error waiting for M12.", xcp);
            }
        }
        #endregion

        #region EmitMode
        // While the IR unit may have an EXTERNAL sync capability
        // the laser head being used does NOT; thus, we return INTERNAL here.
        public override EmitMode GetEmitMode()
        {
            try
            {
                // A fixed value is returned; the try/catch cannot trigger on this body.
                return EmitMode.InternalPulse;
            }
            catch (Exception xcp) 
            {
                LogLine(xcp);
                LogLine("--GetEmitMode:fail--");
                throw new Exception("Failed to determine laser emit mode.", xcp);
            }
        }

        public override IEnumerable<EmitMode> SupportedEmitModes { get { return new EmitMode[1]; } }
        #endregion

        #region wavenuber I/F
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                LogLine("++ASyncSetWavelength()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    // The requested wavenumber is converted to the hardware wavenumber first, and
                    // both the W0 value and the DG decision use that converted value.
                    double temp = GetHardwareWavenumber(invCm);
                    // Converts cm⁻¹ to a rounded integer wavelength: 1e7 / 1600 = 6250 and 1e7 /
                    // 2000 = 5000.
                    int val = Convert.ToInt32(Math.Round(10000000 / temp));
                    string w = @"W0/S" + val.ToString(m_cultureUSEnglish);

                    bool isDGDesired = GetDesiredDGState(dgMode, temp);
                    // The F2 field is sent only on the first call or when the desired DG state
                    // changes; otherwise a single space keeps W0 and M4 separated. Desired DG on
                    // sends F2/S0, and desired off sends F2/S1.
                    string dg = (m_dgEnabled == isDGDesired && m_dgSetOnce) ? " " : (isDGDesired ? " F2/S0 " : " F2/S1 ");

                    // M4 is appended only when val exceeds 4475, i.e. roughly below 2234 cm⁻¹, and
                    // SuppressM12 is false for this wavenumber. m12 is sent as given, without the
                    // clamp SetM12 applies. Example: 1600 cm⁻¹, DG off, first call, m12=100 gives
                    // "[PG:W0/S6250 F2/S1 M4/S100\PC]".
                    string m = (val > 4475 && !SuppressM12(invCm)) ? "M4/S" + m12.ToString(m_cultureUSEnglish) : "";
                    string command = m_fileLaserConfig.Laser.SuppressParamGenName ? "[" + w + dg + m + "]" : "[" + ParamGenPrefix + ":" + w + dg + m + "\\PC]";                                  // "PC:" ignored and added by UART driver

                    m_serialPort.DiscardInBuffer();
                    WriteString(command);
                    // The cached DG state is updated only after WriteString returns, so a failed
                    // write leaves it unchanged and the next call resends F2.
                    m_dgEnabled = isDGDesired;
                    m_dgSetOnce = true;
                    // The event reports the requested invCm, not the hardware value, and fires
                    // before the device has confirmed the move.
                    FireWavelengthUpdatedEvent(invCm);
                    LogLine("--ASyncSetWavelength:ok--");
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--ASyncSetWavelength:fail-- : {0}", xcp.Message));
                throw new System.Exception("Error setting laser wavelength.", xcp);
            }
        }

        /// <summary>
        /// Meant to follow ASyncSetWavelength: it reads frames until one contains "DONE" and fails
        /// with InvalidDataException if reads run dry first.
        /// </summary>
        public override void ASyncSetWaveLengthComplete()
        {
            try
            {
                LogLine("++ASyncSetWaveLengthComplete()++");

                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    // The read timeout is raised to DefaultTimeout for the duration of the wait,
                    // because the move can take longer than an ordinary reply.
                    m_serialPort.ReadTimeout = (int)TimeSpan.FromMilliseconds(DefaultTimeout.TotalMilliseconds).TotalMilliseconds;

                    try
                    {
                        for (string rsp = ReadString("]"); rsp.Length > 0; rsp = ReadString("]"))
                        {
                            if (rsp.Contains("DONE"))
                            {
                                LogLine("--AsyncSetWavelengthComplete:ok--");
                                return;
                            }
                        }
                    }
                    finally
                    {
                        // Restores a 2-second read timeout whatever the outcome, so later commands
                        // are not left with the long timeout.
                        m_serialPort.ReadTimeout = (int)TimeSpan.FromSeconds(2).TotalMilliseconds;
                    }

                    throw new System.IO.InvalidDataException();
                }
            }
            catch (Exception xcp)
            {
                LogLine(string.Format("--ASyncSetWaveLengthComplete:fail-- : {0}", xcp.Message));
                throw new System.Exception("Error setting laser wavelength.", xcp);
            }
        }

        #endregion

        #region ILaserCtrl (legacy)
        /// <summary>
        /// Legacy entry point: idling maps to a full Shutdown. Failures surface as exceptions, so
        /// the true return only means Shutdown did not throw.
        /// </summary>
        protected override bool IdleLaser()
        {
            LogLine("++IdleLaser--");
            Shutdown();
            return true;
        }

        /// <summary>
        /// Legacy entry point mapping activation to Startup, which leaves emission off; as with
        /// IdleLaser, errors are thrown rather than returned as false.
        /// </summary>
        protected override bool ActivateLaser()
        {
            LogLine("++ActivateLaser--");
            Startup();
            return true;
        }

        #endregion
    }
}
