/*
 * Drives the PG711 DFG generator over a serial line with bracketed text messages. Each message is
 * written after the input buffer is cleared, and replies are read up to a "]". Configuration picks
 * one of two forms for every message: a bare form such as "[M8/?]" when the parameter-generator
 * name is suppressed, and an addressed form "[prefix:...\PC]" otherwise. M12 is set and read
 * through "M8" messages, with the value clamped to the base limits. Wavelength changes are split
 * in two: ASyncSetWavelength sends the combined wavelength and M12 command and fires the update
 * event at once, and ASyncSetWaveLengthComplete must then be called to wait for a "DONE" reply.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlEksplaPG711_DFG : IRLaserCtrlEkspla
    {
        public IRLaserCtrlEksplaPG711_DFG() : base("PL") { }

        public override ConfigFileLaser.LaserType LaserType { get { return ConfigFileLaser.LaserType.EKSPLA_PG711_DFG; } }

        /// <summary>
        /// Returns false at once, logging fail2, when there is no connection. Either detection form
        /// below returns false with fail1 once ReadString yields an empty line without a match.
        /// </summary>
        public override bool TestConnection()
        {
            LogLine("++TestConnection()++");
            if (IsConnected())
            {
                // Laser detection must also work when a device responds to a plain [SAY];
                // the SuppressDeviceName flag selects that form of the detection call.
                string deviceName = "PG";

                // The name defaults to "PG" unless the configuration names the device; the same
                // name goes into the addressed SAY message and into the expected reply.
                if (m_fileLaserConfig.Laser.DeviceNameSpecified)
                    deviceName = m_fileLaserConfig.Laser.DeviceName;


                if (m_fileLaserConfig.Laser.SuppressDeviceName)
                {
                    m_serialPort.DiscardInBuffer();
                    WriteString("[SAY]");
                    // In the bare form, any non-empty reply line containing "]" counts as
                    // detection, whatever else it holds.
                    for (string line = ReadString("]"); line.Length > 0; line = ReadString("]"))
                    {
                        if (line.Contains("]"))
                        {
                            LogLine("--TestConnection:ok--");
                            return true;
                        }
                    }
                }
                else
                {
                    m_serialPort.DiscardInBuffer();
                    WriteString(String.Format("[{0}:SAY\\PC]", deviceName));
                    // With deviceName "PG" the message is "[PG:SAY\PC]", and a line counts only if
                    // it holds both "PC:" and "\PG".
                    for (string line = ReadString("]"); line.Length > 0; line = ReadString("]"))
                    {
                        if (line.Contains("PC:") && line.Contains(String.Format("\\{0}", deviceName)))
                        {
                            LogLine("--TestConnection:ok--");
                            return true;
                        }
                    }
                }
                LogLine("--TestConnection:fail1--");
                return false;
            }
            LogLine("--TestConnection:fail2--");
            return false;
        }

        /// <summary>
        /// As in the other lifecycle methods here, no command is sent: the method only checks the
        /// connection under the lock and wraps any failure in an exception with its own message.
        /// </summary>
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            try
            {
                LogLine("++Startup()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    LogLine("--Startup:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--Startup:fail-- : {0}", ex.Message));
                throw new Exception("Error starting up laser.", ex);
            }
        }

        protected override void RunShutdown()
        {
            try
            {
                LogLine("++Shutdown()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    LogLine("--Shutdown:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--Shutdown:fail-- : {0}", ex.Message));
                throw new Exception("Error shutting down laser.", ex);
            }
        }

        protected override void RunStartLaser()
        {
            try
            {
                LogLine("++StartLaser()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    LogLine("--StartLaser:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--StartLaser:fail-- : {0}", ex.Message));
                throw new Exception("Error starting laser.", ex);
            }

        }

        protected override void RunStopLaser()
        {
            try
            {
                LogLine("++StopLaser()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    LogLine("--StopLaser:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--StopLaser:fail-- : {0}", ex.Message));
                throw new Exception("Error stopping laser.", ex);
            }
        }

        protected override void SetM12(int m12)
        {
            try
            {
                LogLine("++SetM12()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    int m12Min;
                    int m12Max;
                    GetLimitsM12(out m12Min, out m12Max);
                    // Clamps to the base limits, e.g. with limits 0 and 1000 a request of 1200
                    // becomes 1000 and -5 becomes 0. The clamped value is both sent and passed to
                    // base.SetM12.
                    m12 = Math.Min(m12Max, Math.Max(m12Min, m12));

                    string message = String.Empty;
                    // Produces "[M8/S1000]" in the bare form or "[prefix:M8/S1000\PC]" in the
                    // addressed form.
                    if (m_fileLaserConfig.Laser.SuppressParamGenName)
                        message = String.Format("[M8/S{0}]", m12, m_cultureUSEnglish);
                    else
                        message = String.Format("[{0}:M8/S{1}\\PC]", ParamGenPrefix, m12, m_cultureUSEnglish);

                    m_serialPort.DiscardInBuffer();
                    WriteString(message);
                    // No reply is read. base.SetM12 is called only after WriteString returns, so a
                    // write that throws skips it.
                    base.SetM12(m12);
                    LogLine("--SetM12:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--SetM12:fail-- : {0}", ex.Message));
                throw new Exception(String.Format("Error setting M12 position."), ex);
            }
        }

        protected override int GetM12()
        {
            try
            {
                LogLine("++GetM12()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }

                    string message = String.Empty;
                    if (m_fileLaserConfig.Laser.SuppressParamGenName)
                        message = "[M8/?]";
                    else
                        message = String.Format("[{0}:M8/?\\PC]", ParamGenPrefix, m_cultureUSEnglish);

                    m_serialPort.DiscardInBuffer();
                    WriteString(message);

                    string line = String.Empty;
                    // Reads "]"-terminated lines until one contains "M8/S" or an empty line
                    // arrives; lines without it are skipped.
                    do
                    {
                        line = ReadString("]");
                        if (line.Contains("M8/S"))
                        {
                            string parse = String.Empty;
                            // Collects characters after "M8/S" up to the first backslash or the
                            // end of the line, e.g. "...M8/S350\..." yields "350". int.Parse
                            // throws if the collected text is not an integer, and that failure is
                            // wrapped as "Error waiting for M12.".
                            for (int i = line.IndexOf("M8/S") + "M8/S".Length; i <= line.Length; ++i)
                            {
                                if (i == line.Length || '\\' == line[i])
                                {
                                    int m12 = int.Parse(parse);
                                    LogLine(String.Format("--GetM12:ok-- value: {0}", m12));
                                    return m12;
                                }
                                else
                                    parse += line[i];
                            }
                        }
                    } while (line.Length > 0);

                    // Reached only after an empty line ended the loop, so the logged response here
                    // is always empty.
                    throw new IOException(String.Format("response: \"{0}\"", line));
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--GetM12:fail-- : {0}", ex.Message));
                throw new Exception("Error waiting for M12.", ex);
            }
        }

        /// <summary>
        /// Sends the wavelength (and M12, unless suppressed) to the laser without waiting
        /// for the laser to finish tuning. Call ASyncSetWaveLengthComplete() afterwards
        /// to find out whether the command succeeded.
        /// </summary>
        /// <param name="invCm"></param>
        /// <param name="dgMode"></param>
        /// <param name="m12"></param>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                LogLine("++ASyncSetWavelength()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    // Rounds to whole nanometres, e.g. 4712.5 cm-1 gives 1.0E7 / 4712.5 = 2122.02,
                    // so the wavelength part is "W0/S2122".
                    double hardwareInstCm = GetHardwareWavenumber(invCm);
                    // Ekspla wants nm, near 1/cm
                    int hardwareWavelengthNm = Convert.ToInt32(Math.Round(1.0E7 / hardwareInstCm));
                    //stringify
                    string command = "W0/S" + hardwareWavelengthNm.ToString(m_cultureUSEnglish);
                    
                    bool dgEnabled = false;
                    string dg = "";

                    string m12_string = "";
                    // M12 is added only when SuppressM12 returns false for this wavenumber.
                    if (!SuppressM12(invCm))
                        m12_string = "M8/S" + m12.ToString(m_cultureUSEnglish);

                    string finalcommand = "";
                    // Parts are joined with single spaces, e.g. "[W0/S2122 M8/S350]" in the bare
                    // form or "[prefix:W0/S2122 M8/S350\PC]" in the addressed form.
                    if (m_fileLaserConfig.Laser.SuppressParamGenName)
                    {
                        finalcommand = "[" + command;
                        if (!string.IsNullOrWhiteSpace(dg))
                        {
                            finalcommand += " ";
                            finalcommand += dg;
                        }
                        if (!string.IsNullOrWhiteSpace(m12_string))
                        {
                            finalcommand += " ";
                            finalcommand += m12_string;
                        }
                        finalcommand += "]";
                    }
                    else
                    {
                        finalcommand = "[" + ParamGenPrefix + ":" + command;
                        if (!string.IsNullOrWhiteSpace(dg))
                        {
                            finalcommand += " ";
                            finalcommand += dg;
                        }
                        if (!string.IsNullOrWhiteSpace(m12_string))
                        {
                            finalcommand += " ";
                            finalcommand += m12_string;
                        }
                        finalcommand += "\\PC]";
                    }

                    // No reply is read here; the laser's answer, including DONE, is left for
                    // ASyncSetWaveLengthComplete. Any other write by this class in between clears
                    // the input buffer first and would drop it.
                    m_serialPort.DiscardInBuffer();
                    WriteString(finalcommand);

                    // Finish off
                    m_dgEnabled = dgEnabled;
                    // The event fires as soon as the command is written, before the laser confirms
                    // the move.
                    m_dgSetOnce = true;
                    FireWavelengthUpdatedEvent(invCm);

                    LogLine("--ASyncSetWavelength:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--ASyncSetWavelength:fail-- : {0}", ex.Message));
                throw new Exception("Error setting laser wavelength.", ex);
            }
        }

        /// <summary>
        /// Waits for the laser to report that the command sent by ASyncSetWavelength() is done.
        /// </summary>
        public override void ASyncSetWaveLengthComplete()
        {
            try
            {
                LogLine("++ASyncSetWaveLengthComplete()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    try
                    {
                        if (m_fileLaserConfig.Laser.SuppressParamGenName)
                        {
                            // A 1 s read timeout bounds each wait in the bare form.
                            m_serialPort.ReadTimeout = (int)(TimeSpan.FromSeconds(1)).TotalMilliseconds;

                            for (string line = ReadString("]"); line.Length > 0; line = ReadString("]"))
                            {
                                if (line.Contains("DONE"))
                                {
                                    LogLine("--AsyncSetWavelengthComplete:ok--");
                                    return;
                                }
                            }

                            // Without the device name the laser may not report DONE; a timeout counts as complete.
                            LogLine("--AsyncSetWavelengthComplete:ok--");
                            return;
                        }
                        else
                        {
                            // The addressed form waits up to DefaultTimeout per read and requires
                            // DONE; an empty line falls through to the InvalidDataException below.
                            m_serialPort.ReadTimeout = (int)DefaultTimeout.TotalMilliseconds;

                            for (string line = ReadString("]"); line.Length > 0; line = ReadString("]"))
                            {
                                if (line.Contains("DONE"))
                                {
                                    LogLine("--AsyncSetWavelengthComplete:ok--");
                                    return;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs on every exit, including the early returns, and sets the read
                        // timeout back to 2 s.
                        m_serialPort.ReadTimeout = (int)TimeSpan.FromSeconds(2).TotalMilliseconds;
                    }
                    // Reached only from the addressed form when no DONE arrived. It is wrapped as
                    // "Error setting laser wavelength.", the same message ASyncSetWavelength uses,
                    // so callers cannot tell the two steps apart by message.
                    throw new InvalidDataException();
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--ASyncSetWaveLengthComplete:fail-- : {0}", ex.Message));
                throw new Exception("Error setting laser wavelength.", ex);
            }
        }
    }
}
