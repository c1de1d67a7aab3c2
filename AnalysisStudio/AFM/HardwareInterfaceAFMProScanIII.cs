/*
 * Adapts a StageXYPrior stage and an IR6455 USB controller to the HardwareInterfaceAFM contract
 * and to IArrayProvider2. Connect opens the IR6455 link and chooses its command format, and
 * IsConnected needs both held references plus a live IR6455 link. Signal readings such as
 * Deflection and Height return zero, and feedback settings are discarded. Drive and mode settings
 * are kept in memory on this object only. Low-pass filter setup and single-channel sampling go
 * straight to the IR6455.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using AnalysisStudio.Hyperspectral;

using Lorvovia.Ir6455Usb;
using Lorvovia.Stage;
using Lorvovia.Config;
using Lorvovia.Data;
using SampledRange = AnalysisStudio.Hyperspectral.SampledRange;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Implementation of HardwareInterfaceAFM to work with the ProScanIII and XYStage.
    /// </summary>
    public class HardwareInterfaceAFMProScanIII : HardwareInterfaceAFM, IArrayProvider2
    {
        /// <summary>
        /// Stage returns this reference, IsConnected checks it, and Disconnect clears it to null.
        /// </summary>
        private StageXYPrior stage;
        /// <summary>
        /// Receives the connect, filter and sampling calls; Disconnect sets it to null.
        /// </summary>
        private Lorvovia.Ir6455Usb.Ir6455Usb IR6455;

        /// <summary>
        /// constructor for ProScan
        /// </summary>
        /// <param name="stage">Ref to stage object</param>
        /// <param name="ir6455">Ref to ir6455 object</param>
        public HardwareInterfaceAFMProScanIII(StageXYPrior stage, Lorvovia.Ir6455Usb.Ir6455Usb ir6455)
        {
            // The constructor only stores the two references; no hardware is opened until Connect
            // is called.
            this.stage = stage;
            this.IR6455 = ir6455;
        }

        /// <summary>
        /// Return the XY Stage position control interface
        /// </summary>
        public IXYStage Stage
        {
            // Returns the StageXYPrior typed as IXYStage, or null once Disconnect has run.
            get { return stage; }
        }

        /// <summary>
        /// Connect to all the needed access objects for the ProScan hardware.
        /// </summary>
        /// <returns>Return true if already or successfully connected, otherwise false.</returns>
        public override bool Connect()
        {
            // An IR6455 that is already connected is not reopened, so calling Connect again leaves
            // the existing link in place.
            if (!IR6455.IsConnected())
            {
                // A device id in the IR6455 config file selects that specific unit; without one,
                // the parameterless Connect picks the device itself.
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                {
                    IR6455.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                }
                else
                {
                    IR6455.Connect();
                }
            }


            // Integer command format is turned on only when the link is up and both the firmware
            // and FPGA versions equal the required ones; any mismatch or a failed link passes
            // false. Because && short-circuits, the version queries are not sent when the device
            // is not connected.
            IR6455.UseIntCmdFormat(IR6455.IsConnected() &&
                                    IR6455Info.GetFirmwareVersion(IR6455) == IR6455Info.RequiredFirmwareVersion &&
                                    IR6455Info.GetFpgaVersion(IR6455) == IR6455Info.RequiredFpgaVersion);

            // The result comes from IsConnected, so a null stage makes Connect return false even
            // when the IR6455 link is up.
            return IsConnected();
        }

        /// <summary>
        /// Only drops both references; no disconnect call is made on the devices, and the method
        /// returns true in every case.
        /// </summary>
        public override bool Disconnect()
        {
            stage = null;
            IR6455 = null;

            return true;
        }

        public override bool IsConnected()
        {
            // All three conditions must hold, checked in this order so the IR6455 method is never
            // called on a null reference.
            return (stage != null && IR6455 != null && IR6455.IsConnected());
        }

        public override ScannerState State
        {
            get { throw new NotImplementedException("State"); }
        }

        public override double Deflection
        {
            // Deflection, Height, Sum, Amplitude, Phase and ZTrigger read no sensor and return 0.
            get { return 0; }
        }

        public override double Height
        {
            get { return 0; }
        }

        public override double Sum
        {
            get { return 0; }
        }

        public override double Amplitude
        {
            get { return 0; }
        }

        public override double Phase
        {
            get { return 0; }
        }

        public override double ZTrigger
        {
            get { return 0; }
        }

        public override ScanPosition Position
        {
            get { throw new NotImplementedException("Position"); }
        }

        public override AFMMode AFMMode
        {
            // The AFM mode is stored on this object only and is not sent to any device.
            get;
            set;
        }

        public override string FeedbackInput
        {
            // FeedbackInput, Setpoint, the gains and the feedback limits accept a value and
            // discard it.
            set { }
        }

        public override double Setpoint
        {
            set { }
        }

        public override double IGain
        {
            set { }
        }

        public override double PGain
        {
            set { }
        }

        public override double FeedbackLimitMax
        {
            set { }
        }

        public override double FeedbackLimitMin
        {
            set { }
        }

        public override bool EnableFeedback()
        {
            // EnableFeedback and DisableFeedback report success without any hardware action.
            return true;
        }

        public override bool DisableFeedback()
        {
            return true;
        }

        public override void ScanInitialize()
        {
            throw new NotImplementedException("ScanInitialize");
        }

        public override void ScanStart()
        {
            throw new NotImplementedException("ScanStart");
        }

        public override void ScanStop()
        {
            throw new NotImplementedException("ScanStop");
        }

        public override void ScanUp()
        {
            throw new NotImplementedException("ScanUp");
        }

        public override void ScanDown()
        {
            throw new NotImplementedException("ScanDown");
        }

        public override void ScanFrameUp()
        {
            throw new NotImplementedException("ScanFrameUp");
        }

        public override void ScanFrameDown()
        {
            throw new NotImplementedException("ScanFrameDown");
        }

        public override void ScanReset()
        {
            throw new NotImplementedException("ScanReset");
        }

        public override void ScanUpdate(double traceScanRate, double retraceScanRate,
                                        int resolutionX, int resolutionY,
                                        double xMin, double xMax, double yMin, double yMax,
                                        double scanAngle)
        {
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            ResolutionX = resolutionX;
            ResolutionY = resolutionY;

            throw new NotImplementedException("ScanUpdate");
        }
        /// <summary>
        /// Current Index of the Line being acquired
        /// </summary>
        public override int LineIndex { get { throw new NotImplementedException("LineIndex"); } }

        public override void GetCurLineInfo(out int xRes, out int curLength)
        {
            throw new NotImplementedException("GetCurLineInfo");
        }

        /// <summary>
        /// True if the AFM scanning is paused/suspended.
        /// </summary>
        public override bool IsScanSuspended { get { return false; } }

        /// <summary>
        /// Resume/unsuspend the AFM scanning
        /// </summary>
        public override void ScanResume()
        {
            // IsScanSuspended is fixed at false here, so every call to ScanResume throws "Scan is
            // not suspended."
            if (!IsScanSuspended)
            {
                throw new Exception("Scan is not suspended.");
            }
        }

        /// <summary>
        /// If the scanning is suspended/paused resume/unsuspend scanning.
        /// </summary>
        public override void ScanResumeIfSuspended()
        {
            throw new NotImplementedException("ScanResumeIfSuspended");
        }

        /// <summary>
        /// Register a resulting file to receive image information.
        /// </summary>
        /// <param name="input">Object containing resulting file object</param>
        /// <param name="channel">Desired data channel configuration to pass on scanline assignments</param>
        public override void RegisterImageChannel(object input, DataChannel channel)
        {
            throw new NotImplementedException("RegisterImageChannel");
        }

        public override void RegisterImageChannels(object input, List<DataChannel> channel)
        {
            throw new NotImplementedException("RegisterImageChannels");
        }

        public override void UnregisterImageChannel(object input)
        {
            throw new NotImplementedException("UnregisterImageChannel");
        }

        public override void UnregisterAllImageChannels()
        {
            throw new NotImplementedException("UnregisterAllImageChannels");
        }

        public override int FIFOCount(DataChannel dataChannel)
        {
            throw new NotImplementedException("FIFOCount");
        }

        /// <summary>
        /// Return a ScanLine for adding into the result file.
        /// </summary>
        /// <param name="dataChannel"></param>
        /// <returns></returns>
        public override ScanLine FIFOPull(DataChannel dataChannel)
        {
            throw new NotImplementedException("FIFOPull");
        }

        public override void ScanMove(double x, double y, double rate)
        {
            throw new NotImplementedException("ScanMove");
        }

        public override void ScanSetRate(double traceScanRate, double retraceScanRate)
        {
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            throw new NotImplementedException("ScanSetRate");
        }

        /// <summary>
        /// UpdateTTLPulse does nothing here, so the TTL sync outputs are left as they are.
        /// </summary>
        public override void UpdateTTLPulse()
        {
        }

        public override void ConfigureLowPassFilters(double cutoffFreq, double slope)
        {
            // Passes the cutoff frequency and slope to the IR6455 unchanged.
            IR6455.configureLowPassFilters(cutoffFreq, slope);
        }

        /// <summary>
        /// Returns whatever the IR6455 reports for the named channel.
        /// </summary>
        public override double SampleChannel(string channel)
        {
            return IR6455.SampleChannel(channel);
        }

        public override bool InitStageEnabled
        {
            set { }
        }

        public override bool EngageEnabled
        {
            set { }
        }

        #region Excite Signals

        /// <summary>
        /// Every drive and excite property in this region is an auto-property, so values are kept
        /// in memory only and no output changes.
        /// </summary>
        public override HardwareInterfaceAFM.AC_Drive_Mode ACDriveMode
        {
            get;
            set;
        }

        public override double DriveAmplitude2
        {
            get;
            set;
        }

        public override double DriveFrequency2
        {
            get;
            set;
        }

        public override double ACPhaseOffset2
        {
            get;
            set;
        }

        public override double DriveAmplitude
        {
            get;
            set;
        }

        public override double DriveFrequency
        {
            get;
            set;
        }

        public override bool DriveACEnabled
        {
            get;
            set;
        }

        public override double ACPhaseOffset
        {
            get;
            set;
        }

        public override double AuxDriveAmplitude
        {
            get;
            set;
        }

        public override double AuxDriveFrequency
        {
            get;
            set;
        }

        public override bool AuxDriveACEnabled
        {
            get;
            set;
        }

        #endregion

        public override FeedbackConfiguration GetFeedbackConfig()
        {
            // Throws NotSupportedException, so callers that ask for a feedback configuration must
            // be ready to catch it.
            throw new NotSupportedException("GetFeedbackConfig");
        }

        public override void CalibrateDeflection()
        {
            throw new NotSupportedException("CalibrateDeflection");
        }

        public override void ClearDeflectionCalibration()
        {
            throw new NotSupportedException("ClearDeflectionCalibration");
        }

        #region IArrayProvider2

        /// <summary>
        /// These are explicit interface members, so they are reachable only through an
        /// IArrayProvider2 reference and not through the class type.
        /// </summary>
        void IArrayProvider2.Setup(NanoIR.Pattern pattern, SampledRange x, SampledRange y, double moveDurationSec,
                                   TriggerIn trigSource, TTLEdge trigDir, int trigCount, int firstIndex,
                                   ZFBState zFBMove, ZFBState zFBRest)
        {
            throw new NotImplementedException("IArrayProvider2.Setup");
        }

        void IArrayProvider2.Arm(bool bArm)
        {
            throw new NotImplementedException("IArrayProvider2.Arm");
        }

        void IArrayProvider2.Clear()
        {
            throw new NotImplementedException("IArrayProvider2.Clear");
        }

        void IArrayProvider2.MoveTo(Location pt)
        {
            throw new NotImplementedException("IArrayProvider2.MoveTo");
        }

        void IArrayProvider2.MoveTo(int index)
        {
            throw new NotImplementedException("IArrayProvider2.MoveTo");
        }

        void IArrayProvider2.Stop()
        {
            throw new NotImplementedException("IArrayProvider2.Stop");
        }

        bool IArrayProvider2.IsMoving
        {
            get { throw new NotImplementedException("IArrayProvider2.IsMoving"); }
        }

        int IArrayProvider2.CurPointNum
        {
            get { throw new NotImplementedException("IArrayProvider2.CurPointNum"); }
        }

        Location IArrayProvider2.CurPoint
        {
            get { throw new NotImplementedException("IArrayProvider2.CurPoint"); }
        }

        IEnumerable<NanoIR.Pattern> IArrayProvider2.SupportedPatterns
        {
            get { throw new NotImplementedException("IArrayProvider2.SupportedPatterns"); }
        }

        #endregion
    }
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
