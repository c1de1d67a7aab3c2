/*
 * Runs sweeps and LCR imaging scans over an Ir6455Usb link, converting between calibrated channel
 * values and controller values. Connect opens the link and picks the command format, and
 * UpdateTTLPulse sends the sync output settings. ISweepProvider.Start assigns up to four enabled
 * channels to controller slots, records them in activeChannels, then configures and starts the
 * sweep. GetData uses those assignments to fetch and scale samples, so it only serves channels
 * given to the latest Start.
 */
using System;
using System.Collections.Generic;

using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;

namespace AnalysisStudio.Sweep
{
    public class HardwareInterfaceSweep6455: HardwareInterfaceSweep, ISweepProvider, ILCRProvider
    {
        public HardwareInterfaceSweep6455(Ir6455Usb irUsb)
        {
            m_irUsb = irUsb;
        }

        public override void Configure(ConfigFileHardware configFile)
        {}

        public override bool Connect()
        {
            // Connects only when not already connected, using the configured device ID if there is
            // one.
            if (!m_irUsb.IsConnected())
            {
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                {
                    m_irUsb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                }
                else
                {
                    m_irUsb.Connect();
                }
            }

            // The integer command format is used only when the link is up and both the firmware
            // and FPGA versions equal the required ones.
            m_irUsb.UseIntCmdFormat(m_irUsb.IsConnected() && (IR6455Info.GetFirmwareVersion(m_irUsb) == IR6455Info.RequiredFirmwareVersion) && (IR6455Info.GetFpgaVersion(m_irUsb) == IR6455Info.RequiredFpgaVersion));
            return IsConnected();
        }

        public override bool Disconnect()
        {
            return true;
        }

        public override bool IsConnected()
        {
            return m_irUsb.IsConnected();
        }

        public override bool TestConnection()
        {
            return m_irUsb.TestConnection();
        }

        public override void UpdateTTLPulse()
        {
            var afmMode = Program.TheMainForm.RTDirector.AFM.AFMMode;
            var acqMode = Program.TheMainForm.RTDirector.AcquisitionMode;

            // The force-curve trigger flag is on except in TapAFMIR mode or SNOM acquisition. The
            // same flag goes to all four syncTTLConfigure calls.
            var useForceCurveTrigger = true;
            if (afmMode == AFM.AFMMode.TapAFMIR || acqMode == DirectorOfRealtimeManagement.AcqMode.SNOM)
            {
                useForceCurveTrigger = false;
            }
            
            // Check if TTL Pulse config is null to prevent crash
            var eof = ConfigFile<ConfigFileIR6455>.Config.PulseEOF;

            // A missing end-of-frame config is replaced by a disabled default, so the output is
            // still configured, just off, instead of a null being dereferenced.
            if (eof == null)
            {
                eof = new IR6455TTLOut();
                eof.Enabled = false;
            }

            var eofTTL = eof;

            m_irUsb.syncTTLConfigure(SyncTrigger.EndOfFrame, eofTTL.Enabled, eofTTL.GetPin(), eofTTL.PulseWidth.ConvertValue(Prefix.Milli), useForceCurveTrigger);

            // Check if TTL Pulse config is null to prevent crash
            var eol = ConfigFile<ConfigFileIR6455>.Config.PulseEOL;

            if (eol == null)
            {
                eol = new IR6455TTLOut();
                eol.Enabled = false;
            }

            var eolTTL = eol;

            // The end-of-line output is set up the same way, except that its enable state comes
            // from IsEnabled() rather than the Enabled field.
            m_irUsb.syncTTLConfigure(SyncTrigger.ScanLine, eolTTL.IsEnabled(), eolTTL.GetPin(), eolTTL.PulseWidth.ConvertValue(Prefix.Milli), useForceCurveTrigger);

            // The force-curve and data-acquisition triggers use pin 0 and take their enable flags
            // and millisecond pulse width from TriggerOut1.
            m_irUsb.syncTTLConfigure(SyncTrigger.ForceCurve, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledForceCurve, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, useForceCurveTrigger);
            m_irUsb.syncTTLConfigure(SyncTrigger.DataAcq, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledDataAcq, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, useForceCurveTrigger);
        }

        /// <summary>
        /// Channel slots, deflection limit, triggers and sweep parameters are all sent before
        /// sweepStart begins the run. Any failure is rethrown as one exception that keeps the cause
        /// as its inner exception.
        /// </summary>
        void ISweepProvider.Start(Lorvovia.Data.DataChannel sweepChannel, double sweepStart, double sweepEnd, TimeSpan sweepTime, int resolution, IEnumerable<DataChannel> acqChannels, bool biDirectional, int numIterations)
        {
            try
            {
                // Clearing first means GetData only serves channels assigned by this call.
                activeChannels.Clear();

                var sampleNum = 0;
                foreach (var channel in acqChannels)
                {
                    // Disabled channels and channels without IsLorvovia are skipped and take no
                    // slot.
                    if (channel.IsDisabled || !channel.IsLorvovia)
                    {
                        continue;
                    }

                    // The check runs before each assignment, so slots 0 to 3 fill up and a fifth
                    // eligible channel throws. Channels assigned before that stay in
                    // activeChannels.
                    if (sampleNum > 3)
                    {
                        throw new ArgumentOutOfRangeException("Maximum number of controller acquired channels exceeded.");
                    }

                    // In automatic mode the Lockin2 time constant is set to one sample interval:
                    // 10 s at resolution 101 gives 10 / 100 = 0.1 s.
                    if (channel.IsLorvoviaLockin2Channel && ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2.Equals(LockinTcMode.Automatic))
                    {
                        var timeConst = sweepTime.TotalSeconds / (resolution - 1);
                        m_irUsb.lockinSetTimeConstant(LOCKIN.Lockin2, timeConst);
                        m_irUsb.sweepSetChannel(sampleNum, channel.DataSignal, false);
                    }
                    else
                    {
                        m_irUsb.sweepSetChannel(sampleNum, channel.DataSignal, true);
                    }

                    // A second channel with the same DataSignal makes Dictionary.Add throw
                    // ArgumentException.
                    activeChannels.Add(channel.DataSignal, sampleNum);
                    sampleNum++;
                }

                // Unused slots are set to the Zero signal, so with two channels, slots 2 and 3 get
                // Zero.
                while (sampleNum < 4)
                {
                    m_irUsb.sweepSetChannel(sampleNum, "Zero", false);
                    sampleNum++;
                }

                m_irUsb.sweepSetDeflectionMax(10, 10);

                // Set all triggers to none.
                for (var trigger = SweepTrigger.Trig1; trigger < SweepTrigger.NumTriggers; trigger++)
                {
                    // Every trigger from Trig1 up to NumTriggers is disabled before the sweep is
                    // set up.
                    m_irUsb.sweepSetTrigger(trigger, SweepTriggerMode.Disabled, TriggerPolarity.Falling, string.Empty, 0.0);
                }

                // This is points per second: resolution 101 over 10 s gives 100 / 10 = 10.
                // Resolution must exceed 1, because at 1 this rate is 0 and the lockin time
                // constant is 10 / 0, which is infinity.
                var scanRate = (resolution - 1) / sweepTime.TotalSeconds;
                m_irUsb.sweepSetup(sweepChannel.DataSignal, scanRate, sweepChannel.InverseScaleAndOffset(sweepStart, Prefix.None), sweepChannel.InverseScaleAndOffset(sweepEnd, Prefix.None), sweepTime.TotalSeconds, biDirectional, 0);
                m_irUsb.sweepStart(numIterations);
            }
            catch (Exception error)
            {
                throw new Exception("Failed to start sweep.", error);
            }
        }

        void ISweepProvider.Stop()
        {
            m_irUsb.sweepStop();
        }

        SweepState ISweepProvider.State
        {
            // The controller's state value is cast directly to SweepState, so its numbering must
            // match SweepState's.
            get { return (SweepState) m_irUsb.sweepGetState(); }
        }

        uint ISweepProvider.CurrentLineNumber
        {
            get { return m_irUsb.sweepGetCurrentLineNumber(); }
        }

        SweepLineInfo ISweepProvider.GetLineInfo(uint lineNumber)
        {
            uint dataStartIndex, dataLength;
            double sweepStart, sweepEnd;
            m_irUsb.sweepGetLineInfo(lineNumber, out dataStartIndex, out dataLength, out sweepStart, out sweepEnd);
            return new SweepLineInfo
            {
                LineNumber = lineNumber,
                DataStartIndex = dataStartIndex,
                DataLength = dataLength,
                SweepStart = sweepStart,
                SweepEnd = sweepEnd
            };
        }

        double[] ISweepProvider.GetData(DataChannel acqChannel, uint offset, uint count)
        {
            // Only channels assigned by the last Start have a slot, and any other channel throws
            // here.
            if (false == activeChannels.ContainsKey(acqChannel.DataSignal))
            {
                throw new Exception("No data available for the specified channel.");
            }

            var result = m_irUsb.sweepGetData(activeChannels[acqChannel.DataSignal], offset, count);
            // height and holdz samples are negated before scaling, so a reading of 0.2 becomes
            // ScaleAndOffset(-0.2). Other channels are scaled as read.
            if ("height" == acqChannel.DataSignal)
            {
                for (var i = 0; i < result.Length; ++i)
                {
                    result[i] = acqChannel.ScaleAndOffset(-1.0 * result[i]);
                }
            }
            else if ("holdz" == acqChannel.DataSignal)
            {
                for (var i = 0; i < result.Length; ++i)
                {
                    result[i] = acqChannel.ScaleAndOffset(-1.0 * result[i]);
                }
            }
            else
            {
                for (var i = 0; i < result.Length; ++i)
                {
                    result[i] = acqChannel.ScaleAndOffset(result[i]);
                }
            }
            return result;
        }

        void ILCRProvider.SetupImaging(bool enable, double freqCenterHz, double freqWidthHz, Lorvovia.Data.DataChannel thresholdChannel, double threshold, double maxFreqHz, double minFreqHz, int numPoints, double durationSec, bool enableFilter, int filterPoints, double filterDecay)
        {
            // The threshold is converted with InverseScaleAndOffset before being sent; the other
            // values pass through unchanged.
            m_irUsb.lcrImagingSetup(enable, freqCenterHz, freqWidthHz, thresholdChannel.DataSignal, thresholdChannel.InverseScaleAndOffset(threshold), maxFreqHz, minFreqHz, numPoints, durationSec, enableFilter, filterPoints, filterDecay);
        }

        double[] ILCRProvider.TestImaging(double freqCenterHz, double freqWidthHz, Lorvovia.Data.DataChannel thresholdChannel, double threshold, double maxFreqHz, double minFreqHz, int numPoints, double durationSec, bool enableFilter, int filterPoints, double filterDecay, out double qValue, out double peakFreqHz, out double peakAmp)
        {
            return m_irUsb.lcrImagingSweep(freqCenterHz, freqWidthHz, thresholdChannel.DataSignal, thresholdChannel.InverseScaleAndOffset(threshold), maxFreqHz, minFreqHz, numPoints, durationSec, enableFilter, filterPoints, filterDecay, out qValue, out peakFreqHz, out peakAmp);
        }

        private Ir6455Usb m_irUsb;
        /// <summary>
        /// Maps each acquired DataSignal to its controller slot, 0 to 3. Start writes it and
        /// GetData reads it.
        /// </summary>
        private Dictionary<string, int> activeChannels = new Dictionary<string, int>();
    }
}
