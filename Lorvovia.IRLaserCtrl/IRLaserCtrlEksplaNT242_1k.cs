/*
 * Drives the NT242 laser over a serial line with slash-path text commands. Each message is written
 * with a trailing newline after the input buffer is cleared, and each reply is read up to an ETX
 * byte. TestConnection sends the id query and looks for the "nt242" token among the reply lines.
 * SetWavelength turns a wavenumber in cm-1 into whole nanometres and skips the command when a
 * readback already matches. Otherwise it sends the command and confirms it with a polling readback
 * under a longer read timeout. Startup, shutdown and start/stop only check the connection, and the
 * asynchronous wavelength calls are not supported.
 */
using System;
using System.Threading;
using System.IO.Ports;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlEksplaNT242_1k : IRLaserCtrlSerial
    {
        /// <summary>
        /// Pause between wavelength readback polls in GetWaveLengthInNM. With the 5 s limit below,
        /// this allows at most about 25 polls, and fewer when each query itself takes time.
        /// </summary>
        private int requerySleepTimeInMS = 200;
        private int requeryMaxTimeoutInSec = 5;

        /// <summary>
        /// Id query sent by TestConnection; the reply token must stay lowercase because ReceiveAcq
        /// compares it against lowercased reply lines.
        /// </summary>
        private readonly string QUERY_ID = "/id()";
        private readonly string REPLY_ID = "nt242";

        /// <summary>
        /// The read query and the set prefix share one path; the set form appends a slash and the
        /// integer nm, e.g. "/MaxiOPG/31/WaveLength/2122".
        /// </summary>
        private readonly string QUERY_GET_WAVELENGTH_NM = "/MaxiOPG/31/WaveLength";
        private readonly string COMMAND_SET_WAVELENGTH_NM = "/MaxiOPG/31/WaveLength/";

        private string GenerateSetWavelengthCommand(int wavelength)
        {
            return COMMAND_SET_WAVELENGTH_NM + wavelength.ToString(m_cultureUSEnglish); 
        }

        // "/MaxiOPG/31/WaveLength"
        //Replies "<value of wavelength in nm>nm"
        //e.g."/MaxiOPG/31/WaveLength
        //2122nm"
        public IRLaserCtrlEksplaNT242_1k()
        {
        }

        public override ConfigFileLaser.LaserType LaserType { get { return ConfigFileLaser.LaserType.EKSPLA_NT242_1k; } }


        /// <summary>
        /// Succeeds only if some reply line to the id query contains "nt242" before an empty line
        /// is read. A reply line containing "error" throws from ReceiveAcq, and that exception is
        /// logged and rethrown rather than returned as false.
        /// </summary>
        public override bool TestConnection()
        {
            try
            {
                LogLine("++TestConnection()++");

                if (SendReceiveAcq(QUERY_ID, REPLY_ID))
                {
                    LogLine("--TestConnection:sucess--");
                    return true;
                }
                else
                {
                    LogLine("--TestConnection:fail--");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogLine(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Nothing is sent to the laser here: under the instance lock it only checks the serial
        /// connection, and a missing connection is wrapped as "Error starting up laser.". Shutdown,
        /// StartLaser and StopLaser below follow the same pattern with their own messages.
        /// </summary>
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            try
            {
                LogLine("++Startup()++");
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No serial connection."); }
                    LogLine("  Startup: <do nothing>");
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
                    LogLine("  Shutdown: <do nothing>");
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
                    LogLine("  StartLaser: <do nothing>");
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
                    LogLine("  StopLaser: <do nothing>");
                    LogLine("--StopLaser:ok--");
                }
            }
            catch (Exception ex)
            {
                LogLine(String.Format("--StopLaser:fail-- : {0}", ex.Message));
                throw new Exception("Error stopping laser.", ex);
            }
        }

        /// <summary>
        /// If GetHardwareWavenumber returns 4712.5 cm-1, 1.0E7 / 4712.5 = 2122.02, which rounds to
        /// 2122 nm. A readback of 2122 skips both the command and the event. Otherwise the set
        /// command is sent, and a second readback must equal 2122 or an exception reports the
        /// actual position.
        /// </summary>
        public override void SetWavelength(double wavelengthInInvCm)
        {
            // Starts true and is cleared both when no change is needed and on any exception, so
            // the finally block fires the wavelength-updated event only after a confirmed change.
            bool wavelengthChanged = true;
            try
            {
                LogLine(String.Format("++SetWavelength({0} cm-1)++", wavelengthInInvCm));
                double hardwareInstCm = GetHardwareWavenumber(wavelengthInInvCm);
                // Ekspla wants nm. Good to get to near 1 nm (cm-1)
                int hardwareWavelengthNm = Convert.ToInt32(Math.Round(1.0E7 / hardwareInstCm));

                // Make sure we are not already at that wavelength
                if (GetWaveLengthInNM() != hardwareWavelengthNm)
                {
                    lock (this)
                    {
                        // The read timeout is raised to DefaultTimeout for the send and the
                        // confirming readback, and the finally block sets it to 2 s whether or not
                        // the check passes.
                        try
                        {
                            // It takes quite a while for the NT242 to get to the desired wavelength.  We need to adjust the timeout for this.
                            m_serialPort.ReadTimeout = (int)DefaultTimeout.TotalMilliseconds;

                            Send(GenerateSetWavelengthCommand(hardwareWavelengthNm));

                            // Query the NT242, make sure the wavelength was set.
                            int actualNm = GetWaveLengthInNM();
                            if (actualNm != hardwareWavelengthNm)
                            {
                                // The message converts actualNm back to cm-1, e.g. a readback of
                                // 2100 nm is reported as about 4761.9 cm-1.
                                throw new Exception(String.Format("Setting Wavelength to {0} cm-1 failed - laser at {1} cm-1 after command", wavelengthInInvCm, 1.0E7 / actualNm));
                            }
                        }
                        finally
                        {
                            // Restore the old timeout.
                            m_serialPort.ReadTimeout = (int)(TimeSpan.FromSeconds(2)).TotalMilliseconds;
                        }
                    }
                }
                else
                {
                    // Wavelength is already at that - no need to broadcast
                    LogLine(string.Format("--SetWavelength({0} cm-1): Already at that Wavelength, change not required--", wavelengthInInvCm));
                    wavelengthChanged = false;
                }
            }
            catch (Exception ex)
            {
                wavelengthChanged = false;
                LogLine(ex);
                throw ex;
            }
            finally
            {
                // Make sure the world knows about this.
                try
                {
                    if (wavelengthChanged)
                    {
                        // Event failures are logged and swallowed so they cannot replace the
                        // result of the set itself or skip the closing log line.
                        FireWavelengthUpdatedEvent(wavelengthInInvCm);
                    }
                }
                catch (Exception ex)
                {
                    LogLine(ex);
                }

                LogLine(string.Format("--SetWavelength({0} cm-1):{1}--", wavelengthInInvCm, wavelengthChanged ? "ok" : "fail"));
            }
        }

        /// <summary>
        /// The mode and M12 arguments are ignored; both overloads reduce to the plain wavenumber
        /// set.
        /// </summary>
        public override void SetWavelength(double invCm, DGMode dgMode)
        {
            SetWavelength(invCm);
        }

        public override void SetWavelength(double invCm, DGMode dgMode, int m12)
        {
            SetWavelength(invCm);
        }

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            throw new NotSupportedException();
        }

        public override void ASyncSetWaveLengthComplete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false without writing when disconnected or when msg is null or empty. Clearing
        /// the input buffer first keeps bytes left from an earlier reply from being read as the
        /// answer to this message. A newline is appended only when missing.
        /// </summary>
        private bool Send(string msg)
        {
            if (!IsConnected() || msg == null || msg.Length == 0)
            {
                return false;
            }

            m_serialPort.DiscardInBuffer();
            WriteString(msg.EndsWith("\n") ? msg : (msg + "\n"));
            return true;
        }

        private string Receive()
        {
            // The line terminator for the NT242 is an ETX (3).
            return ReadString("\x003");
        }

        /// <summary>
        /// Scans reply lines, starting with the one already read, until an empty line. The error
        /// check runs before the match, so a line containing both "error" and acq throws rather
        /// than succeeding.
        /// </summary>
        private bool ReceiveAcq(string acq)
        {
            string line = Receive();

            do
            {
                LogLine(string.Format("--received line {0}", line));

                if (line.ToLower().Contains("error"))
                {
                    throw new Exception(string.Format("Ekspla laser reported an error condition, {0}", line));
                }
                else if (line.ToLower().Contains(acq))
                {
                    LogLine(string.Format("--received correct acq {0}--", acq));
                    return true;
                }

                line = Receive();
            } while (line.Length > 0);

            return false;
        }

        /// <summary>
        /// Short-circuits: when Send refuses the message, nothing is read and the result is false.
        /// </summary>
        private bool SendReceiveAcq(string cmd, string Acq)
        {
            if (Send(cmd) && ReceiveAcq(Acq))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first ETX-terminated reply, or null without reading when Send refuses the
        /// message.
        /// </summary>
        private string SendReceive(string cmd)
        {
            if (Send(cmd))
            {
                return Receive();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Polls the wavelength query until a reply has "nm" after at least one character, e.g.
        /// "2122nm" is cut to "2122" and returns 2122. A reply without "nm", or starting with it,
        /// counts as not ready and is retried after requerySleepTimeInMS. Text before "nm" that is
        /// not an integer throws at once without retrying. Not-ready replies for the full 5 s end
        /// in "Failed querying wavelength".
        /// </summary>
        private int GetWaveLengthInNM()
        {
            DateTime giveup = DateTime.Now + TimeSpan.FromSeconds(requeryMaxTimeoutInSec);

            // Wait for the wavelength to be ready for readback, giving up after requeryMaxTimeoutInSec seconds.
            while (DateTime.Now <= giveup)
            {
                string line = SendReceive(QUERY_GET_WAVELENGTH_NM);
                int index = line.IndexOf("nm");

                if (index > 0)
                {
                    line = line.Substring(0, index);

                    int nmFromLaser;
                    if (Int32.TryParse(line, out nmFromLaser))
                    {
                        return nmFromLaser;
                    }
                    else
                    {
                        throw new Exception(string.Format("Failed parsing wavelength, received {0}", line));
                    }
                }
                else
                {
                    // The requested value is not yet ready.
                    Thread.Sleep(requerySleepTimeInMS);
                    continue;
                }
            }

            throw new Exception("Failed querying wavelength");
        }
    }
}
