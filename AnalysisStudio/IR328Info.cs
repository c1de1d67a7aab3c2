/*
 * Gives the firmware version the IR328 must run and the version the device reports, both as
 * doubles so callers can compare them.
 */
using Lorvovia.IR328;

namespace AnalysisStudio
{
    class IR328Info
    {
        public const int firmwareMajorVersion = 3;
        public const int firmwareMinorVersion = 1;

        public static double RequiredFirmwareVersion
        {
            // Builds "3.1" and parses it with the current culture's number format.
            get { return System.Convert.ToDouble(string.Format("{0}.{1}", firmwareMajorVersion, firmwareMinorVersion)); }
        }

        public static double GetFirmwareVersion(IR328Serial ser)
        {
            return System.Convert.ToDouble(ser.GetVersion());
        }
    }
}
