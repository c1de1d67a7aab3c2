/*
 * Adapts the HardwareInterfaceAFM base, plus the fast-force-curve, fast-engage, KPFM and
 * point-array interfaces, onto an Ir6455Usb controller. Each property set or method call becomes
 * one or more controller commands, and many setters also cache their value so getters answer
 * without a hardware read. Settings are read from ConfigFile<ConfigFileIR6455> and
 * ConfigFile<ConfigFileHardware> at the moment of each call. The AFMMode setter re-runs
 * controller, lock-in and Z-routing configuration, and the main feedback setters also write into
 * the fast-force-curve settings. Imaging channels registered by callers are merged into at most
 * eight DSP acquisition slots, and scan lines are pulled from the FIFO of the slot each signal was
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using HSInput = Lorvovia.Ir6455Usb.HSInput;
using System.Windows;
using AnalysisStudio.Force;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Sweep;

namespace AnalysisStudio.AFM
{
    public class HardwareInterfaceAFM6455 : HardwareInterfaceAFM, IFastForceCurveProvider, IFastEngageProvider, 
        IKPFMProvider, IArrayProvider2
    {
        private Ir6455Usb IR6455;
        private AFMMode afmMode;
        private InterleaveMode interleaveMode;
        /// <summary>
        /// Maps each active data signal name to its DSP acquisition slot, 0 to 7. It is null until
        /// ProcessRegisteredChannels first runs. Each run replaces it with a new dictionary rather
        /// than editing it, so FIFOCount and FIFOPull can read a consistent snapshot without taking
        /// the lock.
        /// </summary>
        private Dictionary<string,int> activeDSPChannels;
        /// <summary>
        /// Last lift height given to LiftHeight, starting at 10E-9; the getter returns this cached
        /// value, not a hardware read.
        /// </summary>
        private double interleaveHeight = 10E-9;

        /// <summary>
        /// Channel lists keyed by the object that registered them; a second registration by the
        /// same object replaces its list. Every access below is made while holding a lock on this
        /// dictionary.
        /// </summary>
        private Dictionary<object, List<DataChannel>> inputChannels = new System.Collections.Generic.Dictionary<object, List<Lorvovia.Data.DataChannel>>();
        
        private double m_ACDriveFrequency;
        private double m_ACDriveAmplitude;
        private double m_ACDriveFrequency2;
        private double m_ACDriveAmplitude2;
        private bool m_bACDriveEnabled;
        AC_Drive_Mode m_acDriveMode;
        private double m_auxDriveFrequency;
        private double m_auxDriveAmplitude;
        private bool m_bAuxDriveEnabled;
        private bool m_bCAFMEnabled;
        private double m_CAFMBias;
        CAFM_GAIN m_CAFMGain;
        private bool m_bDriftCorrectionEnabled;
        /// <summary>
        /// Holds the feedback input, setpoint and gains exactly as callers gave them, before the
        /// amplitude-channel scaling in the setters; GetFeedbackConfig hands out this same
        /// instance.
        /// </summary>
        private FeedbackConfiguration feedbackConfig = new FeedbackConfiguration();

        /// <summary>
        /// Both constants name the deflection channel. It is used to look up scale and offset when
        /// converting values to raw units, and as the sweep trigger's source channel.
        /// </summary>
        private const string FFC_FeedbackChannel = "deflection";
        private const string FFC_DeflectionChannel = "deflection";
        private const int FFC_Resolution = 2;

        /// <summary>
        /// Fast-force-curve settings cached for the explicit interface getters. While FFC_Enabled
        /// is false the setters only store them; they reach the controller when set again while
        /// enabled, or through StartFFC.
        /// </summary>
        private double FFC_MaxDeflection = 10.0;
        private double FFC_MaxFreeAirDeflection = 10.0;
        private double FFC_IGain = 10.0;
        private double FFC_PGain = 10.0;
        private double FFC_Setpoint = 0.0;
        private bool FFC_FeedbackEnabled = false;
        private bool FFC_FeedbackRelative = false;
        private bool FFC_Enabled = false;
        private double FFC_HopHeight = 10.0E-6;
        private double FFC_Frequency = 100.0;
        private WaveformShape FFC_WaveformShape = WaveformShape.Sinusoid;
        private double FFC_DelaySec = 0.0;
        private double FFC_IntegTimeSec = 0.0;

        /// <summary>
        /// KPFM settings cached for the IKPFMProvider getters. Each setter also sends its value
        /// straight to the controller, with Frequency and DriveStrength always sent as a pair.
        /// </summary>
        private double KPFM_Frequency = 300.0;
        private double KPFM_DriveStrength = 0.1; // 0-1 normalized, dimensionless
        private double KPFM_SampleBias = 0.0; // V
        private double KPFM_Setpoint = 1.0;
        private double KPFM_IGain = 10.0;
        private double KPFM_PGain = 10.0;
        private double KPFM_PhaseOffset = 0.0;

        /// <summary>
        /// State from the last IArrayProvider2.Setup: the pattern, copies of the ranges, the
        /// generated point list that MoveTo(int) indexes into, and the velocity used by both MoveTo
        /// overloads.
        /// </summary>
        private NanoIR.Pattern iap2_pattern;
        private SampledRange iap2_xRange;
        private SampledRange iap2_yRange;
        private Location[] iap2_points;
        private double iap2_velocity;
        #region Construction

        /// <summary>
        /// Init runs here so that Lockin2FreqModeCoordinator exists before any AFMMode or
        /// Lockin2FreqMode access, since both read it.
        /// </summary>
        public HardwareInterfaceAFM6455(Ir6455Usb ir6455Usb)
        {
            IR6455 = ir6455Usb;
            Init();
        }

        #endregion

        /// <summary>
        /// Name of the channel that Amplitude samples; Amplitude passes it straight to
        /// SampleChannel.
        /// </summary>
        public string ACFeedbackInput { get; set; }
        /// <summary>
        /// Frequency mode of lock-in two, kept per AFM mode in Lockin2FreqModeCoordinator and keyed
        /// by the current AFMMode, so changing AFMMode changes what this returns.
        /// </summary>
        public Lorvovia.Ir6455Usb.FrequencyMode Lockin2FreqMode
        {
            get
            {
                Lorvovia.Ir6455Usb.FrequencyMode mode = default(Lorvovia.Ir6455Usb.FrequencyMode);

                // If the coordinator lookup throws, the error is shown and the entry for the
                // current mode is reset to the default. The default is returned, and the mode now
                // has an entry.
                try
                {
                    mode = Lockin2FreqModeCoordinator[AFMMode];
                }
                catch(Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Error occured getting secondary frequency mode for current AFM scan mode.", ex), "Frequency Mode Error");
                    Lockin2FreqModeCoordinator[AFMMode] = default(Lorvovia.Ir6455Usb.FrequencyMode);
                }

                return mode;
            }
            set
            {
                // The value is stored in the coordinator before it is sent, so it is kept even if
                // the controller call throws.
                Lockin2FreqModeCoordinator[AFMMode] = value;
                IR6455.lockin2SetFrequencyMode(value);
            }
        }
        /// <summary>
        /// Provide a custom z position value for use in contexts that don't have a working feedback loop.
        /// Called prior to engaged status.
        /// </summary>
        /// <param name="z">Voltage to be applied.</param>
        /// <param name="period">Duration of time the voltage applied.</param>
        public void SetZPiezoVoltage(double z, double period) { IR6455.SetZPiezoVoltage(z, period); }
        public Lockin2FreqModeCoordinator Lockin2FreqModeCoordinator { get; set; }
        /// <summary>
        /// Programs the three high-speed inputs, the lock-in delay register and the scan delay from
        /// ConfigFileIR6455. With default gains requested, Tapping and TapAFMIR force the
        /// deflection input's 10x gain and high-pass off, while ForceMod, SurfaceSenseAFMIR and LCR
        /// force both on. Other modes keep the HSInput1 flags. Any failure is rethrown wrapped in a
        /// single exception.
        /// </summary>
        public void ConfigureController()
        {
            try
            {
                // get whether the user needs the Lockin default settings.
                bool bUseDefaultGainSettings = true;
                // A registry failure is shown to the user but does not stop configuration;
                // bUseDefaultGainSettings then stays true, as it also does when the value is
                // missing.
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Cantilever Tune"))
                    {
                        bUseDefaultGainSettings = Program.RegGetBool(key, "UseDefaultGain", true);
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Could not load default gain settings.", ex), "Settings Error");
                }

                var hsInput1Cfg = ConfigFile<ConfigFileIR6455>.Config.HSInput1;
                bool gain10 = hsInput1Cfg.Gain10xEnabled;
                bool hpfEnabled = hsInput1Cfg.HighpassEnabled;

                IR6455.lockinSetDelayRegister(ConfigFile<ConfigFileIR6455>.Config.LockinDelayRegister);

                if (bUseDefaultGainSettings)
                {
                    switch (this.AFMMode)
                    {
                        case AnalysisStudio.AFM.AFMMode.Tapping:
                        case AnalysisStudio.AFM.AFMMode.TapAFMIR:
                            gain10 = false;
                            hpfEnabled = false;
                            break;
                        case AnalysisStudio.AFM.AFMMode.ForceMod:
                        case AnalysisStudio.AFM.AFMMode.SurfaceSenseAFMIR:
                        case AnalysisStudio.AFM.AFMMode.LCR:
                            gain10 = true;
                            hpfEnabled = true;
                            break;
                    }
                }

                // Only the deflection input is affected by the AFM-mode defaults; HSADC2 and
                // HSADC3 always use their configured flags.
                IR6455.ConfigureHSInput(HSInput.DEFLECTION, gain10, hpfEnabled);
                IR6455.ConfigureHSInput(HSInput.HSADC2, ConfigFile<ConfigFileIR6455>.Config.HSInput2.Gain10xEnabled, ConfigFile<ConfigFileIR6455>.Config.HSInput2.HighpassEnabled);
                IR6455.ConfigureHSInput(HSInput.HSADC3, ConfigFile<ConfigFileIR6455>.Config.HSInput3.Gain10xEnabled, ConfigFile<ConfigFileIR6455>.Config.HSInput3.HighpassEnabled);

                // Set up scanner constants.
                var scanStage = ConfigFile<ConfigFileIR6455>.Config.ScanStage;
                // ScanInitialize sends this same delay again.
                IR6455.ScanSetDelay(scanStage.Delay);

            }
            catch(Exception ex)
            {
                throw new Exception("Error configuring AFM controller", ex);
            }
        }
        /// <summary>
        /// Maps a zero-based DAC index from the scan stage config to LSDAC: 0 gives DAC1, 1 gives
        /// DAC2 and 2 gives DAC3. Any other index throws ArgumentOutOfRangeException, which
        /// ScanInitialize wraps.
        /// </summary>
        public static LSDAC ConvertDAC(int dacNum)
        {
            switch (dacNum)
            {
                case 0: return LSDAC.DAC1;
                case 1: return LSDAC.DAC2;
                case 2: return LSDAC.DAC3;
                default: throw new ArgumentOutOfRangeException("Not a valid LSDAC index.");
            }
        }
        /// <summary>
        /// Translates the application's trigger input one-to-one to the controller's TriggerSource
        /// for IArrayProvider2.Setup; unmapped values throw.
        /// </summary>
        public static TriggerSource ConvertTrig(TriggerIn obj)
        {
            switch (obj)
            {
                case TriggerIn.Soft: return TriggerSource.TSORCE_SOFT;
                case TriggerIn.TTL0: return TriggerSource.TSORCE_TTL0;
                case TriggerIn.TTL1: return TriggerSource.TSORCE_TTL1;
                case TriggerIn.TTL2: return TriggerSource.TSORCE_TTL2;
                case TriggerIn.TTL3: return TriggerSource.TSORCE_TTL3;
                case TriggerIn.TTL4: return TriggerSource.TSORCE_TTL4;
                default: throw new ArgumentOutOfRangeException("TriggerIn");
            }
        }
        /// <summary>
        /// Falling maps to negative, Rising to positive and Both to double-edge triggering; any
        /// other value throws.
        /// </summary>
        public static TriggerEdge ConvertEdge(TTLEdge obj)
        {
            switch (obj)
            {
                case TTLEdge.Falling: return TriggerEdge.TRIGGER_NEGATIVE;
                case TTLEdge.Rising: return TriggerEdge.TRIGGER_POSITIVE;
                case TTLEdge.Both: return TriggerEdge.TRIGGER_DOUBLE;
                default: throw new ArgumentOutOfRangeException("TTLEdge");
            }
        }

        #region Private

        /// <summary>
        /// Builds Lockin2FreqModeCoordinator from the associations saved in the config, or a fresh
        /// coordinator when none are saved. SaveSettings writes the coordinator back to the same
        /// config property.
        /// </summary>
        private void Init()
        {
            ConfigFileIR6455 ir6455Config = ConfigFile<ConfigFileIR6455>.Config;
            Lockin2FreqModeCoordinator = (ir6455Config.Lockin2FreqModeAssociations != null) ? ir6455Config.Lockin2FreqModeAssociations.Create() : new Lockin2FreqModeCoordinator();
        }

        /// <summary>
        /// Sets a lock-in reference to harmonic N of baseFreq. Callers pass 1 for lock-in one and
        /// LockinRefMultiplier2 for lock-in two.
        /// </summary>
        private void SetLockinRefFreq(LOCKIN lockin, double baseFreq, int harmonic)
        {
            IR6455.lockinSetFrequencyN(lockin, baseFreq, harmonic);
        }
        private void SetLockinPhaseOffset(LOCKIN lockin, double phase)
        {
            IR6455.lockinSetPhaseOffset(lockin, phase);
        }
        /// <summary>
        /// Maps the configured lock-in input to a high-speed input. LATERAL is read from HSADC2,
        /// and HSADC3 or any unlisted value falls back to HSADC3.
        /// </summary>
        private void SetLockinInput(LOCKIN lockin, LOCKIN_INPUT input)
        {
            HSInput src = HSInput.HSADC3;
            switch (input)
            {
                case LOCKIN_INPUT.DEFLECTION: src = HSInput.DEFLECTION; break;
                case LOCKIN_INPUT.LATERAL: src = HSInput.HSADC2; break;
                case LOCKIN_INPUT.HSADC3: src = HSInput.HSADC3; break;
                default: src = HSInput.HSADC3; break;
            }
            IR6455.lockinSetInput(lockin, src);
        }
        /// <summary>
        /// Reconfigures both lock-ins from ConfigFileIR6455 and reapplies lock-in two's frequency
        /// mode for the current AFMMode; the AFMMode and ACDriveMode setters call it. Lock-in one
        /// always runs at multiplier 1, lock-in two at LockinRefMultiplier2.
        /// </summary>
        private void ConfigureLockins()
        {
            double timeConstant = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant1;
            // Manual uses LockinTimeConstant1. Automatic divides the longer of the trace and
            // retrace pixel durations by Lockin1TcAutoDivisor: 1 ms and 0.5 ms with a divisor of 4
            // give 0.25 ms. Minimum sends -1. An unknown mode throws before either lock-in is
            // touched.
            switch (ConfigFile<ConfigFileIR6455>.Config.LockinTcMode1)
            {
                case LockinTcMode.Manual:
                    timeConstant = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant1;
                    break;
                case LockinTcMode.Automatic:
                    timeConstant = Math.Max(TracePixelDurationSec, RetracePixelDurationSec) / ConfigFile<ConfigFileIR6455>.Config.Lockin1TcAutoDivisor;
                    break;
                case LockinTcMode.Minimum:
                    timeConstant = -1.0; // invalid TC, will map to lowest possible value.
                    break;
                default:
                    throw new ArgumentOutOfRangeException("LockinTcMode1");
            }

            SetLockinInput(LOCKIN.ONE, ConfigFile<ConfigFileIR6455>.Config.LockinInput1);
            IR6455.lockinConfigure(LOCKIN.ONE, ConfigFile<ConfigFileIR6455>.Config.LockinLowPassEnabled1, timeConstant, HardwareInterfaceNanoIR6455.Convert(ConfigFile<ConfigFileIR6455>.Config.LockinRef1), 1);

            // update freq mode from coordinator
            IR6455.lockin2SetFrequencyMode(this.Lockin2FreqMode);

            // Lock-in two repeats the same time-constant selection using its own config fields and
            // divisor.
            timeConstant = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2;
            switch (ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2)
            {
                case LockinTcMode.Manual:
                    timeConstant = ConfigFile<ConfigFileIR6455>.Config.LockinTimeConstant2;
                    break;
                case LockinTcMode.Automatic:
                    timeConstant = Math.Max(TracePixelDurationSec, RetracePixelDurationSec) / ConfigFile<ConfigFileIR6455>.Config.Lockin2TcAutoDivisor;
                    break;
                case LockinTcMode.Minimum:
                    timeConstant = -1.0; // invalid TC, will map to lowest possible value.
                    break;
                default:
                    throw new ArgumentOutOfRangeException("LockinTcMode2");
            }

            SetLockinInput(LOCKIN.TWO, ConfigFile<ConfigFileIR6455>.Config.LockinInput2);
            IR6455.lockinConfigure(LOCKIN.TWO, ConfigFile<ConfigFileIR6455>.Config.LockinLowPassEnabled2, timeConstant, HardwareInterfaceNanoIR6455.Convert(ConfigFile<ConfigFileIR6455>.Config.LockinRef2), ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2);
        }
        /// <summary>
        /// HSDAC1 drives AWG output DAC0 and HSDAC2 drives DAC1; any other AC_DRIVE value falls
        /// back to DAC0.
        /// </summary>
        private AWGOUT GetHSDACOut(ConfigFileIR6455.AC_DRIVE sig)
        {
            var result = AWGOUT.DAC0;
            switch (sig)
            {
                case ConfigFileIR6455.AC_DRIVE.HSDAC1: result = AWGOUT.DAC0; break;
                case ConfigFileIR6455.AC_DRIVE.HSDAC2: result = AWGOUT.DAC1; break;
            }
            return result;
        }
        /// <summary>
        /// Recomputes the signal-to-slot table from every registered, non-disabled channel and
        /// pushes all eight slots to the controller. The register and unregister methods call it
        /// while holding the inputChannels lock. Signals already in activeDSPChannels keep their
        /// slot, and new signals take the lowest free one. If more than eight distinct signals are
        /// requested, it throws before activeDSPChannels or the hardware change.
        /// </summary>
        private void ProcessRegisteredChannels()
        {
            // gather a unique list of channels where multiple inputs may be requesting the same channel.
            var channels = new List<DataChannel>();
            foreach(var list in inputChannels.Values)
            {
                foreach(var channel in list.Where(ch=>!ch.IsDisabled))
                {
                    // Duplicates are found by comparing DataSignal without regard to case, and the
                    // first channel seen for a signal is kept.
                    var ch = channels.Find(c => string.Compare(c.DataSignal, channel.DataSignal, true) == 0);
                    if(ch == null)
                    {
                        channels.Add(channel);
                    }
                }
            }

            // maintain backward compatibility with active channels.
            var backwardsCompatChannels = activeDSPChannels;

            // until we're proved otherwise, let's assume that none of the old channels will be available.
            var newChannels = new Dictionary<string, int>();

            // if we're in an advanced imaging scenario (ex: Sweep while Imaging), we want to keep the data from the
            // primary application from vanishing unexpectedly, so we'll preserve previously-associated channels and
            // only modify channels' mode(s) when new inputs need to know how to move lines out of the DSP.
            if (null != backwardsCompatChannels)
            {
                // Only signals that are still requested keep their old slot; the slots of dropped
                // signals become free for new ones.
                foreach(var channelTag in backwardsCompatChannels.Keys)
                {
                    if(null != channels.Find(c=>c.DataSignal == channelTag))
                    {
                        newChannels[channelTag] = backwardsCompatChannels[channelTag];
                    }
                }
            }

            // find a ScanLineRaw mode for each new channel.
            const int NUM_CHANNELS = 8;
            foreach(var ch in channels)
            {
                if(newChannels.ContainsKey(ch.DataSignal) == false)
                {
                    // Counts upward from 0 to the first slot value not in use. With height in slot
                    // 0 and phase1 in slot 2, a new signal gets slot 1. With slots 0 to 7 all
                    // used, the loop stops at 8 and the check below throws.
                    int mode = 0;
                    for(; newChannels.ContainsValue(mode); ++mode)
                    {
                    }
                    if(mode < 0 || mode >= NUM_CHANNELS)
                    {
                        throw new ArgumentOutOfRangeException( string.Format("DSP supports only {0} simultaneous image channels.", NUM_CHANNELS) );
                    }
                    newChannels[ch.DataSignal] = mode;
                }
            }

            // update our state and push this mode to the hardware.
            activeDSPChannels = newChannels;

            // Every slot is rewritten on each call; a slot with no signal is sent the literal name
            // "null".
            for (int i = 0; i < NUM_CHANNELS; ++i)
            {
                string sigName = newChannels.ContainsValue(i) ? newChannels.FirstOrDefault(x => x.Value == i).Key : "null";
                IR6455.ScanSetAcqChannel(i, sigName);
            }
        }

        /// <summary>
        /// Sets the sample-Z calibration-board switch to UseSampleZRouting, but only when
        /// EnableZDriveRoutingControl is set and the system is not one of the four listed. The
        /// switch is BD_SW_7 unless Sample_Z_Bit is specified. In that case the bit number minus
        /// one is cast to CalBoardSwitch, so a bit of 3 gives enum value 2.
        /// </summary>
        private void ConfigureZDriveRouting()
        {
            // Compute Sample Z routing status
            if (!ConfigFile<ConfigFileIR6455>.Config.EnableZDriveRoutingControl)
            {
                return;
            }

            switch(ConfigFile<ConfigFileHardware>.Config.System)
            {
                case SystemConfig.NANOTA2:
                case SystemConfig.VESTA:
                case SystemConfig.NANOIR:
                case SystemConfig.AFMPLUS:
                    // Do nothing
                    break;
                default:
                    {
                        CalBoardSwitch switchnum = CalBoardSwitch.BD_SW_7;
                        if (ConfigFile<ConfigFileIR6455>.Config.Sample_Z_BitSpecified)
                        {
                            switchnum = (CalBoardSwitch)(ConfigFile<ConfigFileIR6455>.Config.Sample_Z_Bit - 1);
                        }

                        IR6455.SetCalBoardSwitch(switchnum, ConfigFile<ConfigFileIR6455>.Config.UseSampleZRouting);
                    }
                    break;
            }
        }
        /// <summary>
        /// Maps the controller's engage status to the application's; an unlisted status throws
        /// ArgumentOutOfRangeException out of the FastEngageStatus getter.
        /// </summary>
        private EngageStatus ConvertStatus(Lorvovia.Ir6455Usb.EngageStatus obj)
        {
            switch (obj)
            {
                case Lorvovia.Ir6455Usb.EngageStatus.ENG_CANCELED: return EngageStatus.Canceled;
                case Lorvovia.Ir6455Usb.EngageStatus.NO_ERROR: return EngageStatus.Done;
                case Lorvovia.Ir6455Usb.EngageStatus.ENG_IN_PROGRESS: return EngageStatus.NotDone;
                case Lorvovia.Ir6455Usb.EngageStatus.ENG_SUM_LOST: return EngageStatus.SumLost;
                case Lorvovia.Ir6455Usb.EngageStatus.ENG_Z_LIMIT: return EngageStatus.ZLimit;
                default: throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Copies the data, index and interleaved fields from the controller's scan line into the
        /// application's ScanLine type.
        /// </summary>
        private ScanLine ConvertScanLine(Lorvovia.Ir6455Usb.ScanLine line)
        {
            return new ScanLine()
                {
                    data = line.data,
                    index = line.index,
                    interleaved = line.interleaved
                };
        }
        #endregion

        #region Connection
        /// <summary>
        /// Connect to Device.
        /// </summary>
        /// <returns></returns>
        public override bool Connect()
        {
            // Connects only when not already connected, using DeviceId when the config has one.
            // Integer command format is turned on only when connected and both the firmware and
            // FPGA versions equal the required ones; otherwise it is turned off. Any exception
            // makes Connect return false instead of propagating.
            try
            {
                if (!IR6455.IsConnected())
                {
                    if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                        IR6455.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                    else
                        IR6455.Connect();
                }

                IR6455.UseIntCmdFormat(IR6455.IsConnected() && IR6455Info.GetFirmwareVersion(IR6455) == IR6455Info.RequiredFirmwareVersion && IR6455Info.GetFpgaVersion(IR6455) == IR6455Info.RequiredFpgaVersion);

                return IsConnected();
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Disconnect from Device.
        /// </summary>
        /// <returns></returns>
        public override bool Disconnect()
        {
            return true;
        }
        public override bool IsConnected()
        {
            return IR6455.IsConnected();
        }
        /// <summary>
        /// Base settings are saved first. The coordinator's per-mode associations are then written
        /// into ConfigFileIR6455 and that file is serialized, with any failure wrapped.
        /// </summary>
        public override void SaveSettings()
        {
            base.SaveSettings();
            try
            {
                ConfigFile<ConfigFileIR6455>.Config.Lockin2FreqModeAssociations = Lockin2FreqModeCoordinator.UpdateConfig();
                ConfigFile<ConfigFileIR6455>.Serialize();
            }
            catch(Exception ex)
            {
                throw new Exception("Failed to save HardwareInterfaceAFM settings.", ex);
            }
        }

        #endregion

        #region State
        /// <summary>
        /// Reads the scanner state from the controller on every access and translates it; an
        /// unlisted state throws NotImplementedException.
        /// </summary>
        public override ScannerState State
        {
            get 
            {
                var state = IR6455.ScanGetState();
                switch (state)
                {
                    case Lorvovia.Ir6455Usb.ScannerState.ERROR: return ScannerState.SCANNER_ERROR;
                    case Lorvovia.Ir6455Usb.ScannerState.FIFO_FULL: return ScannerState.SCANNER_FIFOFULL;
                    case Lorvovia.Ir6455Usb.ScannerState.MOVING: return ScannerState.SCANNER_MOVE;
                    case Lorvovia.Ir6455Usb.ScannerState.RUNNING: return ScannerState.SCANNER_RUNNING;
                    case Lorvovia.Ir6455Usb.ScannerState.STOPPED: return ScannerState.SCANNER_STOPPED;
                    case Lorvovia.Ir6455Usb.ScannerState.SUSPENDED: return ScannerState.SCANNER_SUSPENDED;
                    default: throw new NotImplementedException(string.Format("Scanner state '{0}' was not recognized.", state));
                }
            }
        }
        #endregion

        #region Probe

        /// <summary>
        /// Each probe property samples a named controller channel at the moment it is read.
        /// Amplitude uses whatever channel ACFeedbackInput names, and ZTrigger is fixed at 0.
        /// </summary>
        public override double Deflection { get { return IR6455.SampleChannel("deflection"); } }
        public override double Height { get { return IR6455.SampleChannel("height"); } }
        public override double Sum { get { return IR6455.SampleChannel("sum"); } }
        public override double Amplitude { get { return IR6455.SampleChannel(ACFeedbackInput); } }
        public override double Phase { get { return IR6455.SampleChannel("phase1"); } }
        public override double ZTrigger { get { return 0; } }
        #endregion

        #region Scanner
        /// <summary>
        /// Reads the live scan position and wraps it with no axis inversion, unlike the
        /// drift-position methods.
        /// </summary>
        public override ScanPosition Position 
        { 
            get 
            {
                Lorvovia.Ir6455Usb.ScanPosition pos = IR6455.ScanGetPosition();
                return new ScanPosition(pos.X,pos.Y);
            }
        }
        #endregion
        
        
        #region Control
        /// <summary>
        /// Storing the mode comes first, because ConfigureController and ConfigureLockins (through
        /// Lockin2FreqMode) read AFMMode. ACDriveMode picks its AWG output from AFMMode and is not
        /// re-run here, so set ACDriveMode after a mode change for the drive output to follow.
        /// </summary>
        public override AFMMode AFMMode
        {
            get
            {
                return afmMode;
            }
            set
            {
                afmMode = value;
                
                // Various 6455 functions are AFM-Mode specific.
                ConfigureController();
                ConfigureLockins();
                ConfigureZDriveRouting();

                // Switch to LCR TTL using tapping for non LCR and non CAFM/KPFM.
                switch (afmMode)
                {
                    case AFMMode.LCR:
                        IR6455.SetCalBoardSwitch(CalBoardSwitch.BD_SW_2, ConfigFile<ConfigFileIR6455>.Config.ToLCRSwitch(true));
                        break;
                    case AFMMode.Contact:
                    case AFMMode.Tapping:
                    case AFMMode.TapAFMIR:
                    case AFMMode.ForceMod:
                    case AFMMode.SurfaceSenseAFMIR:
                    case AFMMode.AuxMod:
                    case AFMMode.CAFM:
                    case AFMMode.FFC:
                    default:
                        IR6455.SetCalBoardSwitch(CalBoardSwitch.BD_SW_2, ConfigFile<ConfigFileIR6455>.Config.ToLCRSwitch(InterleaveMode == AnalysisStudio.AFM.InterleaveMode.KPFM));
                        break;
                }

                // configure feedback adjust parameters.
                switch(afmMode)
                {
                    case AFMMode.FFC:
                        IR6455.SetFeedbackOutput(ZFBRoute.Standard_ZFB_Sweep);
                        IR6455.SetCalBoardSwitch(CalBoardSwitch.BD_SW_1, true);
                        break;
                    default:
                        IR6455.SetFeedbackOutput(ZFBRoute.Standard_ZFB);
                        IR6455.SetCalBoardSwitch(CalBoardSwitch.BD_SW_1, false);
                        break;
                }
            }
        }

        /// <summary>
        /// The input is recorded here because Setpoint, IGain and PGain choose their scaling from
        /// feedbackConfig.InputChannel, so set FeedbackInput before them.
        /// </summary>
        public override string FeedbackInput
        {
            set
            {
                feedbackConfig.InputChannel = value;
                IR6455.SetFeedbackInput(value);
            }
        }
        /// <summary>
        /// For an amplitude channel the value is mapped from 0..10 to -10..10 before sending: 0
        /// gives -10, 5 gives 0 and 10 gives 10. Other channels get it unchanged. feedbackConfig
        /// keeps the unscaled value, which is also passed on as the fast-force-curve setpoint.
        /// </summary>
        public override double Setpoint
        {
            set
            {
                feedbackConfig.Setpoint = value;
                if( IsAmplitudeChannel(feedbackConfig.InputChannel) )
                {
                    IR6455.SetSetpoint(value * 2.0 - 10.0);
                }
                else
                {
                    IR6455.SetSetpoint(value);
                }
                ((IFastForceCurveProvider)this).Setpoint = value;
            }
        }
        public override double IGain
        {
            set
            {
                feedbackConfig.IGain = value;
                if( IsAmplitudeChannel(feedbackConfig.InputChannel) )
                {
                    IR6455.SetIGain(-0.1 * value);
                }
                else
                {
                    IR6455.SetIGain(value);
                }
                ((IFastForceCurveProvider)this).IGain = value;
            }
        }
        /// <summary>
        /// Uses the same scaling as IGain, so an amplitude-channel P gain of 5 is sent as -0.5.
        /// </summary>
        public override double PGain
        {
            set
            {
                feedbackConfig.PGain = value;
                if (IsAmplitudeChannel(feedbackConfig.InputChannel))
                {
                    IR6455.SetPGain(-0.1 * value);
                }
                else
                {
                    IR6455.SetPGain(value);
                }
                ((IFastForceCurveProvider)this).PGain = value;
            }
        }
        /// <summary>
        /// Feedback limits pass straight to the controller and are neither cached nor readable
        /// back.
        /// </summary>
        public override double FeedbackLimitMin
        {
            set { IR6455.SetFeedbackLimitMin(value); }
        }
        public override double FeedbackLimitMax
        {
            set { IR6455.SetFeedbackLimitMax(value); }
        }
        /// <summary>
        /// Sets the base FeedbackIsEnabled flag and enables the controller loop. It then sets the
        /// fast-force-curve feedback flag, which re-arms the sweep pause trigger when FFC is
        /// enabled. Always returns true.
        /// </summary>
        public override bool EnableFeedback()
        {
            FeedbackIsEnabled = true;
            IR6455.EnableFeedback();
            ((IFastForceCurveProvider)this).FeedbackEnabled = true;
            return true;
        }
        /// <summary>
        /// Reverses EnableFeedback; with FFC enabled, clearing the fast-force-curve flag also
        /// resets every sweep trigger to none.
        /// </summary>
        public override bool DisableFeedback()
        {
            FeedbackIsEnabled = false;
            IR6455.DisableFeedback();
            ((IFastForceCurveProvider)this).FeedbackEnabled = false;
            return true;
        }
        #endregion
        
        #region Imaging
        /// <summary>
        /// The scan commands in this region pass straight to the controller and keep no local
        /// state.
        /// </summary>
        public override void ScanStart()
        {
            IR6455.ScanStart();
        }
        public override void ScanStop()
        {
            IR6455.ScanStop();
        }
        public override void ScanUp()
        {
            IR6455.ScanUp();
        }
        public override void ScanDown()
        {
            IR6455.ScanDown();
        }
        public override void ScanFrameUp()
        {
            IR6455.ScanFrameUp();
        }
        public override void ScanFrameDown()
        {
            IR6455.ScanFrameDown();
        }
        /// <summary>
        /// Sets the scan delay, a full scan range centred on zero and the X, Y and Z scan DACs from
        /// the configured scan stage. The width and height are recorded in m_scanRangeX and
        /// m_scanRangeY. Any error, including an invalid DAC index, is rethrown wrapped.
        /// </summary>
        public override void ScanInitialize()
        {
            try
            {
                var scanStage = ConfigFile<ConfigFileIR6455>.Config.ScanStage;

                IR6455.ScanSetDelay(scanStage.Delay);
                
                m_scanRangeX = scanStage.ScanWidth;
                m_scanRangeY = scanStage.ScanHeight;

                // A false polarity flips an axis by negating both ends: a width of 100 with
                // XPolarity false gives xmin 50 and xmax -50. Math.Abs keeps a negative configured
                // width from flipping it a second time.
                float xPolarity = scanStage.XPolarity ? 1f : -1f;
                float yPolarity = scanStage.YPolarity ? 1f : -1f;

                IR6455.ScanSetFullRange(
                    (float)(-1.0 * Math.Abs(scanStage.ScanWidth)/2) * xPolarity,
                    (float)( 1.0 * Math.Abs(scanStage.ScanWidth)/2) * xPolarity,
                    (float)(-1.0 * Math.Abs(scanStage.ScanHeight)/2) * yPolarity,
                    (float)( 1.0 * Math.Abs(scanStage.ScanHeight)/2) * yPolarity);

                // hardware scanning DAC
                IR6455.ScanSetDACs( 
                    ConvertDAC(scanStage.XScanDAC), 
                    ConvertDAC(scanStage.YScanDAC), 
                    ConvertDAC(scanStage.ZScanDAC));
            }
            catch(Exception ex)
            {
                throw new Exception("Error initializing AFM scanner parameters.", ex);
            }
        }
        public override void ScanReset()
        {
            IR6455.ScanReset();
        }
        /// <summary>
        /// Caches the rates and resolutions in the base properties, then sends everything to the
        /// controller as floats.
        /// </summary>
        public override void ScanUpdate(double traceScanRate, double retraceScanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            ResolutionX = resolutionX;
            ResolutionY = resolutionY;
            
            IR6455.ScanUpdate((float)traceScanRate, (float)retraceScanRate, resolutionX, resolutionY, (float)xMin, (float)xMax, (float)yMin, (float)yMax, (float)scanAngle);
        }
        public override int LineIndex
        {
            get { return (int)IR6455.ScanGetLineIndex(); }
        }
        public override void GetCurLineInfo(out int xRes, out int curLength)
        {
            IR6455.ScanGetCurLineInfo(out xRes, out curLength);
        }
        /// <summary>
        /// Queries the controller directly instead of using State, so an unrecognised state gives
        /// false instead of throwing.
        /// </summary>
        public override bool IsScanSuspended
        {
            get { return Lorvovia.Ir6455Usb.ScannerState.SUSPENDED == IR6455.ScanGetState(); }
        }
        public override void ScanResume()
        {
            IR6455.ScanResume();
        }
        public override void ScanResumeIfSuspended()
        {
            IR6455.ScanResumeIfSuspended();
        }
        /// <summary>
        /// Replaces whatever this input registered before with a one-element list, then recomputes
        /// the slot table under the same lock.
        /// </summary>
        public override void RegisterImageChannel(object input, Lorvovia.Data.DataChannel channel)
        {
            lock(inputChannels)
            {
                inputChannels[input] = new System.Collections.Generic.List<Lorvovia.Data.DataChannel>(new DataChannel[] { channel });
                ProcessRegisteredChannels();
            }
        }
        /// <summary>
        /// Stores the caller's list itself, not a copy, so later edits to that list take effect at
        /// the next recompute.
        /// </summary>
        public override void RegisterImageChannels(object input, System.Collections.Generic.List<Lorvovia.Data.DataChannel> channels)
        {
            lock (inputChannels)
            {
                inputChannels[input] = channels;
                ProcessRegisteredChannels();
            }
        }
        /// <summary>
        /// Recomputes only when the input had a registration; unknown inputs are ignored.
        /// </summary>
        public override void UnregisterImageChannel(object input)
        {
            lock(inputChannels)
            {
                if(inputChannels.ContainsKey(input))
                {
                    inputChannels.Remove(input);
                    ProcessRegisteredChannels();
                }
            }
        }
        /// <summary>
        /// Clearing and recomputing frees every slot, so all eight are then sent as "null".
        /// </summary>
        public override void UnregisterAllImageChannels()
        {
            lock(inputChannels)
            {
                inputChannels.Clear();
                ProcessRegisteredChannels();
            }
        }
        /// <summary>
        /// Copies the activeDSPChannels reference once, so the lookup and the index come from the
        /// same table even if another thread replaces it. A signal without a slot reports 0 lines.
        /// </summary>
        public override int FIFOCount(DataChannel dataChannel)
        {
            var channels = this.activeDSPChannels;

            if(channels.ContainsKey(dataChannel.DataSignal))
            {
                return (int)IR6455.ScanACQFifoSize(channels[dataChannel.DataSignal]);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Unlike FIFOCount, a signal without a slot throws instead of giving an empty result.
        /// </summary>
        public override ScanLine FIFOPull(DataChannel dataChannel)
        {
            var channels = this.activeDSPChannels;

            if(channels.ContainsKey(dataChannel.DataSignal))
            {
                return ConvertScanLine(IR6455.ScanACQFifoPull(channels[dataChannel.DataSignal]));
            }
            else
            {
                throw new Exception("Imaging channel not found in active channel list.");
            }
        }

        #endregion

        #region Advanced Imaging
        public override bool CanInterleave
        {
            get { return true; }
        }
        /// <summary>
        /// Caches the mode and sends the matching controller mode: Lift maps to SURFACE_SENSE and
        /// KPFM to REFBLK2. An unlisted value sends NONE, while the cache still holds the value
        /// given.
        /// </summary>
        public override InterleaveMode InterleaveMode
        {
            get
                {
                    return interleaveMode;
                }
            set
                {
                    interleaveMode = value;
                    switch (value)
                    {
                        case InterleaveMode.None: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.NONE); break;
                        case InterleaveMode.Lift: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.SURFACE_SENSE); break;
                        case InterleaveMode.ChannelDAC: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.CHANNEL_DAC); break;
                        case InterleaveMode.RefBlock: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.REFBLK); break;
                        case InterleaveMode.KPFM: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.REFBLK2); break;
                        default: IR6455.setInterleaveMode(Lorvovia.Ir6455Usb.InterleaveMode.NONE); break;
                    }
                }
        }

        public override double LiftHeight
        {
            get
            {
                return interleaveHeight;
            }
            set
            {
                interleaveHeight = value;
                IR6455.setLiftHeight(value);
            }
        }

        public override void SetupChannelInterleave(string dataSignal, double primaryValue, double interleaveValue, double transitionPeriod)
        {
            IR6455.setupInterleaveChannel(dataSignal, primaryValue, interleaveValue, transitionPeriod);
        }

        /// <summary>
        /// Reprograms four synchronised TTL outputs from ConfigFileIR6455: end of frame, end of
        /// line, sweep start and data acquire. The AFM mode, acquisition mode and system are read
        /// from the main form's RTDirector, not from this object's fields.
        /// </summary>
        public override void UpdateTTLPulse()
        {
            AFMMode afmMode = Program.TheMainForm.RTDirector.AFM.AFMMode;
            DirectorOfRealtimeManagement.AcqMode acqMode = Program.TheMainForm.RTDirector.AcquisitionMode;
            bool mirageMode = Program.TheMainForm.RTDirector.HardwareConfig.System == Lorvovia.Config.SystemConfig.Mirage;
            bool useTraceTrig = true; // default to safe for NIRB & NIRP

            // Image speed sync is on TRACE for NIRB & NIRP. For AFMIR SNOM don't trace trig, instead trigger on TTL sent to NIRB.
            if (afmMode == AFMMode.TapAFMIR || acqMode == DirectorOfRealtimeManagement.AcqMode.SNOM)
            {
                useTraceTrig = false; // this is for AFMIR mode on MIRAGE
            }

            // A missing end-of-frame or end-of-line pulse config becomes a disabled one, so the
            // controller is still told to turn those outputs off.
            IR6455TTLOut[] pulses = new IR6455TTLOut[]
            {
                ConfigFile<ConfigFileIR6455>.Config.PulseEOF ?? new IR6455TTLOut() { Enabled = false},
                ConfigFile<ConfigFileIR6455>.Config.PulseEOL ?? new IR6455TTLOut() { Enabled = false},
            };

            IR6455TTLOut pulseCfg = pulses[0];
            // Pulse widths are converted to the milli prefix before sending.
            IR6455.syncTTLConfigure(SyncTrigger.SYNC_TRACE_END_OF_FRAME, pulseCfg.Enabled, pulseCfg.GetPin(), pulseCfg.PulseWidth.ConvertValue(Lorvovia.Metric.Prefix.MILLI), useTraceTrig);

            pulseCfg = pulses[1];
            IR6455.syncTTLConfigure(SyncTrigger.SYNC_TRACE_END_OF_LINE, pulseCfg.IsEnabled(), pulseCfg.GetPin(), pulseCfg.PulseWidth.ConvertValue(Lorvovia.Metric.Prefix.MILLI), useTraceTrig);

            // force curve
            IR6455.syncTTLConfigure(SyncTrigger.SYNC_TRIG_SWEEP_START, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledForceCurve, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, useTraceTrig);

            // data trigger
            IR6455.syncTTLConfigure(SyncTrigger.SYNC_DATA_ACQUIRE, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledDataAcq, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, (mirageMode) ? (ConfigFile<ConfigFileHardware>.Config.ZurichConfig ?? new ZurichConnection()).SafeDefaultTrigger.TrigEdge == TTLEdge.Rising : useTraceTrig);
        }

        public override void ScanMove(double x, double y, double rate)
        {
            IR6455.ScanMove(x, y, rate);
        }

        /// <summary>
        /// Caches both rates as ScanUpdate does, but leaves the cached resolutions unchanged.
        /// </summary>
        public override void ScanSetRate(double traceScanRate, double retraceScanRate) 
        {
            TraceScanRateHz = traceScanRate;
            RetraceScanRateHz = retraceScanRate;
            IR6455.ScanSetRate(traceScanRate, retraceScanRate);
        }

        public override void ConfigureLowPassFilters(double cutoffFreq, double slope)
        {
            IR6455.configureLowPassFilters(cutoffFreq, slope);
        }

        public override double SampleChannel(string channel)
        {
            return IR6455.SampleChannel(channel);
        }

        #endregion

        #region Shared Properties

        public override bool InitStageEnabled
        {
            set { }
        }
        public override bool EngageEnabled
        {
            set { }
        }

        #endregion

        #region Modulation
        public override double DriveAmplitude
        {
            get {return m_ACDriveAmplitude;}
            set
            {
                m_ACDriveAmplitude = value;
                IR6455.awgSetAmplitude(AWGID.ID_AWG0, value);
            }
        }
        /// <summary>
        /// Sends the requested frequency to AWG0 and re-tunes any lock-in whose reference is FREQ1,
        /// with lock-in two at its configured harmonic multiplier.
        /// </summary>
        public override double DriveFrequency
        {
            get {return m_ACDriveFrequency;}
            set
            {
                IR6455.awgSetFrequency(AWGID.ID_AWG0, value);

                if (ConfigFile<ConfigFileIR6455>.Config.LockinRef1 == LOCKIN_REF.FREQ1)
                    SetLockinRefFreq(LOCKIN.ONE, value, 1);

                if (ConfigFile<ConfigFileIR6455>.Config.LockinRef2 == LOCKIN_REF.FREQ1)
                    SetLockinRefFreq(LOCKIN.TWO, value, ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2);

                // The cached value is snapped to the 24-bit frequency step of a 50e6 clock. scale
                // is 2^24 / 50e6, about 0.3355 counts per Hz, and the value is rounded to the
                // nearest count: 100000 becomes 33554 counts, which reads back as about 99998.7.
                // Only the getter sees the snapped value; the AWG and lock-ins received the
                // requested one.
                const Int32 intModulo = 1 << 24;
                const float ExternalClockFrequencyMhz = 50.0e6f;
                const float scale = intModulo / ExternalClockFrequencyMhz;
                int intFreq = (int) (0.5 + (scale * (float) (value)));
                value = intFreq / scale;
                m_ACDriveFrequency = value;
            }
        }
        public override bool DriveACEnabled
        {
            get {return m_bACDriveEnabled;}
            set
            {
                m_bACDriveEnabled = value;
                IR6455.awgEnable(AWGID.ID_AWG0, value);

            }
        }
        /// <summary>
        /// Reads and writes lock-in one's phase offset on the controller with no cache.
        /// ACPhaseOffset2 does the same for lock-in two, which IKPFMProvider.PhaseOffset also
        /// writes.
        /// </summary>
        public override double ACPhaseOffset
        {
            get { return IR6455.lockinGetPhaseOffset(LOCKIN.ONE); }
            set { IR6455.lockinSetPhaseOffset(LOCKIN.ONE, value); }
        }
        /// <summary>
        /// Chooses the AWG mode from the drive mode and the AWG output from the current AFMMode,
        /// applies top-bit routing, configures the AWG, then reruns ConfigureLockins. Dual and
        /// Disabled map directly; any other drive mode becomes ARBITRARY in TapAFMIR and FIXED
        /// otherwise.
        /// </summary>
        public override AC_Drive_Mode ACDriveMode
        {
            get
            {
                return m_acDriveMode;
            }
            set
            {
                m_acDriveMode = value;
                var mode = AWGMode.FIXED;
                switch (value)
                {
                    case AC_Drive_Mode.Dual: mode = AWGMode.DUAL; break;
                    case AC_Drive_Mode.Disabled: mode = AWGMode.DISABLED; break;
                    default: // continue
                        // AFM-IR Zurich Extention has different requirements for syncing AFM drive
                        mode = (AFMMode.TapAFMIR == this.AFMMode) ? AWGMode.ARBITRARY : AWGMode.FIXED;
                        break;
                }

                var awg = AWGOUT.DAC0;
                // Contact, CAFM and unlisted modes use DAC1, and FFC uses DAC0. The remaining
                // modes use the HSDAC configured for their mode group, mapped through GetHSDACOut.
                switch (this.AFMMode)
                {
                    case AFMMode.Contact:       awg = AWGOUT.DAC1; break;
                    case AFMMode.Tapping:       
                    case AFMMode.TapAFMIR:      awg = GetHSDACOut(ConfigFile<ConfigFileIR6455>.Config.ACDriveTapping); break;
                    case AFMMode.ForceMod:      
                    case AFMMode.SurfaceSenseAFMIR: awg = GetHSDACOut(ConfigFile<ConfigFileIR6455>.Config.ACDriveForceMod); break;
                    case AFMMode.LCR:
                        awg = GetHSDACOut(ConfigFile<ConfigFileIR6455>.Config.ACDriveLCR);
                        break;
                    case AFMMode.AuxMod:        awg = GetHSDACOut(ConfigFile<ConfigFileIR6455>.Config.ACDriveAux); break;
                    case AFMMode.CAFM:
                        awg = AWGOUT.DAC1;
                        break; // CAFM gets supplied additional bias elsewhere
                    case AFMMode.FFC:
                        awg = AWGOUT.DAC0;
                        break;
                    default:
                        awg = AWGOUT.DAC1;
                        break;
                }

                // Apply TopBit routing.
                if( AWGOUT.DAC0 == awg )
                {
                    switch (ConfigFile<ConfigFileHardware>.Config.System)
                    {
                        case SystemConfig.NANOIR2:
                        case SystemConfig.NANOIR2S:
                        case SystemConfig.NANOIR3:
                        case SystemConfig.NANOIR3S:
                            IR6455.SetCalBoardSwitch(CalBoardSwitch.BD_SW_5, ConfigFile<ConfigFileIR6455>.Config.EnableSampleACDrive);
                            break;
                        default:
                            // Do nothing.
                            break;
                    }
                }

                IR6455.awgConfigure(mode, awg);

                ConfigureLockins();
            }
        }

        public override double DriveAmplitude2
        {
            get {return m_ACDriveAmplitude2;}
            set
            {
                m_ACDriveAmplitude2 = value;
                IR6455.awgSetAmplitude(AWGID.ID_AWG1, value);
            }
        }
        /// <summary>
        /// Unlike DriveFrequency, the cached value is stored before sending and is not snapped.
        /// Lock-ins referenced to FREQ2 follow it.
        /// </summary>
        public override double DriveFrequency2
        {
            get {return m_ACDriveFrequency2;}
            set
            {
                m_ACDriveFrequency2 = value;
                IR6455.awgSetFrequency(AWGID.ID_AWG1, value);

                if (ConfigFile<ConfigFileIR6455>.Config.LockinRef1 == LOCKIN_REF.FREQ2)
                    SetLockinRefFreq(LOCKIN.ONE, value, 1);

                if (ConfigFile<ConfigFileIR6455>.Config.LockinRef2 == LOCKIN_REF.FREQ2)
                    SetLockinRefFreq(LOCKIN.TWO, value, ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2);
            }
        }
        public override double ACPhaseOffset2
        {
            get { return IR6455.lockinGetPhaseOffset(LOCKIN.TWO); }
            set { IR6455.lockinSetPhaseOffset(LOCKIN.TWO, value); }
        }
        public override double AuxDriveAmplitude
        {
            get {return m_auxDriveAmplitude;}
            set
            {
                m_auxDriveAmplitude = value;
                IR6455.awgSetAmplitude(AWGID.ID_AWG2, value);
            }
        }
        /// <summary>
        /// In AuxMod (refMode 1), lock-ins referenced to FREQ1 follow the aux frequency; in any
        /// other mode (refMode 2), those referenced to FREQ2 do. Outside AuxMod with LockinRef2 set
        /// to FREQ2, setting 50000 sets lock-in two to harmonic LockinRefMultiplier2 of 50000. This
        /// overrides whatever DriveFrequency or DriveFrequency2 set on that lock-in.
        /// </summary>
        public override double AuxDriveFrequency
        {
            get {return m_auxDriveFrequency;}
            set
            {
                m_auxDriveFrequency = value;
                IR6455.awgSetFrequency(AWGID.ID_AWG2, value);

                int refMode = AFMMode.AuxMod == this.AFMMode ? 1 : 2;
                switch(ConfigFile<ConfigFileIR6455>.Config.LockinRef1)
                {
                    case LOCKIN_REF.FREQ1: if(1==refMode) SetLockinRefFreq(LOCKIN.ONE, value, 1); break;
                    case LOCKIN_REF.FREQ2: if(2==refMode) SetLockinRefFreq(LOCKIN.ONE, value, 1); break;
                }
                switch(ConfigFile<ConfigFileIR6455>.Config.LockinRef2)
                {
                    case LOCKIN_REF.FREQ1: if(1==refMode) SetLockinRefFreq(LOCKIN.TWO, value, ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2); break;
                    case LOCKIN_REF.FREQ2: if(2==refMode) SetLockinRefFreq(LOCKIN.TWO, value, ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2); break;
                }
            }
        }
        /// <summary>
        /// Enabling first configures the AWG as SINE on the HSDAC named by ACDriveAux, then enables
        /// AWG2. Disabling only turns AWG2 off and leaves the AWG configuration as it was.
        /// </summary>
        public override bool AuxDriveACEnabled
        {
            get { return m_bAuxDriveEnabled; }
            set
            {
                m_bAuxDriveEnabled = value;

                if (value)
                    IR6455.awgConfigure(AWGMode.SINE, GetHSDACOut(ConfigFile<ConfigFileIR6455>.Config.ACDriveAux));

                IR6455.awgEnable(AWGID.ID_AWG2, value);
            }
        }
        #endregion

        #region CAFM
        /// <summary>
        /// Throws InvalidOperationException on the five systems in the first group. NANOIR2,
        /// NANOIR2S, NANOIR3, NANOIR3S and any system not listed return normally.
        /// </summary>
        private void TryCAFMSupported()
        {
            switch(ConfigFile<ConfigFileHardware>.Config.System)
            {
                case SystemConfig.NANOTA2:
                case SystemConfig.VESTA:
                case SystemConfig.NANOIR:
                case SystemConfig.AFMPLUS:
                case SystemConfig.Mirage:
                    throw new InvalidOperationException("CAFM is not supported on this system.");
                case SystemConfig.NANOIR2:
                case SystemConfig.NANOIR2S:
                case SystemConfig.NANOIR3:
                case SystemConfig.NANOIR3S:
                    // Do nothing, supported
                    break;
            }
        }
        /// <summary>
        /// Picks the calibration-board line for the CAFM gain: CAFMGainBit minus one when specified
        /// (a bit of 4 gives enum value 3), otherwise BD_SW_3 on NANOIR2 and BD_SW_7 elsewhere. A
        /// value not defined in CalBoardSwitch throws before anything is sent. The line is set for
        /// HIGH gain and cleared for LOW, then the tip bias is sent.
        /// </summary>
        private void TryCAFMHardwareUpdate(double bias, CAFM_GAIN gain)
        {
            CalBoardSwitch bdSw = CalBoardSwitch.BD_SW_7; // Unless we're on a NIR-II, we need to go to BD_SW_7.

            if (ConfigFile<ConfigFileIR6455>.Config.CAFMGainBitSpecified)
            {
                bdSw = (CalBoardSwitch)(ConfigFile<ConfigFileIR6455>.Config.CAFMGainBit - 1);
            }
            else
            {
                if (ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.NANOIR2)
                {
                    bdSw = CalBoardSwitch.BD_SW_3; // NIR-II only, high gain switch.
                }
            }

            // Validate 
            if (!Enum.GetValues(typeof(CalBoardSwitch)).Cast<CalBoardSwitch>().Contains(bdSw))
                throw new Exception(string.Format("Invalid TTL control line specified for CAFM gain: '{0}'", Convert.ToInt32(bdSw)));

            // Set gain mode.
            IR6455.SetCalBoardSwitch(bdSw, CAFM_GAIN.HIGH == gain);

            // Set AFM Tip bias.
            IR6455.cafmUpdate(bias);
        }
        /// <summary>
        /// Enabling checks system support and sends the cached bias and gain. Disabling sends zero
        /// bias and LOW gain but keeps the cached values for the next enable. On any failure the
        /// flag is reset to false and the exception rethrown.
        /// </summary>
        public override bool CAFMEnabled
        {
            get { return m_bCAFMEnabled; }
            set
            {
                try
                {
                    m_bCAFMEnabled = value;

                    if (value) // Enabling CAFM
                    {
                        TryCAFMSupported();
                        TryCAFMHardwareUpdate(m_CAFMBias, m_CAFMGain);
                    }
                    else // Disabling CAFM
                    {
                        TryCAFMHardwareUpdate(0.0, CAFM_GAIN.LOW);
                    }
                }
                catch
                {
                    // if we cannot execute commands, then keep our state in sync accordingly.
                    m_bCAFMEnabled = false;
                    throw;
                }
            }
        }
        /// <summary>
        /// The bias is always cached but reaches the hardware only while CAFM is enabled; if that
        /// update throws, the new bias stays cached. CAFMGain follows the same rule.
        /// </summary>
        public override double CAFMBias
        {
            get { return m_CAFMBias; }
            set
            {
                m_CAFMBias = value;

                if(m_bCAFMEnabled)
                {
                    TryCAFMSupported();
                    TryCAFMHardwareUpdate(m_CAFMBias, m_CAFMGain);
                }
            }
        }
        public override CAFM_GAIN CAFMGain
        {
            get { return m_CAFMGain; }
            set
            {
                m_CAFMGain = value;

                if (m_bCAFMEnabled)
                {
                    TryCAFMSupported();
                    TryCAFMHardwareUpdate(m_CAFMBias, m_CAFMGain);
                }
            }
        }
        #endregion

        #region Feedback Config Info
        /// <summary>
        /// Returns the live feedbackConfig, not a copy, so the caller sees later changes, and any
        /// edits by the caller change what this object reports.
        /// </summary>
        public override FeedbackConfiguration GetFeedbackConfig()
        {
            return feedbackConfig;
        }
        #endregion

        #region Drift Correction
        public override void CalibrateDeflection()
        {
            IR6455.ScanCalibrateDeflection();
        }
        public override void ClearDeflectionCalibration()
        {
            IR6455.ScanCalibrateDeflectionClear();
        }


        /// <summary>
        /// The command is sent before caching, so a command that throws leaves the cached flag
        /// unchanged.
        /// </summary>
        public override bool DriftCorrectionEnabled
        {
            get
            {
                return m_bDriftCorrectionEnabled;
            }
            set
            {
                IR6455.ScanEnableDriftCorrection(value);
                m_bDriftCorrectionEnabled = value;
            }
        }
        /// <summary>
        /// The controller's Y axis runs opposite to the application's, so Y velocity and position
        /// are negated both ways. SetDriftPosition(1, 2) sends (1, -2), and GetDriftPosition then
        /// reports y as 2.
        /// </summary>
        public override void SetDriftCorrectionVector(double xVelocity, double yVelocity)
        {
            IR6455.ScanSetDriftVector(xVelocity, -yVelocity);
        }
        public override void GetDriftPosition(ref double xPos, ref double yPos)
        {
            Lorvovia.Ir6455Usb.ScanPosition pos = IR6455.ScanGetDriftPosition();
            xPos = pos.X;
            yPos = -pos.Y;
        }
        public override void SetDriftPosition(double xPos, double yPos)
        {
            IR6455.ScanSetDriftPosition(xPos, -yPos);
        }
        #endregion
        
        #region Fast Engage

        /// <summary>
        /// Fast-engage calls pass straight to the controller; FastEngageStatus translates the
        /// status through ConvertStatus.
        /// </summary>
        void IFastEngageProvider.FastEngageStart(string strId, double actuatorVelocity, string triggerChannel, double triggerSampleRate, double triggerThresholdDelta, double minSum, double backlashAdjust, double backlashVelocity)
        {
            IR6455.fastEngageStart(strId, actuatorVelocity, triggerChannel, triggerSampleRate, triggerThresholdDelta, minSum, backlashAdjust, backlashVelocity);
        }
        void IFastEngageProvider.FastEngageCancel()
        {
            IR6455.fastEngageCancel();
        }
        EngageStatus IFastEngageProvider.FastEngageStatus
        {
            get { return ConvertStatus(IR6455.fastEngageStatus()); }
        }

        #endregion
        #region Fast Force Curve

        /// <summary>
        /// Starts the fast force curve with the cached frequency, hop height divided by 100, the
        /// waveform as an integer, the delay and the integration time. Gains, setpoint and
        /// deflection limits are not part of this call and are sent by their own setters while
        /// enabled.
        /// </summary>
        private void StartFFC()
        {
            IR6455.ffcConfigure(true, FFC_Frequency, FFC_HopHeight / 100.0, (int) FFC_WaveformShape, FFC_DelaySec, FFC_IntegTimeSec);
        }
        /// <summary>
        /// Applies new curve parameters by stopping and starting, with feedback off in between.
        /// DisableFeedback also clears the sweep triggers, so feedback and its pause trigger are
        /// restored only if feedback was on before.
        /// </summary>
        private void RestartFFC()
        {
            // syncronous
            bool bFeedback = FeedbackIsEnabled;
            DisableFeedback();
            HaltFFC();
            StartFFC();
            if( bFeedback )
            {
                EnableFeedback();
            }
        }
        /// <summary>
        /// Stopping sends enable false with every other parameter zero.
        /// </summary>
        private void HaltFFC()
        {
            IR6455.ffcConfigure(false, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Both deflection limits are converted from calibrated to raw units using the deflection
        /// channel's inverse scale and offset, and are always sent together. Setting either one
        /// resends the other's cached value, and nothing is sent while FFC is disabled.
        /// </summary>
        double IFastForceCurveProvider.MaxDeflection
        {
            get { return FFC_MaxDeflection; }
            set
            {
                FFC_MaxDeflection = value;
                if (FFC_Enabled)
                {
                    var ch = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(FFC_DeflectionChannel, StringComparison.InvariantCultureIgnoreCase);
                    IR6455.sweepSetDeflectionMax( ch.InverseScaleAndOffset(FFC_MaxDeflection), ch.InverseScaleAndOffset(FFC_MaxFreeAirDeflection) );
                }
            }
        }
        double IFastForceCurveProvider.MaxFreeAirDeflection
        {
            get { return FFC_MaxFreeAirDeflection; }
            set
            {
                FFC_MaxFreeAirDeflection = value;
                if (FFC_Enabled)
                {
                    var ch = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(FFC_DeflectionChannel, StringComparison.InvariantCultureIgnoreCase);
                    IR6455.sweepSetDeflectionMax( ch.InverseScaleAndOffset(FFC_MaxDeflection), ch.InverseScaleAndOffset(FFC_MaxFreeAirDeflection) );
                }
            }
        }
        double IFastForceCurveProvider.IGain
        {
            get { return FFC_IGain; }
            set
            {
                FFC_IGain = value;
                if(FFC_Enabled)
                {
                    IR6455.sweepSetIGain( FFC_IGain );
                }
            }
        }
        double IFastForceCurveProvider.PGain
        {
            get { return FFC_PGain; }
            set
            {
                FFC_PGain = value;
                if (FFC_Enabled)
                {
                    IR6455.sweepSetPGain( FFC_PGain );
                }
            }
        }
        /// <summary>
        /// The setpoint is sent in raw units, converted the same way as the deflection limits.
        /// </summary>
        double IFastForceCurveProvider.Setpoint
        {
            get { return FFC_Setpoint; }
            set
            {
                FFC_Setpoint = value;
                if (FFC_Enabled)
                {
                    var ch = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(FFC_DeflectionChannel, StringComparison.InvariantCultureIgnoreCase);
                    IR6455.sweepSetSetpoint( ch.InverseScaleAndOffset(FFC_Setpoint) );
                }
            }
        }
        /// <summary>
        /// While FFC is enabled, every sweep trigger from BEGIN up to but not including END is
        /// reset to none. When feedback is on, the pause trigger is then armed on the deflection
        /// channel at the raw setpoint. It uses THRESHOLD_PAUSE when FFC_FeedbackRelative is true
        /// and THRESHOLD_MOVE otherwise.
        /// </summary>
        bool IFastForceCurveProvider.FeedbackEnabled
        {
            get { return FFC_FeedbackEnabled; }
            set
            {
                FFC_FeedbackEnabled = value;
                if (FFC_Enabled)
                {
                    // disable all triggers
                    for (var i = SweepTrigger.BEGIN; i < SweepTrigger.END; ++i)
                    {
                        IR6455.sweepSetTrigger(i, SweepTriggerMode.TRIGGER_NONE, TriggerPolarity.LO_TO_HI, string.Empty, 0.0);
                    }

                    if(FFC_FeedbackEnabled)
                    {
                        var ch = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(FFC_FeedbackChannel, StringComparison.InvariantCultureIgnoreCase);
                        IR6455.sweepSetTrigger(SweepTrigger.PAUSE_TRIGGER, FFC_FeedbackRelative ? SweepTriggerMode.THRESHOLD_PAUSE : SweepTriggerMode.THRESHOLD_MOVE, TriggerPolarity.LO_TO_HI, FFC_FeedbackChannel, ch.InverseScaleAndOffset(FFC_Setpoint));
                    }
                }
            }
        }
        bool IFastForceCurveProvider.FeedbackRelative
        {
            get { return FFC_FeedbackRelative; }
            set
            {
            }
        }
        /// <summary>
        /// Hop height, frequency, delay and integration time are part of StartFFC's call, so while
        /// enabled each change restarts the curve through RestartFFC.
        /// </summary>
        double IFastForceCurveProvider.HopHeight
        {
            get { return FFC_HopHeight; }
            set
            {
                FFC_HopHeight = value;
                if(FFC_Enabled)
                {
                    RestartFFC();
                }
            }
        }
        double IFastForceCurveProvider.Frequency
        {
            get { return FFC_Frequency; }
            set
            {
                FFC_Frequency = value;
                if(FFC_Enabled)
                {
                    RestartFFC();
                }
            }
        }
        WaveformShape IFastForceCurveProvider.Waveform
        {
            get { return FFC_WaveformShape; }
            set
            {
            }
        }
        double IFastForceCurveProvider.Delay
        {
            get { return FFC_DelaySec; }
            set
            {
                FFC_DelaySec = value;
                if (FFC_Enabled)
                {
                    RestartFFC();
                }
            }
        }
        double IFastForceCurveProvider.IntegrationTime
        {
            get { return FFC_IntegTimeSec; }
            set
            {
                FFC_IntegTimeSec = value;
                if (FFC_Enabled)
                {
                    RestartFFC();
                }
            }
        }
        /// <summary>
        /// Acts only on a change of state, so setting the current value sends nothing. Enabling
        /// starts with the cached settings, and disabling halts the curve.
        /// </summary>
        bool IFastForceCurveProvider.Enabled
        {
            get { return FFC_Enabled; }
            set
            {
                if (value != FFC_Enabled)
                {
                    FFC_Enabled = value;
                    if (FFC_Enabled)
                    {
                        StartFFC();
                    }
                    else
                    {
                        HaltFFC();
                    }
                }
            }
        }
        #endregion

        #region KPFM

        /// <summary>
        /// Frequency and drive strength always go to the controller as a pair, so changing one
        /// resends the other's cached value.
        /// </summary>
        double IKPFMProvider.Frequency
        {
            get { return KPFM_Frequency; }
            set
            {
                KPFM_Frequency = value;
                IR6455.kpfmUpdate( KPFM_Frequency, KPFM_DriveStrength );
            }
        }
        double IKPFMProvider.DriveStrength
        {
            get { return KPFM_DriveStrength; }
            set
            {
                KPFM_DriveStrength = value;
                IR6455.kpfmUpdate( KPFM_Frequency, KPFM_DriveStrength );
            }
        }
        double IKPFMProvider.Setpoint
        {
            get { return KPFM_Setpoint; }
            set
            {
                KPFM_Setpoint = value;
                IR6455.kpfmSetSetpoint( KPFM_Setpoint );
            }
        }
        double IKPFMProvider.IGain
        {
            get { return KPFM_IGain; }
            set
            {
                KPFM_IGain = value;
                IR6455.kpfmSetIGain( KPFM_IGain );
            }
        }
        double IKPFMProvider.PGain
        {
            get { return KPFM_PGain; }
            set
            {
                KPFM_PGain = value;
                IR6455.kpfmSetPGain( KPFM_PGain );
            }
        }

        /// <summary>
        /// Shares the controller's CAFM bias command with CAFMBias and CAFMEnabled, so whichever is
        /// set last takes effect, and disabling CAFM sends 0.
        /// </summary>
        double IKPFMProvider.SampleBias
        {
            get { return KPFM_SampleBias; }
            set
            {
                KPFM_SampleBias = value;
                IR6455.cafmUpdate(value); // KPFM uses CAFM voltage for the nulling offset.
            }
        }
        /// <summary>
        /// Writes the same lock-in two phase setting as ACPhaseOffset2. That setter does not update
        /// KPFM_PhaseOffset, so this getter can differ from the hardware value.
        /// </summary>
        double IKPFMProvider.PhaseOffset
        {
            get { return KPFM_PhaseOffset; }
            set
            {
                KPFM_PhaseOffset = value;
                IR6455.lockinSetPhaseOffset( LOCKIN.TWO, value );
            }
        }

        #endregion

        #region IArray

        /// <summary>
        /// Clears any previous array, keeps copies of the ranges, computes the move velocity and
        /// generates the path for the pattern. It sends the points, then the move timing, trigger
        /// and Z-feedback states. Any failure is rethrown wrapped, and fields assigned before it
        /// keep their new values.
        /// </summary>
        void IArrayProvider2.Setup(NanoIR.Pattern pattern, SampledRange xRange, SampledRange yRange, double moveDurationSec, TriggerIn trigSource, TTLEdge trigDir, int trigCount, int firstIndex, ZFBState zFBMove, ZFBState zFBRest)
        {
            try
            {
                IR6455.arrayClear();
                iap2_pattern = pattern;
                iap2_xRange = xRange.Clone() as SampledRange;
                iap2_yRange = yRange.Clone() as SampledRange;
                // Velocity is the X span in micro units divided by the time to cross all X steps:
                // a span of 10 with 11 points and 0.1 s per move gives 10 / (0.1 * 10) = 10. With
                // a single X point the divisor is zero, and the double result is infinite, or NaN
                // when the span is also zero.
                iap2_velocity = Math.Abs(xRange.DVSpan.ConvertValue(Lorvovia.Metric.Prefix.MICRO) / (moveDurationSec * (xRange.NumPoints-1)));
                iap2_points = ManagerRealTimeNanoIR.GeneratePath(pattern, xRange, yRange).Select(p => new Location(p.X, p.Y)).ToArray();
                IR6455.arraySetPoints(iap2_points.Select(p => new Lorvovia.Ir6455Usb.Location() { x = p.X, y = p.Y }).ToArray());
                // Z feedback is requested during moves and at rest only when the matching state is
                // ZFBState.On.
                IR6455.arrayConfigure(moveDurationSec, ConvertTrig(trigSource), ConvertEdge(trigDir), trigCount, zFBMove.Equals(ZFBState.On), zFBRest.Equals(ZFBState.On), firstIndex);
            }
            catch(Exception ex)
            {
                throw new Exception("Unable to configure controller for a point array.", ex);
            }
        }

        void IArrayProvider2.Arm(bool bArm)
        {
            IR6455.arrayArm( bArm );
        }

        /// <summary>
        /// Resets the local array state to the first supported pattern and a velocity of 1.0, then
        /// clears the controller's array. MoveTo(int) throws until Setup runs again.
        /// </summary>
        void IArrayProvider2.Clear()
        {
            iap2_pattern = ((IArrayProvider2) this).SupportedPatterns.FirstOrDefault();
            iap2_xRange = null;
            iap2_yRange = null;
            iap2_points = null;
            iap2_velocity = 1.0; // default

            IR6455.arrayClear();
        }
        /// <summary>
        /// Moves at the velocity computed by the last Setup, or 1.0 after Clear.
        /// </summary>
        void IArrayProvider2.MoveTo(Location pt)
        {
            IR6455.ScanMove(pt.X, pt.Y, iap2_velocity);
        }

        /// <summary>
        /// Requires Setup first. An index at or past the end of the generated points throws
        /// ArgumentOutOfRangeException; a valid index moves to that point.
        /// </summary>
        void IArrayProvider2.MoveTo(int index)
        {
            if(iap2_points == null)
                throw new Exception("Cannot call 'IArrayProvider.MoveTo' before 'IArrayProvider.Setup'.");

            if(index >= iap2_points.Length)
                throw new ArgumentOutOfRangeException("points.Length", "IArrayProvider 'MoveTo' error.");

            ((IArrayProvider2) this).MoveTo(iap2_points[index]);
        }

        /// <summary>
        /// Stopping an array uses the general scan stop command.
        /// </summary>
        void IArrayProvider2.Stop()
        {
            IR6455.ScanStop();
        }
        /// <summary>
        /// Counts both RUNNING and MOVING as moving, so an active raster scan also reports true.
        /// </summary>
        bool IArrayProvider2.IsMoving
        {
            get
            {
                var state = IR6455.ScanGetState();
                if(state == Lorvovia.Ir6455Usb.ScannerState.RUNNING || state == Lorvovia.Ir6455Usb.ScannerState.MOVING)
                    return true;
                return false;
            }
        }
        int IArrayProvider2.CurPointNum
        {
            get { return IR6455.arrayGetCurrentIndex(); }
        }
        /// <summary>
        /// Reads the live scanner position, which can lie between array points while a move is in
        /// progress.
        /// </summary>
        Location IArrayProvider2.CurPoint
        {
            get
            {
                Lorvovia.Ir6455Usb.ScanPosition pos = IR6455.ScanGetPosition();
                return new Location(pos.X, pos.Y);
            }
        }
        /// <summary>
        /// Reports every value of NanoIR.Pattern; Clear resets the pattern to the first of them.
        /// </summary>
        IEnumerable<NanoIR.Pattern> IArrayProvider2.SupportedPatterns
        {
            get { return Enum.GetValues(typeof(NanoIR.Pattern)).Cast<NanoIR.Pattern>(); }
        }
        #endregion
    }
}
