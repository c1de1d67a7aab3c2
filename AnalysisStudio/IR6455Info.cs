using Lorvovia.Ir6455Usb;

namespace AnalysisStudio
{
    /// <summary>
    /// The IR-6455 controller firmware and FPGA versions this program works with, and the versions a controller reports.
    /// </summary>
    class IR6455Info
    {
        /// <summary>
        /// Firmware build the program requires.
        /// </summary>
        public const int RequiredFirmwareVersion = 1;

        /// <summary>
        /// FPGA version the program requires.
        /// </summary>
        public const int RequiredFpgaVersion = 1;

        /// <summary>
        /// Firmware builds below this one can't update the FPGA themselves: the controller is power cycled first.
        /// </summary>
        public const int FirmwareFeatureLimit = 1;

        /// <summary>
        /// The controller's firmware build (the last number of major.minor.build), -1 when it can't be read.
        /// </summary>
        public static int GetFirmwareVersion(Ir6455Usb usb)
        {
            // Every exception from the query lands in the catch, not only a failed read.
            try
            {
                int major, minor, build;
                usb.getVersion(out major, out minor, out build);
                // Only the build number is compared; major and minor are read and dropped.
                return build;
            }
            catch
            {
                // -1 is below both RequiredFirmwareVersion and FirmwareFeatureLimit.
                return -1;
            }
        }

        /// <summary>
        /// The controller's FPGA version (the last number of major.minor), -1 when it can't be read.
        /// </summary>
        public static int GetFpgaVersion(Ir6455Usb usb)
        {
            try
            {
                int major, minor;
                usb.getFpgaVersion(out major, out minor);
                // Only the minor number counts as the FPGA version; major is dropped.
                return minor;
            }
            catch
            {
                // -1 is below RequiredFpgaVersion.
                return -1;
            }
        }
    }
}
