using System;
using System.IO.Ports;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Interface to an Ekspla NT242 laser head.
    /// </summary>
    public class IRLaserCtrlEksplaNT242 : IRLaserCtrlSerial
    {
        /// <summary>
        /// Refer to documentation for IRLaseCtrl.LaserType.
        /// </summary>
        public override ConfigFileLaser.LaserType LaserType
        {
            get
            {
                return ConfigFileLaser.LaserType.EKSPLA_NT242;
            }
        }

        /// <summary>
        /// Olnly used for the Eksplor NT242 where connect/disconnect have to be explicit.
        /// </summary>
        /// <returns>true if connection succeeded</returns>
        public override bool TestConnection()
        {
            try
            {
                LogLine("++TestConnection()++");
                if (IsConnected())
                {
                    // Stale input is dropped so that only replies to this request are read.
                    m_serialPort.DiscardInBuffer();
                    WriteString("[SAY]");

                    // Bracket-terminated replies are read until a read comes back empty.
                    for (string in_str = ReadString("]"); in_str.Length > 0; in_str = ReadString("]"))
                    {
                        if (in_str.ToLower().Contains("ready"))
                        {

                            LogLine("--TestConnection:ok--");
                            return true;
                        }
                    }
                    // Reaching this point means no reply contained "ready", but the method still
                    // logs ok and returns true.
                    LogLine("--TestConnection:ok--");

                    // this laser doen't echo commands back. Default to true.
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
        /// Internal method to trigger the laser start sequence.
        /// </summary>
        protected override void RunStartup(System.Threading.EventWaitHandle cxEvent = null)
        {
            return;
        }

        /// <summary>
        /// Method to stop laser sequence on start up.
        /// </summary>
        protected override void RunShutdown()
        {
            return;
        }

        /// <summary>
        /// RunStartLaser() is not implemented for Ekspla laser.
        /// </summary>
        protected override void RunStartLaser()
        {
            return;
        }

        /// <summary>
        /// RunStopLaser() is not implemented for Ekspla laser.
        /// </summary>
        protected override void RunStopLaser()
        {
            return;
        }

        /// <summary>
        /// Configures the wavelength of laser output, in cm-1.
        /// Upon return from the call, if no exception is thrown, the laser output in the requested configuration
        /// is assured.
        /// </summary>
        /// <param name="invCm">desired wavelength in inverse centimeters</param>
        public override void SetWavelength(double invCm)
        {
            bool success = true;

            try
            {
                LogLine(string.Format("++SetWavelength({0} cm-1)++",invCm));

                if (!IsConnected())
                {
                    throw new Exception("No serial connection.");
                }

                // Get the hardware wavenumber.
                double nm = GetHardwareWavenumber(invCm);
                // Convert the wavenumber to the laser's wavelength units.
                int angstroms = System.Convert.ToInt32(System.Math.Round(1.0E7 / nm));

                // The number is formatted with the US-English culture, so the command text does
                // not depend on the machine's locale.
                string cmd = "[W0/S" + angstroms.ToString(m_cultureUSEnglish) + "]";

                // Send a request to start tuning to the laser head.
                lock (this)
                {
                    // While tuning, reads wait for DefaultTimeout. The finally below always sets
                    // the timeout back to a fixed 2 seconds, not to the previous value.
                    m_serialPort.ReadTimeout = (int)DefaultTimeout.TotalMilliseconds;
                    try
                    {
                        m_serialPort.DiscardInBuffer();

                        WriteString(cmd);

                        // The first reply containing DONE ends the call successfully and one
                        // containing ERROR throws. Other replies are skipped, and an empty read
                        // falls through to InvalidDataException.
                        for (string responseString = ReadString("]"); responseString.Length > 0; responseString = ReadString("]"))
                        {
                            if (responseString.Contains("DONE"))
                            {
                                // Returning here still runs both finally blocks, so the timeout is
                                // restored and, with success still true, the update event fires.
                                return;
                            }
                            else if (responseString.Contains("ERROR"))
                            {
                                throw new Exception("Ekspla laser reported an error condition.");
                            }
                        }

                        // If we got here then the laser either didn't have anything to say or there
                        // was a response to tuning that we didn't understand. We've assumed this
                        // to be an error.
                        throw new System.IO.InvalidDataException();
                    }
                    finally
                    {
                        m_serialPort.ReadTimeout = (int)System.TimeSpan.FromSeconds(2).TotalMilliseconds;
                    }
                }
            }
            catch(Exception ex)
            {
                // Clearing success stops WavelengthUpdated from firing for a failed tune.
                success = false;
                LogLine(ex);
                throw ex;
            }
            finally
            {
                // Exceptions from event handlers are only logged, so they neither replace the
                // original exception nor fail a completed tune.
                try
                {
                    if (success)
                    {
                        FireWavelengthUpdatedEvent(invCm);
                    }
                }
                catch (Exception ex)
                {
                    LogLine(ex);
                }

                LogLine(string.Format("--SetWavelength({0} cm-1):{1}--", invCm, success ? "ok" : "fail"));
            }
        }

        /// <summary>
        /// Configures the wavelength of laser output, in cm-1, and the mode multiplier applied by the DG, if one.
        /// Upon return from the call, if no exception is thrown, the laser output in the requested configuration
        /// is assured.
        /// Implementations will consult the file config to determine how oscillator control and multiplier are used.
        /// </summary>
        /// <param name="invCm">desired wavelength in inverse centimeters</param>
        public override void SetWavelength(double invCm, DGMode dgMode)
        {
            // dgMode is ignored for this head; only the wavenumber is sent.
            SetWavelength(invCm);
        }

        public override void SetWavelength(double invCm, DGMode dgMode, int m12)
        {
            // dgMode and m12 are both ignored.
            SetWavelength(invCm);
        }

        /// <summary>
        /// NotSupportedException is thrown since laser controller doesn't support it.
        /// </summary>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// NotSupportedException is thrown since laser controller doesn't support it.
        /// </summary>
        public override void ASyncSetWaveLengthComplete()
        {
            throw new System.NotSupportedException();
        }
    }
}
