/*
 * Drives force–distance sweeps on an Ir6455Usb device by connecting, programming TTL sync outputs,
 * setting deflection safety limits and a single trigger, then setting up to four acquisition
 * channels and the Z ramp before starting the sweep. Start records the device slot used by each
 * acquired channel in activeChannels, and GetData reads that map, so data can only be fetched for
 * channels set up by the most recent Start. Z values are negated when converting to device voltage
 * in Start and negated back in GetLineInfo and GetData. Configure does nothing and Disconnect
 * always reports true.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Ir6455Usb;
using Lorvovia.Stage;
using AnalysisStudio.AFM;

namespace AnalysisStudio.Force
{
    /// <summary>
    /// Specific class dedicated to communication with the IR6455.
    /// </summary>
    public class HardwareInterfaceForce6455 : HardwareInterfaceForce, IForceDistanceProvider
    {
        /// <summary>
        /// Device handle passed in by the constructor; every hardware call in this class goes
        /// through it.
        /// </summary>
        Lorvovia.Ir6455Usb.Ir6455Usb m_irUsb;

        //Get the channel indexes for the configured acquisition channels.
        readonly Dictionary<string, int> activeChannels = new Dictionary<string, int>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="irUsb"></param>


        public HardwareInterfaceForce6455(Lorvovia.Ir6455Usb.Ir6455Usb irUsb)
        {
            m_irUsb = irUsb;
        }


        /// <summary>
        /// This method is called to prepare the hardware interface for use.
        /// This performs all operations required for the AFM class to call
        /// the InstrumentAPI GetData and SetData functions.
        /// </summary>
        public override void Configure(ConfigFileHardware configFile)
        {
            //nothing to apply since 6455 is old and can't be changed.
        }


        public override bool Connect()
        {
            // Connects only when not already connected, so calling Connect twice does not
            // reconnect.
            if (!m_irUsb.IsConnected())
            {
                //support a restricted list of devices to connect to for use with multiple systems.
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                    m_irUsb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                else
                    m_irUsb.Connect();
            }

            //Older firmware not compatible due to out of order commands and lack of delays in pulse output.
            m_irUsb.UseIntCmdFormat(m_irUsb.IsConnected() && ((IR6455Info.GetFirmwareVersion(m_irUsb) == IR6455Info.RequiredFirmwareVersion) && 
                                                              (IR6455Info.GetFpgaVersion(m_irUsb) == IR6455Info.RequiredFpgaVersion)));

            // Reports the state after the attempt, so a failed connect shows up as false instead
            // of an exception from this method.
            return IsConnected();
        }
        /// <summary>
        /// Shuts down communication and releases the hardware interface so it can be used by other
        /// instrument API instances.
        /// </summary>
        /// <returns></returns>
        public override bool Disconnect()
        {
            return true; //Not worried about disconnection for this hardware right now.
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
            // The filter-pause flag is false in TapAFMIR mode or during SNOM acquisition and true
            // otherwise, and the same flag is passed to all four sync outputs below.
            bool sendFilterPause = !(afmMode == AFMMode.TapAFMIR || acqMode == DirectorOfRealtimeManagement.AcqMode.SNOM);

            {
                // A missing end-of-frame setting becomes a disabled output, so the device is still
                // configured and the pulse is turned off instead of keeping an old state.
                var ttlPulseEOF = ConfigFile<ConfigFileIR6455>.Config.PulseEOF ?? new IR6455TTLOut { Enabled = false };

                m_irUsb.syncTTLConfigure(SyncTrigger.EndOfFrame, ttlPulseEOF.Enabled, ttlPulseEOF.GetPin(), ttlPulseEOF.PulseWidth.ConvertValue(Prefix.milli), sendFilterPause);
            }

            {
                var ttlPulseEOL = ConfigFile<ConfigFileIR6455>.Config.PulseEOL ?? new IR6455TTLOut { Enabled = false };

                // The end-of-line output is set up like end-of-frame, with a missing setting
                // treated as disabled and the pulse width converted to milli units.
                m_irUsb.syncTTLConfigure(SyncTrigger.ScanLine, ttlPulseEOL.IsEnabled(), ttlPulseEOL.GetPin(), ttlPulseEOL.PulseWidth.ConvertValue(Prefix.milli), sendFilterPause);
            }

            // Force-curve and data-acquisition triggers both use pin 0 and share TriggerOut1's
            // pulse width, which is given in milliseconds.
            m_irUsb.syncTTLConfigure(SyncTrigger.ForceCurve, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledForceCurve, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, sendFilterPause);
            m_irUsb.syncTTLConfigure(SyncTrigger.DataAcq, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.EnabledDataAcq, 0, ConfigFile<ConfigFileIR6455>.Config.TriggerOut1.PulseWidthMsec, sendFilterPause);
        }


        /// <summary>
        /// Maps each of the five force-limit modes to the device's sweep trigger mode; any other
        /// value throws.
        /// </summary>
        static Lorvovia.Ir6455Usb.SweepTriggerMode Convert(ForceLimitMode mode)
        {
            switch (mode)
            {
                case ForceLimitMode.DISABLED: return Lorvovia.Ir6455Usb.SweepTriggerMode.Disabled;
                case ForceLimitMode.ABSOLUTE: return Lorvovia.Ir6455Usb.SweepTriggerMode.AbsoluteValue;
                case ForceLimitMode.RELATIVE: return Lorvovia.Ir6455Usb.SweepTriggerMode.RelativeValue;
                case ForceLimitMode.FEEDBACK_ABSOLUTE: return Lorvovia.Ir6455Usb.SweepTriggerMode.FeedbackAbsolute;
                case ForceLimitMode.FEEDBACK_RELATIVE: return Lorvovia.Ir6455Usb.SweepTriggerMode.FeedbackRelative;
            }

            throw new ArgumentOutOfRangeException("Unrecognized force-limit mode was specified.");
        }

        /// <summary>
        /// Negative polarity maps to a falling edge and positive to a rising edge; any other value
        /// throws.
        /// </summary>
        static Lorvovia.Ir6455Usb.TriggerPolarity Convert(ForceLimitPolarity polarity)
        {
            switch (polarity)
            {
                case ForceLimitPolarity.Negative: return Lorvovia.Ir6455Usb.TriggerPolarity.Falling;
                case ForceLimitPolarity.Positive: return Lorvovia.Ir6455Usb.TriggerPolarity.Rising;
            }

            throw new ArgumentOutOfRangeException("Unrecognized force-limit trigger polarity was specified.");
        }


        /// <summary>
        /// Converts both deflection limits from physical units into raw device values through the
        /// inverse scale and offset of the "deflection" channel, found by a case-insensitive name
        /// lookup.
        /// </summary>
        void IForceDistanceProvider.SetSafetyLimits(double maxDeflection, double maxFreeAirDeflection)
        {
            var defChannel = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("deflection", StringComparison.InvariantCultureIgnoreCase);

            m_irUsb.sweepSetDeflectionMax(defChannel.InverseScaleAndOffset(maxDeflection), defChannel.InverseScaleAndOffset(maxFreeAirDeflection));
        }


        void IForceDistanceProvider.ConfigureTrigger(Lorvovia.Data.DataChannel triggerChannel, ForceLimitMode triggerMode, ForceLimitPolarity triggerPolarity, double triggerValue)
        {
            // Every trigger is disabled first so no setting from an earlier call stays active, and
            // only Trig1 is then set.
            for (var i = Lorvovia.Ir6455Usb.SweepTrigger.Trig1; i < Lorvovia.Ir6455Usb.SweepTrigger.NumTriggers; ++i)
            {
                m_irUsb.sweepSetTrigger(i, Lorvovia.Ir6455Usb.SweepTriggerMode.Disabled, Lorvovia.Ir6455Usb.TriggerPolarity.Falling, string.Empty, 0);
            }

            //Trigger always uses TRIGGER1
            m_irUsb.sweepSetTrigger(Lorvovia.Ir6455Usb.SweepTrigger.Trig1, Convert(triggerMode), Convert(triggerPolarity), triggerChannel.DataSignal, triggerChannel.InverseScaleAndOffset(triggerValue, Prefix.None));
        }

        void IForceDistanceProvider.Start(double freqHz, int resolution, double zStart, double zRange, IEnumerable<Lorvovia.Data.DataChannel> acqChannels, int numIterations)
        {
            try
            {
                // Half a period of the sweep frequency; for example, 2 Hz gives 0.25 s.
                double rampTime = 0.5 / freqHz;
                // Cleared so GetData cannot read slots recorded by an earlier Start.
                activeChannels.Clear();
                int i = 0;
                foreach (var acqChannel in acqChannels)
                {
                    // Only enabled Lorvovia channels take a slot, and i counts the slots used so
                    // far.
                    if (!acqChannel.IsDisabled && acqChannel.IsLorvovia)
                    {
                        // A fifth eligible channel (i equal to 4) throws, and the catch below
                        // wraps it as a start failure.
                        if (i > 3)
                        {
                            throw new ArgumentOutOfRangeException("Maximum number of Controller acquired channels exceeded.");
                        }
                        if (acqChannel.IsLorvoviaLockin2Channel && (ConfigFile<ConfigFileIR6455>.Config.LockinTcMode2.Equals(LockinTcMode.Automatic)))
                        {
                            //set LockIn2 channel TC for Lockin2Channel type to (rampTime)/(resolution - 1). This corresponds to a measurement bandwidth equal to 
                            //sampling rate > TC
                            double tempTC = (rampTime) / (resolution - 1);
                            // For example, 0.25 s of ramp with a resolution of 251 gives 0.25 /
                            // 250 = 1 ms as the Lockin2 time constant.
                            m_irUsb.lockinSetTimeConstant(Lorvovia.Ir6455Usb.LOCKIN.Lockin2, tempTC);
                            m_irUsb.sweepSetChannel(i, acqChannel.DataSignal, false);
                        }
                        else
                        {
                            m_irUsb.sweepSetChannel(i, acqChannel.DataSignal, true);
                        }
                        // Two eligible channels with the same DataSignal make Add throw, and the
                        // start fails.
                        activeChannels.Add(acqChannel.DataSignal, i);
                        ++i;
                    }
                }

                //fill in remaining channels with zero.  Only works for up to 4 acquired channels which is all we support.
                while (i < 4)
                {
                    // Unused slots up to four are filled with the "Zero" signal so the device
                    // always has all four channels set.
                    m_irUsb.sweepSetChannel(i, "Zero", false);
                    ++i;
                }

                // Z is driven and reported through the "height" channel's scaling, found by a
                // case-insensitive name lookup.
                Lorvovia.Data.DataChannel holdZ = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);

                // The second argument is (resolution - 1) / rampTime, for example 250 / 0.25 =
                // 1000 for 251 points over 0.25 s. The start and end are the negated raw values of
                // zStart and zStart - zRange.
                m_irUsb.sweepSetup(holdZ.DataSignal,
                                (resolution - 1) / rampTime,
                                -1.0 * holdZ.InverseScaleAndOffset(zStart, Prefix.None),
                                -1.0 * holdZ.InverseScaleAndOffset(zStart - zRange, Prefix.None),
                                rampTime, //This is the full duration, not the half ramp time.
                                true,
                                0);

                //Sweep doesn't seem to reset the Z to its starting point at the end of the scan if the scan doesn't start at on the current hold.  No reason to reset unless its not at its starting state.
                m_irUsb.SetZPiezoVoltage(-1.0 * holdZ.InverseScaleAndOffset(zStart, Prefix.None), TimeSpan.FromMilliseconds(20).TotalSeconds);

                // Polls the scanner at most five times, 10 ms apart, waiting for it to leave
                // SCANNER_RUNNING, then starts the sweep whether or not it has stopped.
                int countDown = 5;
                while ((Lorvovia.Ir6455Usb.ScannerState.SCANNER_RUNNING == m_irUsb.ScanGetState()) && (countDown-- > 0))
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(10));
                }
                
                m_irUsb.sweepStart(numIterations);
            }
            catch (Exception ec)
            {
                // Any failure in setup is rethrown with this message, and the original is kept as
                // the inner exception.
                throw new Exception("Failed to start force curve.", ec);
            }
        }
        void IForceDistanceProvider.Stop(bool abort)
        {
            try
            {
                // An abort calls sweepStop, while a normal stop calls sweepCancelNextIteration
                // instead.
                if (abort)
                {
                    m_irUsb.sweepStop();
                }
                else
                {
                    m_irUsb.sweepCancelNextIteration();
                }
            }
            catch (Exception ec)
            {
                throw new Exception("Failed to stop force curve.", ec);
            }
        }


        ForceState IForceDistanceProvider.State
        {
            // The device state is cast straight to ForceState, so the two enums must match
            // numerically.
            get { return (ForceState)m_irUsb.sweepGetState(); }
        }

        uint IForceDistanceProvider.CurrentLineNumber
        {
            get { return m_irUsb.sweepGetCurrentLineNumber(); }
        }

        ForceLineInfo IForceDistanceProvider.GetLineInfo(uint lineNumber)
        {
            uint start;
            uint length;
            double zStartVoltage;
            double zEndVoltage;

            // Line start, length and Z voltages come back through out parameters for the requested
            // line.
            m_irUsb.sweepGetLineInfo(lineNumber, out start, out length, out zStartVoltage, out zEndVoltage);
            Lorvovia.Data.DataChannel holdZ = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);

            // Z voltages are negated back and scaled with the height channel's own prefix,
            // mirroring the negation used in Start.
            return new ForceLineInfo
            {
                LineNumber = lineNumber,
                DataStartIndex = start,
                DataLength = length,
                ZStart = holdZ.ScaleAndOffset(-1.0 * zStartVoltage, holdZ.Prefix),
                ZEnd = holdZ.ScaleAndOffset(-1.0 * zEndVoltage, holdZ.Prefix)
            };
        }

        double[] IForceDistanceProvider.GetData(Lorvovia.Data.DataChannel acqChannel, uint offset, uint count)
        {
            // Only channels given a slot by the latest Start can be read; any other channel
            // throws.
            if (!activeChannels.ContainsKey(acqChannel.DataSignal))
            {
                throw new Exception("No data available for the specified channel.");
            }

            double[] data = m_irUsb.sweepGetData(activeChannels[acqChannel.DataSignal], offset, count);
            // The names "height" and "holdz" are matched case-sensitively, and their samples are
            // negated before scaling to match the negated Z drive. All other channels are scaled
            // directly. The array is changed in place and returned.
            if (string.Compare("height", acqChannel.DataSignal, StringComparison.Ordinal) == 0)
            {
                for (int i = 0; i < data.Length; ++i)
                    data[i] = acqChannel.ScaleAndOffset(-1.0 * data[i]);
            }
            else if (string.Compare("holdz", acqChannel.DataSignal, StringComparison.Ordinal) == 0)
            {
                for (int i = 0; i < data.Length; ++i)
                    data[i] = acqChannel.ScaleAndOffset(-1.0 * data[i]);
            }
            else
            {
                for (int i = 0; i < data.Length; ++i)
                    data[i] = acqChannel.ScaleAndOffset(data[i]);
            }
            return data;
        }
    }
}
