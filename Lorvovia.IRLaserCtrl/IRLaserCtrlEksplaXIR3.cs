/*
 * Drives a laser over a serial link by building bracketed text commands for the M5 parameter
 * (exposed here as M12) and for wavelength changes, then sending them through the base class's
 * port helpers. Every operation logs its entry, locks the instance, checks the connection,
 * discards stale input, writes its command and wraps any failure in a new exception that keeps the
 * original as inner. The SuppressParamGenName setting chooses between bare commands and commands
 * carrying the generator prefix plus a trailing "\PC". The wavelength setter remembers the DG
 * state it last sent, so the F2 field is resent only when that state changes.
 */
using System;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlEksplaXIR3 : IRLaserCtrlEkspla
    {
        public IRLaserCtrlEksplaXIR3()
            : base()
        {
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get
            {
                return ConfigFileLaser.LaserType.EKSPLA_NT277_XIR3;
            }
        }

        protected override void SetM12(int m12)
        {
            try
            {
                LogLine("++SetM12()++");
                lock (this)
                {
                    if (!this.IsConnected())
                    {
                        throw new Exception("No serial connection.");
                    }
                    int low, high;
                    this.GetLimitsM12(out low, out high);
                    // Clamps the request into the hardware limits, e.g. with limits 0..100 a
                    // request of 150 becomes 100 and -5 becomes 0.
                    m12 = Math.Min(high, Math.Max(low, m12));
                    string cmd = string.Empty;
                    if (this.m_fileLaserConfig.Laser.SuppressParamGenName)
                    {
                        cmd = string.Format("[M5/S{0}]", m12, this.m_cultureUSEnglish);
                    }
                    else
                    {
                        cmd = string.Format("[{0}:M5/S{1}\\PC]", this.ParamGenPrefix, m12, this.m_cultureUSEnglish);
                    }
                    // Dropping pending input keeps later reads from picking up replies to earlier
                    // commands.
                    this.m_serialPort.DiscardInBuffer();
                    this.WriteString(cmd);
                    // The base implementation runs only after the write succeeds, so a failed
                    // write skips it.
                    base.SetM12(m12);
                    LogLine("--SetM12:ok--");
                }
            }
            catch (Exception err)
            {
                this.LogLine(string.Format("--SetM12:fail-- : {0}", err.Message));
                throw new Exception("Error setting M12 position.", err);
            }
        }

        protected override int GetM12()
        {
            try
            {
                LogLine("++GetM12()++");
                lock (this)
                {
                    if (!this.IsConnected())
                    {
                        throw new Exception("No serial connection.");
                    }
                    string cmd = string.Empty;
                    if (this.m_fileLaserConfig.Laser.SuppressParamGenName)
                    {
                        cmd = "[M5/?]";
                    }
                    else
                    {
                        cmd = string.Format("[{0}:M5/?\\PC]", this.ParamGenPrefix, this.m_cultureUSEnglish);
                    }
                    this.m_serialPort.DiscardInBuffer();
                    this.WriteString(cmd);
                    string response = string.Empty;
                    // Reads replies up to "]" until one contains "M5/S"; an empty reply ends the
                    // loop and raises the IOException below.
                    do
                    {
                        response = ReadString("]");
                        if (response.Contains("M5/S"))
                        {
                            string result = string.Empty;
                            // Collects the characters after "M5/S" up to a backslash or the end of
                            // the reply, e.g. "M5/S42\PC" yields "42". The loop runs to Length
                            // inclusive so that a reply without a backslash still gets parsed;
                            // non-numeric text makes int.Parse throw into the catch.
                            for (int i = response.IndexOf("M5/S") + "M5/S".Length; i <= response.Length; i++)
                            {
                                if (i == response.Length || '\\' == response[i])
                                {
                                    int value = int.Parse(result);
                                    LogLine(string.Format("--GetM12:ok-- value: {0}", value));
                                    return value;
                                }
                                result += response[i];
                            }
                        }
                    } while (response.Length > 0);
                    throw new System.IO.IOException(string.Format("response: \"{0}\"", response));
                }
            }
            catch (Exception err)
            {
                this.LogLine(string.Format("--GetM12:fail-- : {0}", err.Message));
                throw new Exception("Error waiting for M12.", err);
            }
        }

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                LogLine("++AsyncSetWavelength()++");
                lock (this)
                {
                    #region error checking
                    if (!this.IsConnected())
                    {
                        throw new Exception("No serial connection.");
                    }
                    #endregion

                    #region write commands
                    double hardWavenumber = this.GetHardwareWavenumber(invCm);
                    // Converts the wavenumber in cm^-1 to a wavelength in nm, e.g. 2000 cm^-1
                    // gives 1.0E7 / 2000 = 5000.
                    int Wcode = System.Convert.ToInt32(Math.Round(1.0E7 / hardWavenumber));
                    string wWrite = "W0/S" + Wcode.ToString(this.m_cultureUSEnglish);

                    bool isDesiredDgActive = this.GetDesiredDGState(dgMode, hardWavenumber);
                    // Sends F2/S0 to enable DG and F2/S1 to disable it, but only a separating
                    // space when the state is unchanged and has already been sent once.
                    string dgWrite = this.m_dgEnabled == isDesiredDgActive && this.m_dgSetOnce ? " " : (isDesiredDgActive ? " F2/S0 " : " F2/S1 ");

                    // The M5 field is left out entirely when SuppressM12 is true for this
                    // wavenumber.
                    string m12Write = this.SuppressM12(invCm) ? "" : ("M5/S" + m12.ToString(this.m_cultureUSEnglish));

                    string cmd = this.m_fileLaserConfig.Laser.SuppressParamGenName ? "[" + wWrite + dgWrite + m12Write + "]" : "[" + this.ParamGenPrefix + ":" + wWrite + dgWrite + m12Write + "\\PC]";
                    this.m_serialPort.DiscardInBuffer();
                    this.WriteString(cmd);

                    // The DG flags change only after a successful write, so a failed send leaves
                    // them as they were and the next call resends F2.
                    this.m_dgEnabled = isDesiredDgActive;
                    this.m_dgSetOnce = true;
                    // The event fires once the command is written, without waiting for the laser
                    // to confirm the new wavelength.
                    this.FireWavelengthUpdatedEvent(invCm);
                    LogLine("--AsyncSetWavelength:ok--");
                    #endregion
                }
            }
            catch (Exception err)
            {
                this.LogLine(string.Format("--AsyncSetWavelength:fail-- : {0}", err.Message));
                throw new Exception("Error setting laser wavelength.", err);
            }
        }
    }
}
