/*
 * Adapts an Ir6455Usb controller to the NanoIR provider interfaces: low-speed line acquisition,
 * high-speed ADC capture, boxcar co-averaging, analog pulse rate, pulse-rate PLL and digital
 * outputs. Settings are read from the ConfigFileIR6455 singleton, and the Convert overloads
 * translate application enums into controller enums before each controller call. Connect has to
 * run before any other call. A low-speed run starts with INanoIRProviderLS.Start, which fills
 * m_activeChannels and the compound-channel maps that GetData later reads; a high-speed run starts
 * with StartHS, which fills activeHSChannels for GetHSData. The boxcar Configure, Arm and Clear
 * methods share boxcarTriggerControl under boxcarLockObject, so Arm works only after Configure has
 * stored a control and before Clear resets it.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.AFM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Implements every provider interface against the single controller held in Controller, and
    /// keeps its own copies of the pulse-rate and PLL settings so that most getters answer without
    /// a hardware query.
    /// </summary>
    internal class HardwareInterfaceNanoIR6455 : HardwareInterfaceNanoIR, INanoIRProvider, INanoIRProviderLS, INanoIRProviderBase, INanoIRProviderHS, IAnalogPulseRateProvider, IPulseRatePLLProvider, IBoxcar, IDigitalOutProvider
    {
        /// <summary>
        /// Chooses which of the two lock-in cores ConfigureLockin programs; Lockin1 maps to
        /// LOCKIN.LOCKIN1 and Lockin2 to LOCKIN.LOCKIN2.
        /// </summary>
        public enum LockinCore
        {
            Lockin1,
            Lockin2
        }

        /// <summary>
        /// The controller passed to the constructor; every hardware call in this class goes through
        /// it, and Connect opens it when it is not already open.
        /// </summary>
        private Lorvovia.Ir6455Usb.Ir6455Usb Controller;
        /// <summary>
        /// Settings last given to IBoxcar.Configure. Arm reads them to pick its arming sequence,
        /// and Clear sets the field back to null, so Arm then throws until the next Configure.
        /// </summary>
        private BoxcarControl boxcarTriggerControl;
        /// <summary>
        /// Serialises the boxcar sequences (disarm, flush, configure, arm), so synchronous calls
        /// and thread-pool calls to the boxcar methods cannot interleave on the controller or on
        /// boxcarTriggerControl.
        /// </summary>
        private object boxcarLockObject = new object();
        /// <summary>
        /// Maps each low-speed signal name to the controller acquisition slot, 0 to 3, that Start
        /// assigned to it; GetData refuses any signal not found here.
        /// </summary>
        private Dictionary<string, int> m_activeChannels = new Dictionary<string, int>();
        /// <summary>
        /// Maps each high-speed channel to its controller HS slot. GetHSData uses the channel
        /// itself as the dictionary key, so callers must pass channels matching those given to
        /// StartHS.
        /// </summary>
        private Dictionary<HSDataChannel, int> activeHSChannels = new Dictionary<HSDataChannel, int>();
        /// <summary>
        /// Compound channels requested in the last Start; GetData finds the entry whose DataChannel
        /// signal matches the requested one and combines component data through it.
        /// </summary>
        private List<CompoundChannel> m_compoundChannels = new List<CompoundChannel>();
        /// <summary>
        /// For each compound signal, holds the root component channels that Start added to the
        /// controller acquisition in place of the compound.
        /// </summary>
        private Dictionary<string, List<DataChannel>> m_compoundChannel2DataSourcesMap = new Dictionary<string, List<DataChannel>>();
        /// <summary>
        /// Latest combined result for each compound signal; Start seeds every key with null and
        /// GetData overwrites it with what CompoundChannel.AddData returns.
        /// </summary>
        private Dictionary<string, double[]> m_compoundChannelsData = new Dictionary<string, double[]>();
        /// <summary>
        /// Cached analog pulse-rate state. The rate is kept even while the feature is disabled and
        /// is pushed to the controller when it is enabled.
        /// </summary>
        private bool analogPulseRateEnabled;
        private double analogPulseRateHz;
        /// <summary>
        /// Cached PLL settings. Every hiResTriggerPLLConfigure call sends the enable flag, setpoint
        /// and both gains together, so each setter must keep all four fields current. Both gains
        /// start at 10.
        /// </summary>
        private bool pulseRatePLLEnabled;
        private double pulseRatePLLSetpoint;
        private double pulseRatePLLIGain = 10.0;
        private double pulseRatePLLPGain = 10.0;
        /// <summary>
        /// Last phase offset set through the interface, stored undivided; the controller receives
        /// only a scaled copy through lock-in 2.
        /// </summary>
        private double pulseRatePLLPhaseOffset;

        /// <summary>
        /// Set by the acquisition while the beam optics settle between laser stages
        /// </summary>
        public bool IsInstrumentPaused { get; set; }

        /// <summary>
        /// Only stores the controller; nothing connects or configures the hardware until Connect
        /// and the start methods are called.
        /// </summary>
        public HardwareInterfaceNanoIR6455(Ir6455Usb irUsb)
        {
            Controller = irUsb;
        }

        /// <summary>
        /// Programs one lock-in core from the config file. A non-null tcSec overrides the
        /// configured time constant in every mode. With null, Manual uses the configured value,
        /// Minimum sends -1, and Automatic re-sends whatever time constant the controller already
        /// reports. An unknown mode or input throws ArgumentOutOfRangeException before anything is
        /// sent to the controller.
        /// </summary>
        public void ConfigureLockin(LockinCore lockin, double? tcSec = null)
        {
            ConfigFileIR6455 config = ConfigFile<ConfigFileIR6455>.Config;
            switch (lockin)
            {
                case LockinCore.Lockin1:
                    switch (config.LockinTcMode1)
                    {
                        case LockinTcMode.Manual:
                            tcSec = tcSec ?? config.LockinTimeConstant1;
                            break;
                        case LockinTcMode.Minimum:
                            tcSec = tcSec ?? -1;
                            break;
                        case LockinTcMode.Automatic:
                            // With no override, Automatic mode keeps the core's current time
                            // constant by reading it back from the controller and sending it
                            // again.
                            tcSec = tcSec ?? Controller.lockinGetTimeConstant(LOCKIN.LOCKIN1);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("lockinTcMode1", config.LockinTcMode1, "Invalid time constant mode.");
                    }
                    // Declared in this switch section but also assigned in the Lockin2 section.
                    // All sections of a switch share one scope, so moving this declaration would
                    // break the Lockin2 branch.
                    Lorvovia.Ir6455Usb.HSInput input;
                    // Maps the configured input to a high-speed ADC: DEFLECTION to HS1, LATERAL to
                    // HS2 and HSADC3 to HS3.
                    switch (config.LockinInput1)
                    {
                        case LOCKIN_INPUT.DEFLECTION:
                            input = Lorvovia.Ir6455Usb.HSInput.HS1;
                            break;
                        case LOCKIN_INPUT.LATERAL:
                            input = Lorvovia.Ir6455Usb.HSInput.HS2;
                            break;
                        case LOCKIN_INPUT.HSADC3:
                            input = Lorvovia.Ir6455Usb.HSInput.HS3;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("lockinInput1", config.LockinInput1, "Invalid lockin input channel.");
                    }
                    Controller.lockinSetInput(LOCKIN.LOCKIN1, input);
                    // Lock-in 1 always gets a reference multiplier of 1, while lock-in 2 takes
                    // LockinRefMultiplier2 from config. In both cases the reference source goes
                    // through the LOCKIN_REF Convert overload.
                    Controller.lockinConfigure(LOCKIN.LOCKIN1, (bool)config.LockinLowPassEnabled1, (double)tcSec, Convert(config.LockinRef1), 1);
                    break;
                case LockinCore.Lockin2:
                    switch (config.LockinTcMode2)
                    {
                        case LockinTcMode.Manual:
                            tcSec = tcSec ?? config.LockinTimeConstant2;
                            break;
                        case LockinTcMode.Minimum:
                            tcSec = tcSec ?? -1;
                            break;
                        case LockinTcMode.Automatic:
                            tcSec = tcSec ?? Controller.lockinGetTimeConstant(LOCKIN.LOCKIN2);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("lockinTcMode2", config.LockinTcMode2, "Invalid time constant mode.");
                    }
                    switch (config.LockinInput2)
                    {
                        case LOCKIN_INPUT.DEFLECTION:
                            input = Lorvovia.Ir6455Usb.HSInput.HS1;
                            break;
                        case LOCKIN_INPUT.LATERAL:
                            input = Lorvovia.Ir6455Usb.HSInput.HS2;
                            break;
                        case LOCKIN_INPUT.HSADC3:
                            input = Lorvovia.Ir6455Usb.HSInput.HS3;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("lockinInput2", config.LockinInput2, "Invalid lockin input channel.");
                    }
                    Controller.lockinSetInput(LOCKIN.LOCKIN2, input);
                    Controller.lockinConfigure(LOCKIN.LOCKIN2, (bool)config.LockinLowPassEnabled2, (double)tcSec, Convert(config.LockinRef2), config.LockinRefMultiplier2);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(lockin), lockin, "Invalid IR6455 lockin identifier was specified.");
            }
        }

        /// <summary>
        /// Opens the controller only when it reports itself disconnected. It uses the configured
        /// device id when one is set and the parameterless Connect otherwise. The command format is
        /// chosen on every call, even when the controller was already connected.
        /// </summary>
        public override void Connect()
        {
            if (false == Controller.IsConnected())
            {
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                {
                    Controller.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                }
                else
                {
                    Controller.Connect();
                }
            }
            // Integer command format is enabled only when the firmware and FPGA versions both
            // equal the required versions exactly; any other pair, a newer one included, selects
            // the other format.
            Controller.UseIntCmdFormat(IR6455Info.GetFirmwareVersion(Controller) == IR6455Info.RequiredFirmwareVersion &&
                IR6455Info.GetFpgaVersion(Controller) == IR6455Info.RequiredFpgaVersion);
        }

        public override void Disconnect()
        {
        }

        /// <summary>
        /// Reports the controller's live connection state instead of a cached flag.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                return Controller.IsConnected();
            }
        }

        /// <summary>
        /// Maps the acquisition trigger option one to one; any unlisted value throws.
        /// </summary>
        private AcqTriggerOption Convert(AcqTrigger value)
        {
            switch (value)
            {
                case AcqTrigger.AcqStart: return AcqTriggerOption.ACQSTART;
                case AcqTrigger.DataPoint: return AcqTriggerOption.DATAPOINT;
                case AcqTrigger.None: return AcqTriggerOption.NONE;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Deflection and DeflectionFFT both capture from the deflection ADC, so the FFT
        /// distinction does not reach the ADC selection. StartHS rejects DeflectionFFT before it
        /// calls this.
        /// </summary>
        private HSADC Convert(HSCaptureChannel obj)
        {
            switch (obj)
            {
                case HSCaptureChannel.Deflection:
                case HSCaptureChannel.DeflectionFFT:
                    return HSADC.Deflection;
                case HSCaptureChannel.LateralDeflection:
                    return HSADC.Lateral;
                case HSCaptureChannel.LaserPower:
                    return HSADC.LaserPower;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks the co-average FIFO for a capture channel: Deflection reads DeflectionFft,
        /// DeflectionFFT reads DeflectionPsd, and the lateral and laser-power channels read their
        /// PSD FIFOs. IBoxcar.DataReady and IBoxcar.GetData both go through this mapping.
        /// </summary>
        public static CoAverageChannel ConvertHSChannel(HSCaptureChannel obj)
        {
            switch (obj)
            {
                case HSCaptureChannel.Deflection: return CoAverageChannel.DeflectionFft;
                case HSCaptureChannel.DeflectionFFT: return CoAverageChannel.DeflectionPsd;
                case HSCaptureChannel.LateralDeflection: return CoAverageChannel.LateralPsd;
                case HSCaptureChannel.LaserPower: return CoAverageChannel.PowerPsd;
                default: throw new ArgumentOutOfRangeException("HSCaptureChannel");
            }
        }

        /// <summary>
        /// Software and WhenArmed both map to the HS1On trigger, so converting back with the
        /// BoxcarTrigger overload gives Software for either. Arm tells the two apart from the
        /// stored CoAvgTrigger, not from the hardware setting.
        /// </summary>
        public static BoxcarTrigger Convert(CoAvgTrigger opt)
        {
            switch (opt)
            {
                case CoAvgTrigger.Software: return BoxcarTrigger.HS1On;
                case CoAvgTrigger.External: return BoxcarTrigger.External;
                case CoAvgTrigger.LowRes0: return BoxcarTrigger.LowRes0;
                case CoAvgTrigger.LowRes1: return BoxcarTrigger.LowRes1;
                case CoAvgTrigger.HiRes0: return BoxcarTrigger.HiRes0;
                case CoAvgTrigger.HiRes1: return BoxcarTrigger.HiRes1;
                case CoAvgTrigger.WhenArmed: return BoxcarTrigger.HS1On;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reverse of the overload above for the six hardware triggers; HS1On becomes Software.
        /// </summary>
        public static CoAvgTrigger Convert(BoxcarTrigger opt)
        {
            switch (opt)
            {
                case BoxcarTrigger.HS1On: return CoAvgTrigger.Software;
                case BoxcarTrigger.External: return CoAvgTrigger.External;
                case BoxcarTrigger.LowRes0: return CoAvgTrigger.LowRes0;
                case BoxcarTrigger.LowRes1: return CoAvgTrigger.LowRes1;
                case BoxcarTrigger.HiRes0: return CoAvgTrigger.HiRes0;
                case BoxcarTrigger.HiRes1: return CoAvgTrigger.HiRes1;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Manual re-arm maps to the controller's EXPLICIT option, and the overload below reverses
        /// this.
        /// </summary>
        public static BoxcarReArm Convert(CoAvgReArm opt)
        {
            switch (opt)
            {
                case CoAvgReArm.Automatic: return BoxcarReArm.Automatic;
                case CoAvgReArm.Manual: return BoxcarReArm.EXPLICIT;
                default: throw new ArgumentException();
            }
        }

        public static CoAvgReArm Convert(BoxcarReArm opt)
        {
            switch (opt)
            {
                case BoxcarReArm.Automatic: return CoAvgReArm.Automatic;
                case BoxcarReArm.EXPLICIT: return CoAvgReArm.Manual;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// The two FFTWindow overloads translate one to one between the controller's enum and the
        /// application's; Configure uses the second one to pass the boxcar window.
        /// </summary>
        public static FFTWindow Convert(Lorvovia.Ir6455Usb.FFTWindow opt)
        {
            switch (opt)
            {
                case Lorvovia.Ir6455Usb.FFTWindow.GAUSSIAN: return FFTWindow.Gaussian;
                case Lorvovia.Ir6455Usb.FFTWindow.HALF_GAUSSIAN: return FFTWindow.HalfGaussian;
                case Lorvovia.Ir6455Usb.FFTWindow.RECTANGLE: return FFTWindow.Rectangle;
                default: throw new ArgumentOutOfRangeException("FFTWindow");
            }
        }

        public static Lorvovia.Ir6455Usb.FFTWindow Convert(FFTWindow opt)
        {
            switch (opt)
            {
                case FFTWindow.Gaussian: return Lorvovia.Ir6455Usb.FFTWindow.GAUSSIAN;
                case FFTWindow.HalfGaussian: return Lorvovia.Ir6455Usb.FFTWindow.HALF_GAUSSIAN;
                case FFTWindow.Rectangle: return Lorvovia.Ir6455Usb.FFTWindow.RECTANGLE;
                default: throw new ArgumentOutOfRangeException("FFTWindow");
            }
        }

        /// <summary>
        /// The HSInput overloads map HS1, HS2 and HS3 straight across in each direction and throw
        /// on any other value.
        /// </summary>
        public static HSInput Convert(Lorvovia.Ir6455Usb.HSInput opt)
        {
            switch (opt)
            {
                case Lorvovia.Ir6455Usb.HSInput.HS1: return HSInput.HS1;
                case Lorvovia.Ir6455Usb.HSInput.HS2: return HSInput.HS2;
                case Lorvovia.Ir6455Usb.HSInput.HS3: return HSInput.HS3;
                default: throw new ArgumentOutOfRangeException("HSInput");
            }
        }

        public static Lorvovia.Ir6455Usb.HSInput Convert(HSInput opt)
        {
            switch (opt)
            {
                case HSInput.HS1: return Lorvovia.Ir6455Usb.HSInput.HS1;
                case HSInput.HS2: return Lorvovia.Ir6455Usb.HSInput.HS2;
                case HSInput.HS3: return Lorvovia.Ir6455Usb.HSInput.HS3;
                default: throw new ArgumentOutOfRangeException("HSInput");
            }
        }

        /// <summary>
        /// Lock-in reference conversion used by ConfigureLockin; FREQ1, FREQ2 and TRIG2 are the
        /// only values accepted in either direction.
        /// </summary>
        public static Lorvovia.Ir6455Usb.LockinRefSource Convert(LOCKIN_REF opt)
        {
            switch (opt)
            {
                case LOCKIN_REF.FREQ1: return Lorvovia.Ir6455Usb.LockinRefSource.FREQ1;
                case LOCKIN_REF.FREQ2: return Lorvovia.Ir6455Usb.LockinRefSource.FREQ2;
                case LOCKIN_REF.TRIG2: return Lorvovia.Ir6455Usb.LockinRefSource.TRIG2;
                default: throw new ArgumentOutOfRangeException("LOCKIN_REF");
            }
        }

        public static LOCKIN_REF Convert(Lorvovia.Ir6455Usb.LockinRefSource opt)
        {
            switch (opt)
            {
                case Lorvovia.Ir6455Usb.LockinRefSource.FREQ1: return LOCKIN_REF.FREQ1;
                case Lorvovia.Ir6455Usb.LockinRefSource.FREQ2: return LOCKIN_REF.FREQ2;
                case Lorvovia.Ir6455Usb.LockinRefSource.TRIG2: return LOCKIN_REF.TRIG2;
                default: throw new ArgumentOutOfRangeException("LockinRefSource");
            }
        }

        /// <summary>
        /// Converts a rate in hertz to the HSSampleRate whose value n makes 50000000 / 2^n closest
        /// in log terms, clamped between the smallest and largest defined enum values. For 1000000
        /// Hz the ratio is 50, log2(50) is about 5.64, and that rounds to 6. A freq of zero gives
        /// infinity, which clamps to the largest value.
        /// </summary>
        public static HSSampleRate FreqHzToHSSampleRate(double freq)
        {
            IEnumerable<int> hsSampleRateValues = Enum.GetValues(typeof(HSSampleRate)).Cast<int>();
            double limited = Math.Min(hsSampleRateValues.Max(), Math.Max(hsSampleRateValues.Min(), Math.Round(Math.Log(50000000.0 / freq, 2))));
            return (HSSampleRate)(int)limited;
        }

        /// <summary>
        /// Reverse of FreqHzToHSSampleRate: it clamps the enum value into the defined range and
        /// divides 50000000 by 2 raised to that value. For example, 6 gives 50000000 / 64 = 781250
        /// Hz, which FreqHzToHSSampleRate maps back to 6.
        /// </summary>
        public static double HSSampleRateToFreqHz(HSSampleRate hsSampleRate)
        {
            IEnumerable<int> hsSampleRateValues = Enum.GetValues(typeof(HSSampleRate)).Cast<int>();
            int limited = Math.Min(hsSampleRateValues.Max(), Math.Max(hsSampleRateValues.Min(), (int)hsSampleRate));
            return 50000000.0 / (1 << limited);
        }

        /// <summary>
        /// Turns a power-of-two exponent into a co-average count; 4 gives 16.
        /// </summary>
        public static int CoAvgLog2ToCoAvg(int coaveragesLog2)
        {
            return (int)Math.Pow(2, coaveragesLog2);
        }

        /// <summary>
        /// Rounds to the nearest exponent in log space, so counts that are not powers of two snap
        /// to one. For 100, log2 is about 6.64 and the result is 7, which CoAvgLog2ToCoAvg turns
        /// into 128. Counts below 1 throw. IBoxcar.Configure uses this to send the exponent to the
        /// controller.
        /// </summary>
        public static int CoAvgToCoAvgLog2(int coaverages)
        {
            if (1 > coaverages)
            {
                throw new ArgumentOutOfRangeException("coaverages");
            }
            return (int)Math.Round(Math.Log(coaverages, 2));
        }

        /// <summary>
        /// Starts a low-speed acquisition. It expands the requested channels into at most four
        /// controller channels, records their slots for GetData, reprograms lock-in 2, then sets up
        /// triggering and starts the controller. Any failure, including the argument checks, is
        /// rethrown as a generic start exception that carries the cause as its inner exception.
        /// </summary>
        void INanoIRProviderLS.Start(IEnumerable<DataChannel> acqChannels, int numPoints, double timeConstantSec, double delaySec,
            AcqTrigger triggerOpt, int numIterations, int skipDataCount, int trigSubsample)
        {
            try
            {
                // skipDataCount not yet supported.
                if (0 != skipDataCount)
                {
                    throw new NotSupportedException("Hardware specified does not support non-zero 'skip count' at this time.");
                }

                // A zero time constant is accepted only together with a trigger option other than
                // None.
                if (AcqTrigger.None == triggerOpt && 0 == timeConstantSec)
                {
                    throw new Exception("Time constant may not be zero for untriggered acquisition.");
                }

                // Compound bookkeeping from any earlier run is dropped before rebuilding, so
                // GetData only combines channels of the current acquisition.
                m_compoundChannels.Clear();
                m_compoundChannelsData.Clear();
                m_compoundChannel2DataSourcesMap.Clear();
                var acqChannelList = new List<DataChannel>();
                foreach (DataChannel ch in acqChannels)
                {
                    // Disabled channels are skipped. An enabled channel that is neither Lorvovia
                    // nor compound is also dropped without any error.
                    if (!ch.IsDisabled)
                    {
                        if (ch.IsLorvovia)
                        {
                            acqChannelList.Add(ch);
                        }
                        else if (ch.IsCompound)
                        {
                            // The compound is recorded for GetData and its root components are
                            // acquired in its place; their list is also kept as the compound's
                            // data sources. A compound with two components uses two of the four
                            // slots.
                            m_compoundChannels.Add(new CompoundChannel(ch));
                            m_compoundChannelsData[ch.DataSignal] = null;
                            var compoundChannels = new CompoundChannel(ch).RootComponentDataChannels;
                            acqChannelList.AddRange(compoundChannels);
                            m_compoundChannel2DataSourcesMap[ch.DataSignal] = compoundChannels;
                        }
                    }
                }

                // The controller channel list and the slot map are both reset, and slots are then
                // handed out starting from 0.
                Controller.acqClearChannels();
                m_activeChannels.Clear();
                int i = 0;
                foreach (DataChannel acqCh in acqChannelList)
                {
                    // Slots run from 0 to 3, so a fifth channel (i = 4) throws. By then the
                    // earlier channels have already been set on the controller.
                    if (i > 3)
                    {
                        throw new ArgumentOutOfRangeException("Number of Lorvovia Controller channels", i, "Maximum number of controller acquired channels exceeded.");
                    }

                    // re-config lockin 2 with the acquisition time constant when its channel uses automatic time constant
                    if (acqCh.IsLorvoviaLockin2Channel && ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2.Equals(LockinTcMode.Automatic))
                    {
                        // timeConstantSec is passed as tcSec, so it overrides whatever time
                        // constant the config holds for lock-in 2, and this channel is set with
                        // the last acqSetChannel argument false.
                        ConfigureLockin(LockinCore.Lockin2, timeConstantSec);

                        Controller.acqSetChannel(i, acqCh.DataSignal,false);                        
                    }                    
                    else
                    {
                        // Every other channel re-applies lock-in 2's configured settings with no
                        // override and is set with the last argument true. Lock-in 2 is therefore
                        // reprogrammed once for each such channel; in Automatic mode the
                        // no-override call reads the time constant back from the controller.
                        ConfigureLockin(LockinCore.Lockin2);
                        Controller.acqSetChannel(i, acqCh.DataSignal, true);
                    }
                    // Dictionary.Add throws on a duplicate signal name, for example when two
                    // compounds share a component, and that aborts the start.
                    m_activeChannels.Add(acqCh.DataSignal, i);
                    i++;
                }

                // The trigger source and edge always come from the configured SafeDefaultTrigger,
                // translated by the HardwareInterfaceAFM6455 helpers; triggerOpt is passed
                // separately as the AcqTriggerOption.
                ConfigFileIR6455.TriggerInSettings trigConfig = ConfigFile<ConfigFileIR6455>.Config.SafeDefaultTrigger;
                TriggerSource trigIn = HardwareInterfaceAFM6455.ConvertTrig(trigConfig.TrigIn);
                TriggerEdge trigEdge = HardwareInterfaceAFM6455.ConvertEdge(trigConfig.TrigEdge);
                Controller.acqSetup(numPoints, timeConstantSec, delaySec,
                    Convert(triggerOpt), trigIn, trigEdge, trigSubsample);
                // acqSetup is called before acqStart, and numIterations goes only to acqStart.
                Controller.acqStart(numIterations);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to start controller data acquisition.", ex);
            }
        }

        /// <summary>
        /// Stops the controller acquisition and leaves the slot and compound maps as they are.
        /// </summary>
        void INanoIRProviderLS.Stop()
        {
            Controller.acqStop();
        }

        /// <summary>
        /// Suspend returns the controller state cast to AcqState, and Resume casts it back to an
        /// integer; the two casts have to stay paired.
        /// </summary>
        AcqState INanoIRProviderLS.Suspend()
        {
            return (AcqState)Controller.acqSuspend();
        }

        void INanoIRProviderLS.Resume(AcqState state)
        {
            Controller.acqResume((int)state);
        }

        /// <summary>
        /// Starts a high-speed capture of one ADC channel. It validates the request, assigns the HS
        /// slot, configures capture and trigger, disarms and flushes the co-averager, switches
        /// mode, resets the HS acquisition, and last configures the hi-res trigger with the laser
        /// pulse timing from config. Failures are wrapped like those of the low-speed Start.
        /// </summary>
        void INanoIRProviderHS.StartHS(IEnumerable<HSDataChannel> acqChannels, int numPoints, int coaveragesLog2, double sampleRateHz,
            int captureLength, double captureDelayUs, AcqTrigger triggerOpt, int numIterations, int subsample)
        {
            try
            {
                // At most one channel is accepted. An empty sequence passes, and the capture is
                // then configured with no HS slot assigned.
                if (acqChannels.Count() > 1)
            	{
                    throw new ArgumentOutOfRangeException("Maximum number of HSADC channels exceeded.");
                }

                // A zero or negative subsample is rejected before any hardware call.
                if (1 > subsample)
            	{
                    throw new ArgumentOutOfRangeException("subsample", "Parameter must be greater than zero.");
                }

                foreach (HSDataChannel ch in acqChannels)
                {
                    // Only raw ADC channels are allowed. DeflectionFFT and any other value fall to
                    // the default branch and throw before the controller is touched.
                    switch (ch.HSChannel)
                    {
                        default:
                            throw new ArgumentOutOfRangeException("Only HSADC channels are supported, not FFTs.");
                        case HSCaptureChannel.Deflection:
                        case HSCaptureChannel.LateralDeflection:
                        case HSCaptureChannel.LaserPower:
                            break;
                    }
                }

                Controller.acqClearHSChannels();
                activeHSChannels.Clear();
                int i = 0;
                foreach (HSDataChannel acqCh in acqChannels)
                {
                	if (i > 1)
                	{
                        throw new ArgumentOutOfRangeException("Maximum number of HSADC channels exceeded.");
                    }
                    Controller.acqSetHSChannel(i, Convert(acqCh.HSChannel));
                    activeHSChannels.Add(acqCh, i);
                    i++;
                }

                // FFT is off and the window is fixed at half-Gaussian. The co-average count is
                // passed on unchanged as its log2 exponent, and the sample rate is snapped by
                // FreqHzToHSSampleRate.
                Controller.ConfigureHSCapture(FreqHzToHSSampleRate(sampleRateHz), coaveragesLog2, captureLength, false, Lorvovia.Ir6455Usb.FFTWindow.HALF_GAUSSIAN);
                // The trigger is HS1On with explicit re-arm and the caller's capture delay. The
                // co-averager is then disarmed and flushed before the switch to NanoIRHS mode and
                // the HS acquisition reset, in that order.
                Controller.ConfigureHSTrigger(BoxcarTrigger.HS1On, BoxcarReArm.EXPLICIT, captureDelayUs);
                Controller.DisarmCoAverager();
                Controller.FlushCoAverager();
                Controller.setMode(Mode.NanoIRHS);
                Controller.acqResetHSAcq();

                ConfigFileIR6455.TriggerInSettings trigConfig = ConfigFile<ConfigFileIR6455>.Config.SafeDefaultTrigger;
                TriggerSource trigIn = HardwareInterfaceAFM6455.ConvertTrig(trigConfig.TrigIn);
                TriggerEdge trigEdge = HardwareInterfaceAFM6455.ConvertEdge(trigConfig.TrigEdge);
                // The hi-res trigger uses the configured trigger source, the laser pulse delay,
                // hold and rest from config, and the caller's subsample; StopHS undoes this by
                // setting TriggerSource.None.
                Controller.hiResTriggerCoAvgConfigure(trigIn, ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseDelayUS,
                    ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseHoldUS, ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseRestUS, subsample);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to start controller data acquisition.", ex);
            }
        }

        /// <summary>
        /// Stops by reconfiguring the hi-res trigger with no trigger source and a subsample of 1,
        /// keeping the configured pulse timings; the HS slot assignments are kept.
        /// </summary>
        void INanoIRProviderHS.StopHS()
        {
            Controller.hiResTriggerCoAvgConfigure(TriggerSource.None, ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseDelayUS,
                ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseHoldUS, ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseRestUS, 1);
        }

        /// <summary>
        /// Acquisition state shared by the low-speed and high-speed modes, read from the controller
        /// on each access.
        /// </summary>
        AcqState INanoIRProviderBase.State
        {
            get
            {
                return (AcqState)Controller.acqGetState();
            }
        }

        /// <summary>
        /// Line counter from the controller; GetLineInfo gives the data start index and length for
        /// a line number.
        /// </summary>
        uint INanoIRProviderLS.CurrentLineNumber
        {
            get
            {
                return Controller.acqGetCurrentLineNumber();
            }
        }

        /// <summary>
        /// Wraps the controller's out parameters in a LineInfo for the requested line.
        /// </summary>
        LineInfo INanoIRProviderLS.GetLineInfo(uint lineNumber)
        {
            uint dataStartIndex;
            uint dataLength;
            Controller.acqGetLineInfo(lineNumber, out dataStartIndex, out dataLength);
            return new LineInfo
            {
                LineNumber = lineNumber,
                DataStartIndex = dataStartIndex,
                DataLength    = dataLength,
            };
        }

        /// <summary>
        /// Returns scaled data for one channel. A compound channel is built by reading each of its
        /// source channels over the same range through this method and feeding the results to the
        /// stored CompoundChannel; the last combined result is returned. Any other channel must
        /// have a slot from Start and is read from the controller in chunks.
        /// </summary>
        double[] INanoIRProviderLS.GetData(DataChannel acqChannel, uint offset, uint count)
        {
            if (acqChannel.IsCompound)
            {
                var currentCompoundChannel = m_compoundChannels.Find((ch) => (ch.DataChannel.DataSignal == acqChannel.DataSignal));
                // Each source channel is read through the interface method, so it is scaled and
                // sign-handled exactly as a direct read would be.
                foreach (var dataChannel in m_compoundChannel2DataSourcesMap[acqChannel.DataSignal])
                {
                    m_compoundChannelsData[acqChannel.DataSignal] = currentCompoundChannel.AddData(0, dataChannel, ((INanoIRProviderLS)this).GetData(dataChannel, offset, count));
                }

                return m_compoundChannelsData[acqChannel.DataSignal];
            }
            if (false == m_activeChannels.ContainsKey(acqChannel.DataSignal))
            {
                throw new Exception("No data available for the specified channel.");
            }

            List<double> result = new List<double>();

            // Reads at most 16 values per controller call and advances by the number actually
            // returned. A count of 40 becomes reads of 16, 16 and 8 at offset, offset + 16 and
            // offset + 32. A count of 0 returns an empty array without calling the controller.
            uint numRemaining = count;
            for (uint index = 0; numRemaining > 0;)
            {
                double[] data = Controller.acqGetData(m_activeChannels[acqChannel.DataSignal], offset + index, Math.Min(numRemaining, 16u));
                index += System.Convert.ToUInt32(data.Length);
                numRemaining -= System.Convert.ToUInt32(data.Length);

                // Only the "height" and "holdz" channels have their sense flipped.
                if ("height" == acqChannel.DataSignal)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        // The raw value is negated before ScaleAndOffset, so the channel's scaling
                        // is applied to the flipped value.
                        data[i] = acqChannel.ScaleAndOffset(-1 * data[i]);
                    }
                }
                else if ("holdz" == acqChannel.DataSignal)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = acqChannel.ScaleAndOffset(-1 * data[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = acqChannel.ScaleAndOffset(data[i]);
                    }
                }
                result.AddRange(data);
            }

            // After a plain read, the data is offered to each compound when the source map has an
            // entry under this channel's signal. A non-null result is stored, and the channel is
            // removed from that source list.
            foreach (var compoundChannel in m_compoundChannels)
            {
                if (m_compoundChannel2DataSourcesMap.ContainsKey(acqChannel.DataSignal))
                {
                    double[] temp = compoundChannel.AddData(0, acqChannel, result.ToArray());
                    if (temp != null)
                    {
                        m_compoundChannelsData[acqChannel.DataSignal] = temp;
                    }

                    m_compoundChannel2DataSourcesMap[acqChannel.DataSignal].Remove(acqChannel);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// HS acquisition counter from the controller; GetHSAcqInfo turns an acquisition number
        /// into its data range.
        /// </summary>
        uint INanoIRProviderHS.CurrentHSAcqNumber
        {
            get
            {
                return Controller.acqGetHSAcqNumber();
            }
        }

        /// <summary>
        /// Reuses LineInfo for HS acquisitions, with LineNumber holding the acquisition number.
        /// </summary>
        LineInfo INanoIRProviderHS.GetHSAcqInfo(uint acqNumber)
        {
            uint dataStartIndex;
            uint dataLength;
            Controller.acqGetHSAcqInfo(acqNumber, out dataStartIndex, out dataLength);
            return new LineInfo
            {
                LineNumber = acqNumber,
                DataStartIndex = dataStartIndex,
                DataLength = dataLength
            };
        }

        /// <summary>
        /// Reads HS data from the slot assigned in StartHS; a channel that was not passed to the
        /// last StartHS throws.
        /// </summary>
        double[] INanoIRProviderHS.GetHSData(HSDataChannel acqChannel, uint offset, uint count)
        {
            if (false == activeHSChannels.ContainsKey(acqChannel))
            {
                throw new Exception("No data available for the specified channel.");
            }

            double[] data = Controller.acqGetHSData(activeHSChannels[acqChannel], offset, count);

            // Scaling is skipped when the offset is 0 and the scale is 1, so the controller's
            // values are returned as they came.
            if ((0 != acqChannel.Offset) || (1 != acqChannel.Scale))
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = acqChannel.ScaleAndOffset(data[i]);
                }
            }

            return data;
        }

        /// <summary>
        /// The setter always reconfigures the controller with the configured coefficients. When
        /// enabling, it also sends the cached rate and keeps the value analogPulseRateSet returns
        /// instead of the requested one.
        /// </summary>
        bool IAnalogPulseRateProvider.Enabled
        {
            get
            {
                return analogPulseRateEnabled;
            }
            set
            {
                Controller.analogPulseRateConfigure(value, ConfigFile<ConfigFileIR6455>.Config.AnalogPulseCoefficients);
                if (value)
                {
                    analogPulseRateHz = Controller.analogPulseRateSet(analogPulseRateHz);
                }
                analogPulseRateEnabled = value;
            }
        }

        /// <summary>
        /// While enabled, the rate is sent at once and the returned value is cached. While
        /// disabled, the rate is only cached and is sent on the next enable.
        /// </summary>
        double IAnalogPulseRateProvider.PulseRateHz
        {
            get
            {
                return analogPulseRateHz;
            }
            set
            {
                if (analogPulseRateEnabled)
                {
                    analogPulseRateHz = Controller.analogPulseRateSet(value);
                }
                else
                {
                    analogPulseRateHz = value;
                }
            }
        }

        /// <summary>
        /// Enabling or disabling always pushes the full set of PLL settings, so a setpoint or gain
        /// changed while the PLL was disabled takes effect here.
        /// </summary>
        bool IPulseRatePLLProvider.Enabled
        {
            get
            {
                return pulseRatePLLEnabled;
            }
            set
            {
                pulseRatePLLEnabled = value;
                Controller.hiResTriggerPLLConfigure(pulseRatePLLEnabled, pulseRatePLLSetpoint, pulseRatePLLIGain, pulseRatePLLPGain);
            }
        }

        /// <summary>
        /// Measured pulse frequency read from the hi-res trigger. The duty cycle is discarded, and
        /// unlike Setpoint this property has no setter.
        /// </summary>
        double IPulseRatePLLProvider.PulseRateHz
        {
            get
            {
                double frequency;
                double duty;
                Controller.hiResTriggerGetPulse(out frequency, out duty);
                return frequency;
            }
        }

        /// <summary>
        /// The Setpoint, iGain and pGain setters store the new value first and send the full set
        /// only while the PLL is enabled.
        /// </summary>
        double IPulseRatePLLProvider.Setpoint
        {
            get
            {
                return pulseRatePLLSetpoint;
            }
            set
            {
                pulseRatePLLSetpoint = value;
                if (pulseRatePLLEnabled)
                {
                    Controller.hiResTriggerPLLConfigure(pulseRatePLLEnabled, pulseRatePLLSetpoint, pulseRatePLLIGain, pulseRatePLLPGain);
                }
            }
        }

        double IPulseRatePLLProvider.iGain
        {
            get
            {
                return pulseRatePLLIGain;
            }
            set
            {
                pulseRatePLLIGain = value;
                if (pulseRatePLLEnabled)
                {
                    Controller.hiResTriggerPLLConfigure(pulseRatePLLEnabled, pulseRatePLLSetpoint, pulseRatePLLIGain, pulseRatePLLPGain);
                }
            }
        }

        double IPulseRatePLLProvider.pGain
        {
            get
            {
                return pulseRatePLLPGain;
            }
            set
            {
                pulseRatePLLPGain = value;
                if (pulseRatePLLEnabled)
                {
                    Controller.hiResTriggerPLLConfigure(pulseRatePLLEnabled, pulseRatePLLSetpoint, pulseRatePLLIGain, pulseRatePLLPGain);
                }
            }
        }

        /// <summary>
        /// The offset is stored as given, and lock-in 2 receives it divided by 18: setting 90 sends
        /// 5. The getter returns the undivided value.
        /// </summary>
        double IPulseRatePLLProvider.PhaseOffset
        {
            get
            {
                return pulseRatePLLPhaseOffset;
            }
            set
            {
                pulseRatePLLPhaseOffset = value;
                Controller.lockinSetPhaseOffset(LOCKIN.LOCKIN2, value / 18);
            }
        }

        /// <summary>
        /// Pulse-rate limits go straight to the hi-res trigger and are not cached.
        /// </summary>
        void IPulseRatePLLProvider.SetLimits(double minHz, double maxHz)
        {
            Controller.hiResTriggerSetLimits(minHz, maxHz);
        }

        /// <summary>
        /// Sends the threshold converted back to raw units with InverseScaleAndOffset, with
        /// autotune off and its other numeric arguments zero. The channel name is passed only for
        /// Lorvovia channels; any other channel gets an empty string.
        /// </summary>
        void IPulseRatePLLProvider.SetThreshold(DataChannel channel, double threshold)
        {
            Controller.hiResTriggerAutotune(false, default(double), default(int), default(double), default(int), channel.InverseScaleAndOffset(threshold), channel.IsLorvovia ? channel.DataSignal : string.Empty);
        }

        /// <summary>
        /// Configures the boxcar co-averager. With a null callback it runs synchronously: it
        /// returns early if cxEvent is already signalled, then under the lock stores trigControl,
        /// disarms and flushes, and for a positive Coaverages sets ring input, mode, capture and
        /// trigger, arming if asked. With a callback, the same synchronous path runs on a
        /// thread-pool thread.
        /// </summary>
        void IBoxcar.Configure(BoxcarControl trigControl, bool armNow, WaitHandle cxEvent, Action<Exception> callback)
        {
            var boxcar = (IBoxcar)this;

            // block until completion
            if (null == callback)
            {
                try
                {
                    Program.WriteDebugToLog("IBoxcar.Configure: start boxcar configure");
                    // A missing cancel event is replaced by an unsignalled one, so the WaitOne
                    // check needs no null test. Cancellation is checked only here, before the lock
                    // is taken.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0))
                    {
                        Program.WriteDebugToLog("IBoxcar.Configure: cancelled");
                        return;
                    }
                    Program.WriteDebugToLog("IBoxcar.Configure: acquire boxcar lock");
                    lock (boxcarLockObject)
                    {
                        Program.WriteDebugToLog("IBoxcar.Configure: boxcar lock acquired");
                        var exceptions = new List<Exception>();
                        try
                        {
                            // Stored before the hardware steps, so Arm sees this control even when
                            // Coaverages is zero or a later step throws.
                            boxcarTriggerControl = trigControl;
                            Program.WriteDebugToLog("IBoxcar.Configure: controller.DisarmCoAverager");
                            Controller.DisarmCoAverager();
                            Program.WriteDebugToLog("IBoxcar.Configure: controller.FlushCoAverager");
                            Controller.FlushCoAverager();
                            // Zero or negative co-averages leave the co-averager disarmed and
                            // flushed, and Arm then returns without arming.
                            if (0 >= trigControl.Coaverages)
                            {
                                Program.WriteDebugToLog("IBoxcar.Configure: exiting IBoxcar.Configure (no co-averaging)");
                                return;
                            }
                            Program.WriteDebugToLog("IBoxcar.Configure: Controller.SetRingInput");
                            Controller.SetRingInput(Convert(trigControl.FFTInput));

                            // FilterEnable selects NanoIR mode; otherwise the mode is ThermalTune.
                            if (trigControl.FilterEnable)
                            {
                                Program.WriteDebugToLog("IBoxcar.Configure: Controller.setMode(Mode.NanoIR)");
                                Controller.setMode(Mode.NanoIR);
                            }
                            else
                            {
                                Program.WriteDebugToLog("IBoxcar.Configure: Controller.setMode(Mode.ThermalTune)");
                                Controller.setMode(Mode.ThermalTune);
                            }

                            Program.WriteDebugToLog("IBoxcar.Configure: Controller.ConfigureHSCapture");
                            // Co-averages are sent as an exponent: 100 becomes 7, which
                            // CoAvgLog2ToCoAvg reads as 128.
                            Controller.ConfigureHSCapture(
                                FreqHzToHSSampleRate(trigControl.SampleRateHz),
                                CoAvgToCoAvgLog2(trigControl.Coaverages),
                                trigControl.SampleSize,
                                trigControl.FFTEnable,
                                Convert(trigControl.Window));

                            Program.WriteDebugToLog("IBoxcar.Configure: Controller.ConfigureHSTrigger");
                            Controller.ConfigureHSTrigger(
                                Convert(trigControl.Trigger),
                                Convert(trigControl.ReArm),
                                trigControl.CaptureDelayUs);

                            // Software triggering also needs the hi-res trigger set up with no
                            // external source and the soft-trigger delay, hold and rest timings;
                            // Arm later starts it with hiResTriggerCoAvgStart.
                            if (CoAvgTrigger.Software == trigControl.Trigger)
                            {
                                Program.WriteDebugToLog("IBoxcar.Configure: Controller.hiResTriggercoAvgConfigure");
                                Controller.hiResTriggerCoAvgConfigure(
                                    TriggerSource.None,
                                    trigControl.SoftTrigDelayUs,
                                    trigControl.SoftTrigHoldUs,
                                    trigControl.SoftTrigRestUs,
                                    1);
                            }
                            if (armNow)
                            {
                                Program.WriteDebugToLog("IBoxcar.Configure: boxcar arm");
                                // Arm takes boxcarLockObject again on this same thread. Monitor
                                // locks are re-entrant in .NET, so this does not deadlock.
                                boxcar.Arm();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is kept and rethrown after the try. A single exception is
                            // rethrown as is, and the outer catch then wraps it in the 'Configure'
                            // error.
                            exceptions.Add(ex);
                        }
                        if (exceptions.Any())
                        {
                            if (1 == exceptions.Count())
                            {
                                throw exceptions.First();
                            }
                            throw new AggregateException(exceptions);
                        }
                        Program.WriteDebugToLog("IBoxcar.Configure: finished boxcar configure");
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Boxcar 'Configure' error.", ex);
                }
                return;
            }
            // else simulate asynchronous operation by queuing a work item
            if (false == ThreadPool.QueueUserWorkItem((_) =>
            {
                // The work item calls Configure again with a null callback, so every synchronous
                // rule applies, and then passes any exception, or null on success, to callback.
                Exception exception = null;
                try
                {
                    Program.WriteDebugToLog("IBoxcar.Configure: start boxcar configure asynchronously");
                    boxcar.Configure(trigControl, armNow, cxEvent, null);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    try
                    {
                        Program.WriteDebugToLog("IBoxcar.Configure: invoke asynchronous callback");
                        callback.Invoke(exception);
                        Program.WriteDebugToLog("IBoxcar.Configure: finished boxcar configure asynchronously");
                    }
                    catch (Exception ex)
                    {
                        // An exception thrown by the callback is shown to the user here, since
                        // nothing else on the pool thread would observe it.
                        Program.ShowErrorMessage(ex, "Error");
                    }
                }
            }))
            {
                // QueueUserWorkItem returning false means the item was not queued and the callback
                // will never run, so the caller is told directly.
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Arms according to the stored trigger. Software starts the hi-res trigger sequence,
        /// WhenArmed arms and fires at once, and any other trigger only arms. It throws if
        /// Configure has not stored a control since the last Clear, and every failure is wrapped.
        /// </summary>
        void IBoxcar.Arm()
        {
            try
            {
                Program.WriteDebugToLog("IBoxcar.Arm: start arm boxcar");
                Program.WriteDebugToLog("IBoxcar.Arm: waiting for boxcar lock object");
                lock (boxcarLockObject)
                {
                    Program.WriteDebugToLog("IBoxcar.Arm: boxcar lock acquired");
                    if (null == boxcarTriggerControl)
                    {
                        throw new Exception("Boxcar trigger has not been configured.");
                    }
                    if (0 >= boxcarTriggerControl.Coaverages)
                    {
                        Program.WriteDebugToLog("IBoxcar.Arm: exiting Arm(), no co-averaging");
                        return;
                    }

                    // WhenArmed and Software are both HS1On on the hardware, so only this switch
                    // on the stored CoAvgTrigger tells them apart.
                    switch (boxcarTriggerControl.Trigger)
                    {
                        case CoAvgTrigger.Software:
                            Program.WriteDebugToLog("IBoxcar.Arm: Controller.hiResTriggerCoAvgStart");
                            Controller.hiResTriggerCoAvgStart();
                            break;
                        case CoAvgTrigger.WhenArmed:
                            Program.WriteDebugToLog("IBoxcar.Arm: Controller.ArmCoAverager");
                            Controller.ArmCoAverager();
                            Program.WriteDebugToLog("IBoxcar.Arm: Controller.FireCoAverager");
                            Controller.FireCoAverager();
                            break;
                        default:
                            Program.WriteDebugToLog("IBoxcar.Arm: Controller.ArmCoAverager");
                            Controller.ArmCoAverager();
                            break;
                    };
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to arm boxcar averager", ex);
            }
        }

        /// <summary>
        /// Disarms and flushes the co-averager through the same synchronous and thread-pool paths
        /// as Configure, and forgets the stored trigger control.
        /// </summary>
        void IBoxcar.Clear(WaitHandle cxEvent, Action<Exception> callback)
        {
            var boxcar = (IBoxcar)this;

            // block until completion
            if (null == callback)
            {
                try
                {
                    Program.WriteDebugToLog("IBoxcar.Clear: starting clear");
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    // An already signalled cancel event returns before touching the hardware, but
                    // the finally below still clears boxcarTriggerControl.
                    if (cxEvent.WaitOne(0))
                    {
                        Program.WriteDebugToLog("IBoxcar.Clear: cancelling");
                        return;
                    }
                    Program.WriteDebugToLog("IBoxcar.Clear: waiting for boxcar lock");
                    lock (boxcarLockObject)
                    {
                        Program.WriteDebugToLog("IBoxcar.Clear: boxcar lock acquired");
                        var exceptions = new List<Exception>();
                        try
                        {
                            Program.WriteDebugToLog("IBoxcar.Clear: Controller.DisarmCoAverager");
                            Controller.DisarmCoAverager();
                            Program.WriteDebugToLog("IBoxcar.Clear: Controller.FlushCoAverager");
                            Controller.FlushCoAverager();
                        }
                        catch (Exception ex)
                        {
                            exceptions.Add(ex);
                        }
                        if (0 < exceptions.Count())
                        {
                            throw new AggregateException(exceptions);
                        }
                        Program.WriteDebugToLog("IBoxcar.Clear: finished");
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Boxcar 'Clear' error.", ex);
                }
                finally
                {
                    // Runs on success, on cancellation and on failure alike, after the lock is
                    // released, so any later Arm throws until Configure runs again.
                    boxcarTriggerControl = null;
                }
                return;
            }
            // else simulate asynchronous operation by queuing a work item
            if (false == ThreadPool.QueueUserWorkItem((_) =>
            {
                // Same pattern as Configure: the nested call has a null callback, and its outcome
                // goes to callback on the pool thread.
                Exception exception = null;
                try
                {
                    Program.WriteDebugToLog("IBoxcar.Clear: starting boxcar clear asynchronously");
                    boxcar.Clear(cxEvent, null);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    try
                    {
                        Program.WriteDebugToLog("IBoxcar.Clear: invoke asynchronous callback");
                        callback.Invoke(exception);
                        Program.WriteDebugToLog("IBoxcar.Clear: finished boxcar clear asynchronously");
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }
                }
            }))
            {
                // Reached only when the work item could not be queued, in which case callback is
                // never invoked.
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Number of values waiting in the co-average FIFO that this capture channel maps to
        /// through ConvertHSChannel.
        /// </summary>
        int IBoxcar.DataReady(HSCaptureChannel hsChannel)
        {
            return Controller.FIFOSize(ConvertHSChannel(hsChannel));
        }

        /// <summary>
        /// Drains the mapped FIFO and scales its 16-bit values into doubles; an empty read returns
        /// an empty array.
        /// </summary>
        double[] IBoxcar.GetData(HSCaptureChannel hsChannel)
        {
            CoAverageChannel chan = ConvertHSChannel(hsChannel);
            ushort[] data = Controller.ReadCoAverageFIFO(chan);
            if (0 < data.Length)
            {
                double[] fdata = new double[data.Length];
                double scaleFactor = 1.0 / 32767.0;
                // DeflectionPsd values are taken as unsigned, so raw 32767 gives 1.0. The other
                // FIFOs are shifted by -32767 first, so raw 0 gives -1.0, 32767 gives 0 and 65534
                // gives 1.0.
                int offset = CoAverageChannel.DeflectionPsd == chan ? 0 : -32767;
                for (int i = 0; i < data.Length; i++)
                {
                    fdata[i] = (data[i] + offset) * scaleFactor;
                }
                return fdata;
            }
            return new double[0];
        }

        /// <summary>
        /// Bits 0 to 7 address cal board switches by their enum value, and bits 8 to 23 address
        /// shift register bits 0 to 15; any other bit throws.
        /// </summary>
        void IDigitalOutProvider.SetBit(int bit, bool value)
        {
            if ((0 <= bit) && (7 >= bit))
            {
                Controller.SetCalBoardSwitch((Lorvovia.Ir6455Usb.CalBoardSwitch)bit, value);
            }
            else if ((8 <= bit) && (23 >= bit))
            {
                // Bit 10 becomes shift register mask 1 << 2 = 4, and the value is written only
                // under that mask.
                UInt64 mask = ((UInt64)1) << (bit - 8);
                Controller.shiftRegisterSetBits(mask, value ? mask : 0);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(bit), bit, "SetBit called for a gpio pin that does not exist.");
            }
        }

        /// <summary>
        /// Uses the same bit numbering as SetBit. Shift register bits are read as one word and
        /// tested against the mask.
        /// </summary>
        bool IDigitalOutProvider.GetBit(int bit)
        {
            if ((0 <= bit) && (7 >= bit))
            {
                return Controller.GetCalBoardSwitch((Lorvovia.Ir6455Usb.CalBoardSwitch)bit);
            }
            else if ((8 <= bit) && (23 >= bit))
            {
                UInt64 mask = ((UInt64)1) << (bit - 8);
                UInt64 bits = Controller.shiftRegisterGetBits();
                return 0 != (bits & mask);
            }
            throw new ArgumentOutOfRangeException(nameof(bit), bit, "SetBit called for a gpio pin that does not exist.");
        }

        /// <summary>
        /// Splits a combined mask. The low 8 bits select cal board switches, each set by its own
        /// call, and bits 8 to 23 are shifted down by 8 and written to the shift register in one
        /// call; mask bits above 23 are ignored. For mask 0x300 and bits 0x100, the shift register
        /// gets mask 3 with value 1.
        /// </summary>
        void IDigitalOutProvider.SetBits(UInt64 mask, UInt64 bits)
        {
            UInt64 maska = 0x00ff & mask;
            UInt64 biasa = 0x00ff & bits;
            UInt64 maskb = 0xffff & (mask >> 8);
            UInt64 biasb = 0xffff & (bits >> 8);

            if (0 != maska)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (0 != ((((UInt64)1) << i) & maska))
                    {
                        Controller.SetCalBoardSwitch((Lorvovia.Ir6455Usb.CalBoardSwitch)i, 0 != ((((UInt64)1) << i) & biasa));
                    }
                }
            }
            if (0 != maskb)
            {
                Controller.shiftRegisterSetBits(maskb, biasb);
            }
        }

        /// <summary>
        /// Puts the low 8 cal board bits below the shift register value shifted up by 8, the same
        /// layout SetBits uses; the shift register part keeps 24 bits.
        /// </summary>
        UInt64 IDigitalOutProvider.GetBits()
        {
            UInt32 calBoard = Controller.ReadCalBoardSwitches();
            UInt64 shiftReg = Controller.shiftRegisterGetBits();
            return (0x00ff & calBoard) | ((0x00ffffff & shiftReg) << 8);
        }
    }
}
