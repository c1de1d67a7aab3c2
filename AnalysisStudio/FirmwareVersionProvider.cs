/*
 * Reads the controller's firmware version once, at construction, and for one controller type also
 * its FPGA version. Both strings stay null when the director is not initialized or the controller
 * is neither handled type, which the Has properties report as false.
 */
using Lorvovia.AXD;
using System;

namespace AnalysisStudio
{
    public class FirmwareVersionProvider
    {
        public FirmwareVersionProvider(DirectorOfRealtimeManagement rtDirector)
        {
            if (rtDirector.IsInitialized())
            {
                if(rtDirector.HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.IR6455)
                {
                    this.FirmwareVersion = rtDirector.NanoIR.IR6455.getVersion();
                    // Only this branch sets FPGAVersion, so HasFPGAVersion is false for the other
                    // controller.
                    this.FPGAVersion = rtDirector.NanoIR.IR6455.getFpgaVersion();
                }
                else if(rtDirector.HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.TA6711)
                {
                    this.FirmwareVersion = rtDirector.NanoTA.HardwareInterface.Version();
                }

            }
        }

        public bool HasFirmwareVersion
        {
            get { return !string.IsNullOrEmpty(this.FirmwareVersion); }
        }

        public string FirmwareVersion { private set; get; }

        public bool HasFPGAVersion
        {
            get { return !string.IsNullOrEmpty(this.FPGAVersion); }
        }
        public string FPGAVersion { private set; get; }

    }
}
