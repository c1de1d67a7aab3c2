/*
 * Adapts an Ir6455Usb controller to the abstract hardware interface and to INuDMAProvider, passing
 * most calls straight through to controller commands. Connect uses the configured device id when
 * one exists, then chooses the controller's command format from its firmware and FPGA versions.
 * Start assigns up to four enabled native acquisition channels to controller slots and records
 * each signal's slot in activeChannels. GetSweepData later uses that record to pick the slot to
 * read and scales the raw values, so Start must run before sweep data is requested. Trace data is
 * served only for the deflection channel, and high-speed capture data is read from co-average
 * FIFOs and converted to volts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;

namespace AnalysisStudio.NuDMA
{
    public class HardwareInterfaceNuDMA6455 : HardwareInterfaceNuDMA, INuDMAProvider
    {
        public HardwareInterfaceNuDMA6455(Ir6455Usb ir6455Usb)
        {
            m_controller = ir6455Usb;
        }

        #region Public Methods

        #region HardwareInterfaceNuDMA Overrides

        /// <summary>
        /// The passed configuration is not read; Connect takes the device id from
        /// ConfigFileIR6455.Config instead.
        /// </summary>
        public override void Configure(ConfigFileHardware configFile)
        {
        }

        public override bool Connect()
        {
            // A controller that is already connected is not reconnected, but the command-format
            // check below still runs on every call.
            if (!m_controller.IsConnected())
            {
                // We need to connect to the DMA system.  If there is a device id
                // then we will use it... otherwise we will rely on the USB hardware driver
                // to locate the DMA system.
                if (ConfigFileIR6455.Config.HasDeviceId)
                {
                    m_controller.Connect(ConfigFileIR6455.Config.DeviceId);
                }
                else
                {
                    m_controller.Connect();
                }
            }
            // UseIntCmdFormat receives true only when the controller is connected and both the
            // firmware and FPGA versions equal the required ones; a failed connection or any
            // version mismatch passes false.
            var isEnhanced = m_controller.IsConnected();
            isEnhanced = isEnhanced && IR6455Info.GetFirmwareVersion(m_controller) == IR6455Info.RequiredFirmwareVersion;
            isEnhanced = isEnhanced && IR6455Info.GetFpgaVersion(m_controller) == IR6455Info.RequiredFpgaVersion;
            m_controller.UseIntCmdFormat(isEnhanced);
            // The result is the controller's state after the attempt, not a value returned by its
            // Connect call.
            return IsConnected();
        }


        public override bool Disconnect()
        {
            return true;
        }

        public override bool IsConnected()
        {
            return m_controller.IsConnected();
        }


        public override bool TestConnection()
        {
            return m_controller.TestConnection();
        }


        #endregion HardwareInterfaceNuDMA Overrides

        #region INuDMAProvider

        void INuDMAProvider.SetSafetyLimits(double maxDeflection, double maxFreeAirDeflection)
        {
            m_controller.nuDMASetDeflectionMax(maxDeflection, maxFreeAirDeflection);
        }

        void INuDMAProvider.ConfigureTrigger(Trigger trig, DataChannel channel, int averages, double minimum, double delta)
        {
            // Only native channels are accepted because the trigger is set from the channel's
            // DataSignal name; the Trigger enum's integer value selects the hardware trigger.
            if (!channel.IsLorvovia)
            {
                throw new Exception("Specified trigger channel was non-native channel type.");
            }
            m_controller.nuDMASetTriggerAverages((int)trig, averages);
            m_controller.nuDMASetTriggerMin((int)trig, minimum);
            m_controller.nuDMASetTriggerPeakDelta((int)trig, delta);
            m_controller.nuDMASetTriggerChannel((int)trig, channel.DataSignal);
        }

        void INuDMAProvider.SetupHSInput(double captureGain, bool capture10xEnable, bool highpassEnable)
        {
            // The HS input source is fixed to internal, and the gain is narrowed to float.
            m_controller.ConfigureHSInput(HSInput.Internal, capture10xEnable, highpassEnable);
            m_controller.SetDeflGain((float)captureGain);
        }

        void INuDMAProvider.SetupContactResonance(double centerFrequencyHz, double frequencyWindowHz, double driveStrength, double contactTimeSec,
                                                  int sampleAvgShift, double captureDelayUs, bool bandpassEnable, double bandpassStrength)
        {
            // Frequencies are divided by 1000 for ConfigureFreqDetect, and bandpassStrength is
            // mapped to (1 - strength) * 2, so 0.75 gives 0.5 and 0 gives 2. The contact-resonance
            // sweep spans the center plus or minus half the window, so a 300000 Hz center with a
            // 20000 Hz window sweeps 290000 to 310000 Hz.
            m_controller.ConfigureFreqDetect(centerFrequencyHz / 1000.0, frequencyWindowHz / 1000.0, bandpassEnable, (1.0 - bandpassStrength) * 2.0);
            m_controller.nuDMASetupContactRes(centerFrequencyHz - 0.5 * frequencyWindowHz, centerFrequencyHz + 0.5 * frequencyWindowHz,
                                                driveStrength, contactTimeSec, captureDelayUs, sampleAvgShift);
        }
        
        void INuDMAProvider.SetupForceModulation(double driveFreqHz, double driveStrength, double contactTimeSec)
        {
            m_controller.nuDMASetupForceMod(driveFreqHz, driveStrength, contactTimeSec);

        }

        void INuDMAProvider.SetupForceCurves(double cycleFreqHz, double hopHeight)
        {
            // The hop is turned into volts as the difference between inverse-scaled hopHeight and
            // inverse-scaled zero, so the channel offset cancels. Abs keeps the result positive
            // when the scale is negative.
            var heightChannel = ConfigFileDataChannels.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
            var hopInVolts = Math.Abs(heightChannel.InverseScaleAndOffset(hopHeight) - heightChannel.InverseScaleAndOffset(0));

            m_controller.nuDMASetupForceCurves(cycleFreqHz, hopInVolts);
        }

        void INuDMAProvider.SetForceFeedback(ForceFeedbackMode fbMode, double value, double IGain, double PGain)
        {
            m_controller.nuDMASetForceFeedback((int)fbMode, value, IGain, PGain);
        }

        void INuDMAProvider.SetThermalFeedback(ThermalFeedbackMode taMode, double IGain, double PGain)
        {
            // Any mode other than RESISTANCE or POWER sends "none". Both gains are set before the
            // mode.
            string feedbackMode = "none";
            switch (taMode)
            {
                case ThermalFeedbackMode.RESISTANCE:
                    feedbackMode = "Vr";
                    break;
                case ThermalFeedbackMode.POWER:
                    feedbackMode = "Vpwr";
                    break;
            }
            m_controller.nanoTASetFeedbackIGain((float)IGain);
            m_controller.nanoTASetFeedbackPGain((float)PGain);
            m_controller.nanoTASetFeedbackMode(feedbackMode);
        }

        void INuDMAProvider.Chirp()
        {
            m_controller.nuDMAChirp();
        }

        void INuDMAProvider.StartContinuous()
        {
            m_controller.nuDMAStartContinuous();
        }

        void INuDMAProvider.Start(int numPreramps, double[] TAWaveform, bool highPower4x, int resolution, List<DataChannel> acqChannels)
        {
            // Every check here runs before any controller call, so a rejected request leaves the
            // acquisition slots and activeChannels unchanged.
            if (highPower4x)
            {
                throw new ArgumentException("The IR6455 controller does not support high-power nanoTA.");
            }

            // The heating waveform must hold between 2 and 1024 points.
            if (TAWaveform == null || TAWaveform.Length < 2)
            {
                throw new ArgumentException("Not enough points were specified in the heating waveform.");
            }
            else if (TAWaveform.Length > 1024)
            {
                throw new ArgumentException("The IR6455 controller supports a maximum of 1024 samples for a heating waveform.");
            }
            // Clearing drops the slot mapping from the previous Start. If the channel limit is
            // exceeded partway through, the dictionary keeps only the channels mapped before the
            // exception.
            activeChannels.Clear();
            int count = 0;
            foreach (var channel in acqChannels)
            {
                // Disabled and non-native channels are skipped and take no slot. A second channel
                // with the same DataSignal makes Dictionary.Add throw.
                if (!channel.IsDisabled && channel.IsLorvovia)
                {
                    // Slots run from 0 to 3, so a fifth qualifying channel throws after the first
                    // four have already been sent to the controller.
                    if (count > 3)
                    {
                        throw new ArgumentOutOfRangeException("Maximum number of Controller acquired channels exceeded.");
                    }
                    m_controller.nuDMASetAcqChannel(count, channel.DataSignal);
                    activeChannels.Add(channel.DataSignal, count);
                    count++;
                }
            }
            // Unused slots are set to "Zero" so no slot keeps an assignment from an earlier Start.
            for (; count < 4; count++)
            {
                m_controller.nuDMASetAcqChannel(count, "Zero");
            }
            // Each waveform value is placed in a DataValue with a 0 to 10 range, and its LSB
            // reading is cast to a 16-bit unsigned code for the controller.
            var cvt = new DataValue { RangeMin = 0, RangeMax = 10 };
            var ptsIn10V = new ushort[TAWaveform.Length];
            for (int ix = 0; ix < ptsIn10V.Length; ix++)
            {
                cvt.Value = TAWaveform[ix];
                ptsIn10V[ix] = (ushort)cvt.LSB;
            }
            // The controller receives resolution minus one.
            m_controller.nuDMASetHeatingWaveform(ptsIn10V, resolution - 1);
            m_controller.nuDMAStartRamp(numPreramps);
        }

        void INuDMAProvider.Stop(bool abort)
        {
            // A continuous run is cancelled unless abort is true. Any other state, or an abort,
            // uses nuDMAStop.
            if ((this as INuDMAProvider).State == NuDMAState.CONTINUOUS && !abort)
            {
                m_controller.nuDMACancelContinuous();
            }
            else
            {
                m_controller.nuDMAStop();
            }
        }

        NuDMAState INuDMAProvider.State
        {
            // The controller's raw state number is cast directly to NuDMAState.
            get { return (NuDMAState)m_controller.nuDMAGetState(); }
        }

        uint INuDMAProvider.CurrentSweepNumber
        {
            get { return m_controller.nuDMAGetCurrentSweep(); }
        }

        LineInfo INuDMAProvider.GetSweepInfo(uint lineNumber)
        {
            m_controller.nuDMAGetSweepInfo(lineNumber, out uint dataStartIx, out uint dataLength, out double sweepStart, out double sweepEnd);
            var info = new LineInfo
            {
                LineNumber = lineNumber,
                DataStartIndex = dataStartIx,
                DataLength = dataLength,
                SweepStart = sweepStart,
                SweepEnd = sweepEnd
            };
            return info;
        }

        double[] INuDMAProvider.GetSweepData(DataChannel acqChannel, uint offset, uint count)
        {
            // Only channels mapped by the latest Start have data. The stored slot index selects
            // the controller buffer, and the raw values are scaled in place with the channel's
            // ScaleAndOffset.
            if (!activeChannels.ContainsKey(acqChannel.DataSignal))
            {
                throw new Exception("No data available for the specified channel.");
            }
            var data = m_controller.nuDMAGetSweepData((int)activeChannels[acqChannel.DataSignal], offset, count);
            for (int ix = 0; ix < data.Length; ix++)
            {
                data[ix] = acqChannel.ScaleAndOffset(data[ix]);
            }
            return data;
        }

        uint INuDMAProvider.CurrentTraceNumber
        {
            get { return m_controller.nuDMAGetCurrentTrace(); }
        }

        LineInfo INuDMAProvider.GetTraceInfo(uint lineNumber)
        {
            m_controller.nuDMAGetTraceInfo(lineNumber, out uint dataStartIx, out uint dataLength, out double sweepStart, out double sweepEnd);
            var info = new LineInfo
            {
                LineNumber = lineNumber,
                DataStartIndex = dataStartIx,
                DataLength = dataLength,
                SweepStart = sweepStart,
                SweepEnd = sweepEnd
            };
            return info;
        }

        double[] INuDMAProvider.GetTraceData(DataChannel acqChannel, uint offset, uint count)
        {
            // Traces exist only for the signal named exactly "deflection", compared
            // case-sensitively, and are read from slot 0.
            if (acqChannel.DataSignal != "deflection")
            {
                throw new Exception($"The specified channel, '{acqChannel.DataSignal}' is not valid.");
            }
            var data = m_controller.nuDMAGetTraceData(0, offset, count);
            for (int ix = 0; ix < data.Length; ix++)
            {
                data[ix] = acqChannel.ScaleAndOffset(data[ix]);
            }
            return data;
        }

        bool INuDMAProvider.HSCaptureDataReady
        {
            get
            {
                // Reports ready only when every HSCaptureChannel value has a non-empty FIFO.
                // Adding an enum member without a matching case here makes this getter throw.
                var channels = Enum.GetValues(typeof(HSCaptureChannel)).Cast<HSCaptureChannel>();
                foreach (var channel in channels)
                {
                    switch (channel)
                    {
                        case HSCaptureChannel.Deflection:
                            {
                                if (m_controller.FIFOSize(CoAverageChannel.DEFLECTION) <= 0)
                                {
                                    return false;
                                }
                            }
                            break;
                        case HSCaptureChannel.DeflectionFFT:
                            {
                                if (m_controller.FIFOSize(CoAverageChannel.DEFLECTION_FFT) <= 0)
                                {
                                    return false;
                                }
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException($"Unsupported HS Channel, '{channel}' was specified.");
                    }
                }
                return true;
            }
        }

        double[] INuDMAProvider.GetHSCaptureData(HSCaptureChannel channel)
        {
            CoAverageChannel coAvgChannel;
            switch (channel)
            {
                case HSCaptureChannel.Deflection:
                    coAvgChannel = CoAverageChannel.DEFLECTION;
                    break;
                case HSCaptureChannel.DeflectionFFT:
                    coAvgChannel = CoAverageChannel.DEFLECTION_FFT;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Unsupported HS Channel was specified.");
            }
            ushort[] coAverages = m_controller.ReadCoAverageFIFO(coAvgChannel);
            if (coAverages.Length > 0)
            {
                var hsData = new double[coAverages.Length];
                const double VoltsPerBit = 1.0 / 32767.0;
                // Deflection counts are shifted by -32767 so that 32767 reads 0 and 65534 reads
                // 1.0. FFT counts are scaled without an offset, so 16384 reads about 0.5.
                double dataOffset = coAvgChannel == CoAverageChannel.DEFLECTION_FFT ? 0 : -32767;
                for (var n = 0; n < coAverages.Length; n++)
                {
                    hsData[n] = (coAverages[n] + dataOffset) * VoltsPerBit;
                }
                return hsData;
            }
            // An empty FIFO yields an empty array rather than null.
            return new double[0];
        }

        #endregion INuDMAProvider

        #endregion Public Methods

        #region Private
        
        #region Members

        private Ir6455Usb m_controller;
        /// <summary>
        /// Maps each acquired DataSignal to its controller slot (0 to 3) and is rebuilt on every
        /// Start.
        /// </summary>
        private readonly Dictionary<string, int> activeChannels = new Dictionary<string, int>();
        
        #endregion Members

        #endregion Private
        
    }
}
