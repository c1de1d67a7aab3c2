/*
 * Runs AFM scanning through an IScanController, while an IR6455 USB controller handles the link,
 * scan initialization, TTL sync outputs, filters and sampling. Scan commands map one to one onto
 * the scanner. ScanUpdate and ScanSetRate first store rates and resolution on the base class, then
 * build float StageScanTiming and StageRange values for the scanner. UpdateTTLPulse combines the
 * current AFM and acquisition modes with IR6455 config entries to set four sync triggers. Position
 * and range limits are read live from the scanner. Image-channel registration does nothing, and
 * the FIFO members return no data.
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
    /// Implementation of HardwareInterfaceAFM to work with a stage scan controller.
    /// </summary>
    internal class HardwareInterfaceAFMStageScanner : HardwareInterfaceAFM, IArrayProvider2
    {
        /// <summary>
        /// Drives all scan motion, state and position. Stage also exposes it as an IXYStage when
        /// the controller implements that interface.
        /// </summary>
        private IScanController scanner;
        private Lorvovia.Ir6455Usb.Ir6455Usb IR6455;

        /// <summary>
        /// constructor for the stage scanner
        /// </summary>
        /// <param name="scanner">Ref to scan controller object</param>
        /// <param name="ir6455">Ref to ir6455 object</param>
        public HardwareInterfaceAFMStageScanner(IScanController scanner, Lorvovia.Ir6455Usb.Ir6455Usb ir6455)
        {
            this.scanner = scanner;
            this.IR6455 = ir6455;
        }

        public IXYStage Stage
        {
            // The as cast yields null when the controller is not an IXYStage, and also after
            // Disconnect.
            get { return scanner as IXYStage; }
        }

        /// <summary>
        /// Builds timing from the TraceScanRateHz and RetraceScanRateHz properties, so those must
        /// already hold the new rates before this is called. Each double is narrowed to float, so
        /// 0.5 Hz becomes 0.5f. Retrace is always marked as present.
        /// </summary>
        private StageScanTiming GetStageScanTiming()
        {
            var t = new StageScanTiming();
            t.HasRetrace = true;
            t.RateTraceHz = Convert.ToSingle(TraceScanRateHz);
            t.RateRetraceHz = Convert.ToSingle(RetraceScanRateHz);
            return t;
        }

        /// <summary>
        /// Connect to all the needed access objects for the scanner hardware.
        /// </summary>
        /// <returns>Return true if already or successfully connected, otherwise false.</returns>
        public override bool Connect()
        {
            // Connection logic matches the ProScan variant: reuse an open link, otherwise connect
            // by the configured device id if one exists, or by default.
            if (!IR6455.IsConnected())
            {
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                {
                    IR6455.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                }
                else
                {
                    IR6455.Connect();
                }
            }


            // Integer command format is used only when connected and both the firmware and FPGA
            // versions match the required ones; otherwise false is passed.
            IR6455.UseIntCmdFormat(IR6455.IsConnected() &&
                                    IR6455Info.GetFirmwareVersion(IR6455) == IR6455Info.RequiredFirmwareVersion &&
                                    IR6455Info.GetFpgaVersion(IR6455) == IR6455Info.RequiredFpgaVersion);

            return IsConnected();
        }

        /// <summary>
        /// Drops both references without calling a disconnect on the devices, and always returns
        /// true.
        /// </summary>
        public override bool Disconnect()
        {
            scanner = null;
            IR6455 = null;

            return true;
        }

        public override bool IsConnected()
        {
            return (scanner != null && IR6455 != null && IR6455.IsConnected());
        }

        public override ScannerState State
        {
            // Maps the controller's IsScanning flag to SCANNER_RUNNING or SCANNER_STOPPED.
            get { return scanner.IsScanning ? ScannerState.SCANNER_RUNNING : ScannerState.SCANNER_STOPPED; }
        }

        public override double Deflection
        {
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
            get
            {
                // Position is read once, so x and y in the result come from the same snapshot.
                var p = scanner.Position;
                return new ScanPosition(p.x, p.y);
            }
        }

        public override double ScanXLoc
        {
            // ScanXLoc and ScanYLoc each read Position separately, so during motion two reads can
            // come from different moments.
            get { return scanner.Position.x; }
        }
        public override double ScanYLoc
        {
            get { return scanner.Position.y; }
        }

        public override Range ScanRangeX
        {
            get
            {
                // The x range uses xMin and xMax from RangeLimit; ScanRangeY below takes yMin and
                // yMax the same way.
                var r = scanner.RangeLimit;
                return new Range(r.xMin, r.xMax);
            }
        }

        public override Range ScanRangeY
        {
            get
            {
                var r = scanner.RangeLimit;
                return new Range(r.yMin, r.yMax);
            }
        }

        public override AFMMode AFMMode
        {
            get;
            set;
        }

        public override string FeedbackInput
        {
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
            return true;
        }

        public override bool DisableFeedback()
        {
            return true;
        }

        public override void ScanInitialize()
        {
            // Prepares the IR6455 for a stage scan by turning off its feedback, then disabling
            // drift correction and setting the drift vector and drift position to zero.
            IR6455.DisableFeedback();

            IR6455.ScanEnableDriftCorrection(false);
            IR6455.ScanSetDriftVector(0, 0);
            IR6455.ScanSetDriftPosition(0, 0);
        }

        public override void ScanStart()
        {
            // Start, Stop, Up, Down, FrameUp and FrameDown are passed straight to the scan
            // controller.
            scanner.Start();
        }

        public override void ScanStop()
        {
            scanner.Stop();
        }

        public override void ScanUp()
        {
            scanner.Up();
        }

        public override void ScanDown()
        {
            scanner.Down();
        }

        public override void ScanFrameUp()
        {
            scanner.FrameUp();
        }

        public override void ScanFrameDown()
        {
            scanner.FrameDown();
        }

        /// <summary>
        /// ScanReset does nothing for this scanner.
        /// </summary>
        public override void ScanReset()
        {
        }

        public override void ScanUpdate(double traceScanRate, double retraceScanRate,
                                        int resolutionX, int resolutionY,
                                        double xMin, double xMax, double yMin, double yMax,
                                        double scanAngle)
        {
            // The rates must be stored before GetStageScanTiming runs at the end of this method,
            // because it reads these properties. Moving these lines after that call would send the
            // previous rates.
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            ResolutionX = resolutionX;
            ResolutionY = resolutionY;
            // Range limits and angle are narrowed to float as given; for example, xMin = -10.0
            // becomes -10.0f.
            var r = new StageRange();
            r.xMin = Convert.ToSingle(xMin);
            r.xMax = Convert.ToSingle(xMax);
            r.yMin = Convert.ToSingle(yMin);
            r.yMax = Convert.ToSingle(yMax);
            r.angle = Convert.ToSingle(scanAngle);
            scanner.Update(GetStageScanTiming(), r, resolutionX, resolutionY);
        }

        /// <summary>
        /// Current Index of the Line being acquired
        /// </summary>
        public override int LineIndex { get { return scanner.LineIndex; } }

        public override void GetCurLineInfo(out int xRes, out int curLength)
        {
            // The x resolution comes from the scanner, while curLength is always reported as 0.
            xRes = scanner.ResolutionX;
            curLength = 0;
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
            // IsScanSuspended is fixed at false, so ScanResume always throws;
            // ScanResumeIfSuspended below does nothing.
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
        }

        /// <summary>
        /// Register a resulting file to receive image information.
        /// </summary>
        /// <param name="input">Object containing resulting file object</param>
        /// <param name="channel">Desired data channel configuration to pass on scanline assignments</param>
        public override void RegisterImageChannel(object input, DataChannel channel)
        {
        }

        /// <summary>
        /// Channel registration and unregistration are no-ops here.
        /// </summary>
        public override void RegisterImageChannels(object input, List<DataChannel> channel)
        {
        }

        public override void UnregisterImageChannel(object input)
        {
        }

        public override void UnregisterAllImageChannels()
        {
        }

        public override int FIFOCount(DataChannel dataChannel)
        {
            // FIFOCount reports 0 and FIFOPull returns null, so no scan lines arrive through this
            // interface.
            return 0;
        }

        /// <summary>
        /// Return a ScanLine for adding into the result file.
        /// </summary>
        /// <param name="dataChannel"></param>
        /// <returns></returns>
        public override ScanLine FIFOPull(DataChannel dataChannel)
        {
            return null;
        }

        public override void ScanMove(double x, double y, double rate)
        {
            // Passes the target point and rate to the controller unchanged.
            scanner.Move(x, y, rate);
        }

        public override void ScanSetRate(double traceScanRate, double retraceScanRate)
        {
            // Rates are stored first, because GetStageScanTiming reads them when building the
            // timing passed to SetRate.
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            scanner.SetRate(GetStageScanTiming());
        }

        public override void UpdateTTLPulse()
        {
            // Reads modes from Program.TheMainForm.RTDirector, so the main form and its director
            // must already exist when this is called.
            AFMMode afmMode = Program.TheMainForm.RTDirector.AFM.AFMMode;
            DirectorOfRealtimeManagement.AcqMode curAcqMode = Program.TheMainForm.RTDirector.AcquisitionMode;

            // Note: TAir is TappingAFMIR
            bool tappingMode = true;
            // tappingMode is false for TapAFMIR or for SNOM acquisition, and true otherwise. For
            // example, a non-TapAFMIR mode with a non-SNOM acquisition passes true to all four
            // triggers.
            if (afmMode == AFMMode.TapAFMIR || curAcqMode == DirectorOfRealtimeManagement.AcqMode.SNOM)
            {
                tappingMode = false;
            }

            // When PulseEOF is missing from the config, a new output object with Enabled set to
            // false stands in, so EMPS_TTL0 is still configured, as disabled.
            IR6455TTLOut pulseeof = ConfigFile<ConfigFileIR6455>.Config.PulseEOF;
            if (pulseeof == null)
            {
                pulseeof = new IR6455TTLOut();
                pulseeof.Enabled = false;
            }

            IR6455TTLOut ovr0 = pulseeof;
            // The pulse width is converted with the Milli prefix before it goes to the IR6455.
            IR6455.syncTTLConfigure(SyncTrigger.EMPS_TTL0, ovr0.Enabled, ovr0.GetPin(), ovr0.PulseWidth.ConvertValue(Lorvovia.Metric.Prefix.Milli), tappingMode);

            IR6455TTLOut pulseeol = ConfigFile<ConfigFileIR6455>.Config.PulseEOL;
            if (pulseeol == null)
            {
                pulseeol = new IR6455TTLOut();
                pulseeol.Enabled = false;
            }

            IR6455TTLOut ovr1 = pulseeol;
            IR6455.syncTTLConfigure(SyncTrigger.EMPS_TTL1, ovr1.IsEnabled(), ovr1.GetPin(), ovr1.PulseWidth.ConvertValue(Lorvovia.Metric.Prefix.Milli), tappingMode);

            // Sets TTL pulsing for TTL2 (force curve) and TTL3 (data acq) from TriggerOut1

            IR6455.syncTTLConfigure(SyncTrigger.TTL2, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledForceCurve, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, tappingMode);
            // TTL2 and TTL3 both use pin 0 and the same TriggerOut1 width in milliseconds. Only
            // their enable flags differ: force curve for TTL2 and data acquisition for TTL3.
            IR6455.syncTTLConfigure(SyncTrigger.TTL3, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledDataAcq, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, tappingMode);
        }

        public override void ConfigureLowPassFilters(double cutoffFreq, double slope)
        {
            // Passes the cutoff and slope to the IR6455 unchanged.
            IR6455.configureLowPassFilters(cutoffFreq, slope);
        }

        public override double SampleChannel(string channel)
        {
            // Returns the IR6455 reading for the named channel.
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
        /// The drive and excite properties in this region are in-memory auto-properties and do not
        /// change any output.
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

        public override FeedbackConfiguration GetFeedbackConfig()
        {
            // Returns a freshly constructed default FeedbackConfiguration on every call.
            return new FeedbackConfiguration();
        }
        #endregion

        /// <summary>
        /// Deflection calibration and clearing do nothing for this scanner.
        /// </summary>
        public override void CalibrateDeflection()
        {
        }

        public override void ClearDeflectionCalibration()
        {
        }

        #region IArrayProvider2

        /// <summary>
        /// These are explicit interface members, reachable only through an IArrayProvider2
        /// reference.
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
