/*
 * Declares the nanoIR hardware contracts: laser control with a boxcar trigger unit, sample holder
 * and attenuator positioners, beam optimization, low-speed and high-speed acquisition providers
 * sharing a State, a consumer fed per sweep, pulse-rate control and digital outputs. Many laser,
 * boxcar, positioner and optimizer calls take a WaitHandle, and some take a completion callback.
 * Several enums alias values under extra names, and some type names repeat in other namespaces.
 */
using Lorvovia.Config.Legacy;
using Lorvovia.Data;
using AnalysisStudio.Actuators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace AnalysisStudio.NanoIR
{
    public enum AcqState
    {
        STARTING,
        SUSPENDED,
        RUNNING,
        STOPPED,
        COMPLETE,
        TRIGGERED,
        ERROR,
        /// <summary>
        /// IDLE is an alias of STOPPED, so comparisons with either name match, and ToString may
        /// print either name.
        /// </summary>
        IDLE = STOPPED
    }

    public enum BeamTarget
    {
        PowerMeter,
        Tip
    }

    /// <summary>
    /// Its default value has all three fields at zero. NuDMA declares its own LineInfo with two
    /// extra sweep fields, so a file that imports both namespaces must qualify the name.
    /// </summary>
    public struct LineInfo
    {
        public uint LineNumber;
        public uint DataStartIndex;
        public uint DataLength;
    }

    public delegate void OptimizeCompleteHandler(Exception ex);

    /// <summary>
    /// The high-speed handler receives an array for each point and channel, and the low-speed one
    /// receives a single value; both carry the point index and a WPF Point position.
    /// </summary>
    public delegate void HSOptimizeDataHandler(int pointNum, System.Windows.Point pos, HSDataChannel channel, double[] rxData);
    public delegate void LSOptimizeDataHandler(int pointNum, System.Windows.Point pos, DataChannel channel, double rxValue);
    /// <summary>
    /// Each method except ValidWavenumber takes an optional WaitHandle and an optional callback,
    /// both defaulting to null. The callbacks of Tune, Start and TuneTo also receive a double
    /// besides the Exception.
    /// </summary>
    public interface ILaserControl
    {
        double Wavenumber { get; }
        bool IsTuned { get; }
        bool IsEmitting { get; }
        bool IsMoving { get; }
        bool IsReady { get; }
        IBoxcar Boxcar { get; }

        void Tune(double wavenumber, System.Threading.WaitHandle cxEvent = null, Action<double, Exception> callback = null);
        void StartEmit(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void StopEmit(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void SteerBeam(BeamSteeringControl steeringControl, System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void BlockBeam(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void Start(BeamSteeringControl steerOptions, BoxcarControl trigOptions = null, System.Threading.WaitHandle cxEvent = null, Action<double, Exception> callback = null);
        void Stop(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void TuneTo(BeamSteeringControl steerOptions, System.Threading.WaitHandle cxEvent = null, Action<double, Exception> callback = null);
        bool ValidWavenumber(double wavenumber);

    }

    /// <summary>
    /// Has the same shape as IAttenuator: an actuator array, an int Hash plus ComputeHash, and
    /// WaitStopped with a required timeout and an optional WaitHandle.
    /// </summary>
    public interface ISampleHolder
    {
        List<string> Samples { get; }
        IActuator[] Actuators { get; }
        int Hash { get; }
        void SetSample(string label);
        void WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null);
        int ComputeHash(string label);
    }

    /// <summary>
    /// Arming is either folded into Configure through armNow or done later by Arm, which takes no
    /// WaitHandle or callback. DataReady returns an int for each capture channel, separately from
    /// GetData.
    /// </summary>
    public interface IBoxcar
    {
        /// <summary>
        /// Load trigger options into the boxcaring firmware.
        /// </summary>
        void Configure(BoxcarControl trigControl, bool armNow, System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        void Arm();
        void Clear(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
        int DataReady(HSCaptureChannel hsChannel);
        double[] GetData(HSCaptureChannel hsChannel);
    }

    public interface IOptimizeProvider
    {
        SteeringSet[] AvailableSteeringSets { get; }

        void GetHSDataXInfo(out string unitStr, out double xStart, out double xIncrement);

        double[] GetRangeArrayUm(SteeringSet set, int numZooms, int resolution);
        double GetActuatorTableOffset(IActuator actuator, double wavenumber);

        /// <summary>
        /// Here cxEvent is required, unlike in the laser calls, and only completeCallback defaults
        /// to null. HSDataChannel results go to rxHSDataCallback and DataChannel results to
        /// rxLSDataCallback, as their handler types dictate.
        /// </summary>
        void Optimize(OptimizeAxisInfo x, OptimizeAxisInfo y, Pattern pattern, TimeSpan firstPointSettleTime, TimeSpan perPointSettleTime, TimeSpan timeConstant, IBoxcar acqTrigger, IEnumerable<HSDataChannel> hsChannels, IEnumerable<DataChannel> lsChannels, HSOptimizeDataHandler rxHSDataCallback, LSOptimizeDataHandler rxLSDataCallback, System.Threading.WaitHandle cxEvent, OptimizeCompleteHandler completeCallback = null);
    }

    /// <summary>
    /// Explicit values fix the stored integers whatever the member order.
    /// </summary>
    public enum Pattern
    {
        Raster = 0,
        Serpentine = 1,
        Spiral = 2
    }

    /// <summary>
    /// None is -1, so default(AcqTrigger) is AcqStart, not None; set None explicitly where it is
    /// meant.
    /// </summary>
    public enum AcqTrigger
    {
        None = -1,

        [Description("At Start")]
        AcqStart = 0,

        [Description("At Point Start")]
        DataPoint = 1
    }

    /// <summary>
    /// The Description texts number the lines HS 1 to HS 4 across LowRes0, LowRes1, HiRes0 and
    /// HiRes1; External has no Description.
    /// </summary>
    public enum CoAvgTrigger
    {
        [Description("Software")]
        Software = 0,

        External = 1,

        [Description("HS 1")]
        LowRes0 = 2,

        [Description("HS 2")]
        LowRes1 = 3,

        [Description("HS 3")]
        HiRes0 = 4,

        [Description("HS 4")]
        HiRes1 = 5,

        [Description("When Armed")]
        WhenArmed = 6,

        // names the callers use: the laser's pulse on Trig2 (hi-res line), the other hi-res line, and the external/free-running source
        Trig2 = HiRes1, ForwardTrig2 = HiRes1, TriggerInput = HiRes1, PulseTrigger = HiRes1, SOURCE_PULSE = HiRes1, Laser2Trigger = HiRes1, CoAvgTrigSrcLaser = HiRes1,
        /// <summary>
        /// Both aliases share value 4 with HiRes0, so a switch cannot list them as cases alongside
        /// HiRes0.
        /// </summary>
        Trig2Invert = HiRes0, Source = HiRes0,
        /// <summary>
        /// Six more names for External, value 1; ToString on that value may return any of the seven
        /// names.
        /// </summary>
        Polarization = External, Scan = External, FreeRunning = External, SOURCE_INTERNAL = External, SystemTrigger = External, CoAvgTrigSrcTrigBox = External,
        SoftTrigger = Software
    }

    public enum FFTWindow
    {
        Rectangle = 0,
        HalfGaussian = 1,
        Gaussian = 2
    }

    public enum CoAvgReArm
    {
        Automatic,
        Manual
    }

    /// <summary>
    /// NuDMA declares a two-member HSCaptureChannel with the same first two names, so a file that
    /// imports both namespaces must qualify it.
    /// </summary>
    public enum HSCaptureChannel
    {
        Deflection,
        DeflectionFFT,
        LateralDeflection,
        LaserPower
    }

    public enum HDFTYPE
    {
        NONE,
        IR_SPECTRA,
        SNOM_SPECTRA
    }
    
    public delegate void PreAcquireHandler();
    public delegate void WPFCopyHandler();
    public delegate void RxCoAverageDataHandler(Lorvovia.Ir6455Usb.CoAverageChannel channel, int curPt, double[] data, double wavenumber);
    public delegate void IRACQBeginHandler(double startWaveNum, double endWaveNum, int numPts);
    public delegate void IRACQCancelledHandler();
    public delegate void IRLaserStartedHandler();
    public delegate void IRLaserStoppedHandler();
    public delegate void IRLaserWavelengthChangedHandler(double invCm);

    public interface IGainControl
    {
        double Gain_dB { get; set; }
        string Label { get; }
    }

    public delegate void IRBackgroundChangedHandler(AnalysisStudio.Document.Calibration.IRBackground irBackground);

    public interface IAttenuator
    {
        double Power
        {
            get;
            set;
        }

        string Label { get; }
        List<double> Powers { get; }
        IActuator[] Actuators { get; }
        int Hash { get; }
        double GetNearestPower(double power);
        double SetPower(double power);
        double GetPower();
        string GetLabel();
        double[] GetPositions(double power);
        void WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null);
        int ComputeHash(double power);
    }

    /// <summary>
    /// Declared before its base interface, which C# allows. Start defaults skipDataCount to 0 and
    /// trigSubsample to 1, and Resume takes the AcqState type that Suspend returns.
    /// </summary>
    public interface INanoIRProviderLS : INanoIRProviderBase
    {
        void Start(IEnumerable<DataChannel> acqChannels, int numPoints, double timeConstantSec, double delaySec, AcqTrigger triggerOpt, int numIterations, int skipDataCount = 0, int trigSubsample = 1);
        void Stop();
        AcqState Suspend();
        void Resume(AcqState state);

        uint CurrentLineNumber { get; }
        LineInfo GetLineInfo(uint lineNumber);
        double[] GetData(DataChannel acqChannel, uint offset, uint count);
        bool IsInstrumentPaused { get; set; }
    }

    public interface INanoIRProviderBase
    {
        AcqState State { get; }
    }

    /// <summary>
    /// Mirrors the low-speed provider with HS-named members and HSDataChannel channels, and has no
    /// suspend or resume.
    /// </summary>
    public interface INanoIRProviderHS : INanoIRProviderBase
    {
        void StartHS(IEnumerable<HSDataChannel> acqChannels, int numPoints, int coaveragesLog2, double sampleRateHz, int captureSetSize, double captureDelayUs, AcqTrigger triggerOpt, int numIterations, int subsample);
        void StopHS();

        uint CurrentHSAcqNumber { get; }
        LineInfo GetHSAcqInfo(uint acqNumber);
        double[] GetHSData(HSDataChannel acqChannel, uint offset, uint count);
    }

    public interface INanoIRConsumer
    {
        void DataBegin(double wnStart, double wnEnd, int nPoints, int coavgSpectraCount, double irPower, IEnumerable<DataChannel> acqChannels);
        void ReceiveHSCaptureData(int sweepNumber, HSCaptureChannel acqChannel, double[] data, double wavenumber, double irPower);
        /// <summary>
        /// ReceiveData gets arrays of wavenumber and irPower, while ReceiveHSCaptureData gets a
        /// single value of each per call.
        /// </summary>
        void ReceiveData(int sweepNumber, DataChannel acqChannel, double[] data, double[] wavenumber, double[] irPower);
        void DataComplete();
    }

    /// <summary>
    /// Change the frequency of the AOM source driver
    /// </summary>
    public interface IAnalogPulseRateProvider
    {
        double PulseRateHz { get; set; }
        bool Enabled { get; set; }
    }

    /// <summary>
    /// Sample the pulserate from the IR136 and use a PLL to lock that frequency
    /// </summary>
    public interface IPulseRatePLLProvider
    {
        bool Enabled { get; set; }
        /// <summary>
        /// Read-only here, unlike the settable PulseRateHz of IAnalogPulseRateProvider.
        /// </summary>
        double PulseRateHz { get; }
        double Setpoint { get; set; }
        double iGain { get; set; }
        double pGain { get; set; }
        double PhaseOffset { get; set; }

        void SetLimits(double minHz, double maxHz);
        void SetThreshold(DataChannel channel, double threshold);
    }

    /// <summary>
    /// The bulk reads and writes use a ulong, so they cover at most 64 bits.
    /// </summary>
    public interface IDigitalOutProvider
    {
        void SetBit(int bit, bool value);
        bool GetBit(int bit);
        void SetBits(ulong mask, ulong bits);
        ulong GetBits();
    }
}
