/*
 * Drives a Zurich lock-in through ZurichAPI node reads and writes under
 * "/{device}/DEMODS/{n}/...", giving per-demodulator harmonic, time constant, phase offset,
 * reference-lock status and single samples, plus a triggered streaming acquisition built on
 * Sweep.ZurichDataStream. The constructor picks the first connected device and creates the stream.
 * The setup methods register channels and start streaming, PullData advances per-channel counters
 * that IsAcqComplete polls, and ClearTriggeredAcq stops the stream. Channel-level calls map a
 * DataChannel to a demodulator index by parsing its path, falling back to values taken from the
 * active demodulators, which are the DEMODS indices named in the configured data channels. The
 * nanoIR provider members reuse that streaming path: Start sets up the acquisition,
 * CurrentLineNumber pulls and buffers samples, and GetLineInfo and GetData slice the buffer into
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvovia;
using Lorvovia.Config;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.SNOM
{
    /// <summary>
    /// The triggered-acquisition counters and the nanoIR provider buffers share one device name and
    /// one data stream, both fixed at construction; Dispose sets ZI and ZIStream to null.
    /// </summary>
    internal class LockinInterfaceZurich : ILockinInterface, IDisposable, INanoIRProviderLS, INanoIRProviderBase
    {
        #region Private Variables
        /// <summary>
        /// Device API handle through which every node read, write, listing and Synchronize call
        /// goes.
        /// </summary>
        private Lorvovia.Zurich.ZurichAPI ZI;
        /// <summary>
        /// Last configuration passed to LoadConfiguration, stored even when it names no file.
        /// </summary>
        private Lorvovia.Config.ConfigFileSNOM.Configuration config;

        /// <summary>
        /// Streaming helper that holds channel registrations and buffered samples; created once in
        /// the constructor and reused for every acquisition.
        /// </summary>
        private Sweep.ZurichDataStream ZIStream;
        /// <summary>
        /// Device name prefixed to every node path, so demodulator 0 of a device named "devX" has
        /// its harmonic at "/devX/DEMODS/0/HARMONIC".
        /// </summary>
        private string ZIDevice;
        /// <summary>
        /// Sample count each channel must reach in the current triggered acquisition; IsAcqComplete
        /// and PullData compare the counters against it.
        /// </summary>
        private int acqPoints;

        /// <summary>
        /// Samples pulled so far per channel, keyed by DataChannel.DataSignal; the setup methods
        /// reset an entry to 0 for each registered channel, and only PullData increments them.
        /// </summary>
        private Dictionary<string, int> dataCounts = new Dictionary<string, int>();
        /// <summary>
        /// Last short count seen by IsAcqComplete, or -1 when no stall is being tracked; together
        /// with the repeat counter below it detects a count that stopped growing.
        /// </summary>
        private int prevAcqPointsNum = -1;
        /// <summary>
        /// Makes only the first LoadConfigurationFile call on this instance do the extra load with
        /// the flag set to true.
        /// </summary>
        private bool loadOnce;
        /// <summary>
        /// Number of consecutive IsAcqComplete polls that saw the same short count; five in a row
        /// end the wait.
        /// </summary>
        private int prevAcqPointsNumRepeatNum;
        #endregion /*Private Variables*/

        /// <summary>Set by the acquisition while the beam optics settle between laser stages</summary>
        public bool IsInstrumentPaused { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="zi"></param>
        public LockinInterfaceZurich(Lorvovia.Zurich.ZurichAPI zi)
        {
            ZI = zi;
            // GetZIDeviceName throws when no device is found, so construction fails instead of
            // yielding an instance without a device name for the node paths.
            ZIDevice = GetZIDeviceName();
            ZIStream = new Sweep.ZurichDataStream(ZI);
            // A failed firmware check only shows a warning and construction still completes; read
            // errors during the check throw instead.
            if (!ZIFirmwareVersionCheck())
                Program.ShowErrorMessage($"Zurich Instruments device '{ZIDevice}' has firmware that is out of date and not fully supported.\nPlease update your firmware.", "Zurich Firmware Warning");
        }

        #region Interface
        #region Configuration
        /// <summary>
        /// Loads a SNOM configuration found in the specified configuration object.
        /// </summary>
        /// <param name="config"></param>
        public void LoadConfiguration(ConfigFileSNOM.Configuration config)
        {
            try
            {
                this.config = config;

                // A null configuration or a blank file name stores the configuration and leaves
                // the device untouched.
                if (config != null && !string.IsNullOrWhiteSpace(config.ConfigFileName))
                    this.LoadConfigurationFile(Program.FilePath(config.ConfigFileName));
            }
            catch (Exception ex) { throw new Exception("Error loading SNOM configuration.", ex); }
        }

        /// <summary>
        /// Any failure, including a blank path or a missing API handle, is rethrown wrapped with a
        /// generic lockin configuration message.
        /// </summary>
        public void LoadConfigurationFile(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                    throw new Exception("File path was not specified.");

                if (ZI == null)
                    throw new Exception("Zurich lockin interface not found.");

                // The first call loads the file twice, first with the flag true and then with
                // false; every later call does only the load with false.
                if (!loadOnce)
                {
                    ZI.LoadSettingsFile(path, true);
                    loadOnce = true;
                }
                ZI.LoadSettingsFile(path, false);
            }
            catch (Exception ex) { throw new Exception("Error loading lockin configuration file.", ex); }
        }
        #endregion /*Load SNOM Configuration*/

        #region INI Settings
        /// <summary>
        /// Channels that map to no demodulator fall back to the Harmonic property, which reads the
        /// first active demodulator or returns 1 when there is none.
        /// </summary>
        public int GetHarmonic(Lorvovia.Data.DataChannel acqChannel)
        {
            int demod = GetChannelDemod(acqChannel);
            return demod > -1 ? ZIGetDemodHarmonic(demod) : this.Harmonic;
        }
        public int GetHarmonic(int demod)
        {
            return ZIGetDemodHarmonic(demod);
        }
        /// <summary>
        /// Unlike the getter, a channel that maps to no demodulator throws instead of falling back
        /// to all active demodulators.
        /// </summary>
        public void SetHarmonic(Lorvovia.Data.DataChannel acqChannel, int value)
        {
            int demod = GetChannelDemod(acqChannel);
            if (demod > -1)
                SetHarmonic(demod, value);
            else
                throw new Exception($"Can not set harmonic for channel, '{acqChannel}'.");
        }
        /// <summary>
        /// Written without synchronizing; negative values are rejected by ZISetDemodHarmonic before
        /// any node is touched.
        /// </summary>
        public void SetHarmonic(int demod, int value)
        {
            ZISetDemodHarmonic(demod, value, false);
        }

        /// <summary>
        /// Reading uses only the first active demodulator, or 1 when none are configured; writing
        /// sets every active demodulator, so demodulators set to different harmonics read back as
        /// the first one's value.
        /// </summary>
        public int Harmonic
        {
            get { return ZIGetHarmonic(); }
            set { ZISetHarmonic(value, false); }
        }

        /// <summary>
        /// Returns the effective time constant, which is the device's per-order TIMECONSTANT
        /// divided by the ZIFO factor for that demodulator's filter order.
        /// </summary>
        public double GetTimeConstant(Lorvovia.Data.DataChannel acqChannel)
        {
            int demod = GetChannelDemod(acqChannel);
            return demod > -1 ? ZIGetDemodTimeConstant(demod, ZITCOption.TCEffective) : this.TimeConstant;
        }
        public double GetTimeConstant(int demod)
        {
            return ZIGetDemodTimeConstant(demod, ZITCOption.TCEffective);
        }
        /// <summary>
        /// A channel that maps to no demodulator throws instead of falling back to the TimeConstant
        /// property.
        /// </summary>
        public void SetTimeConstant(Lorvovia.Data.DataChannel acqChannel, double value)
        {
            int demod = GetChannelDemod(acqChannel);
            if (demod > -1)
                SetTimeConstant(demod, value);
            else
                throw new Exception($"Can not set time constant for channel, '{acqChannel}'.");
        }
        /// <summary>
        /// The effective value is converted back to a per-order value using the demodulator's
        /// current filter order, so changing the order later changes the effective time constant
        /// read back.
        /// </summary>
        public void SetTimeConstant(int demod, double value)
        {
            ZISetDemodTimeConstant(demod, value, ZITCOption.TCEffective, false);
        }

        /// <summary>
        /// Get reads demodulator 0 whether or not it is active, while set writes every demodulator
        /// the device lists under DEMODS, active or not.
        /// </summary>
        public double TimeConstant
        {
            get { return ZIGetTimeConstant(ZITCOption.TCEffective); }
            set { ZISetTimeConstant(value, ZITCOption.TCEffective, false); }
        }

        /// <summary>
        /// Channels that map to no demodulator fall back to PhaseOffset, which reads the first
        /// active demodulator or returns 0.
        /// </summary>
        public double GetPhaseOffset(Lorvovia.Data.DataChannel acqChannel)
        {
            int demod = GetChannelDemod(acqChannel);
            return demod > -1 ? ZIGetDemodPhaseOffset(demod) : this.PhaseOffset;
        }
        public double GetPhaseOffset(int demod)
        {
            return ZIGetDemodPhaseOffset(demod);
        }
        /// <summary>
        /// A channel that maps to no demodulator throws instead of falling back to all active
        /// demodulators.
        /// </summary>
        public void SetPhaseOffset(Lorvovia.Data.DataChannel acqChannel, double value)
        {
            int demod = GetChannelDemod(acqChannel);
            if (demod > -1)
                this.SetPhaseOffset(demod, value);
            else
                throw new Exception($"Can not set phase offset for channel, '{acqChannel}'.");
        }
        /// <summary>
        /// The value is wrapped into the range -180..180 before writing, so 190 is stored as -170.
        /// </summary>
        public void SetPhaseOffset(int demod, double value)
        {
            ZISetDemodPhaseOffset(demod, value, false);
        }

        /// <summary>
        /// Reading uses the first active demodulator, or returns 0 when there is none; writing sets
        /// every active demodulator to the same wrapped value.
        /// </summary>
        public double PhaseOffset
        {
            get { return ZIGetPhaseOffset(); }
            set { this.ZISetPhaseOffset(value); }
        }
        #endregion /*INI Settings*/

        #region Auto Zero Phase
        /// <summary>
        /// Sets this demodulator's phase offset to its current offset plus the phase measured now,
        /// using the calculation in ZIAutoZeroPhase.
        /// </summary>
        public void ZeroPhase(int demod)
        {
            ZIAutoZeroPhase(new int[] { demod }, false);
        }
        /// <summary>
        /// Applies the same adjustment to every active demodulator, one after another, without
        /// synchronizing.
        /// </summary>
        public void ZeroPhase()
        {
            ZIAutoZeroPhase(ZIActiveDemods(), false);
        }
        #endregion /*Auto Zero Phase*/

        #region Ref Lock
        /// <summary>
        /// When the hardware configuration has a Zurich section with TestRefLock off, any channel
        /// that maps to a demodulator reports locked without a device query. A channel with no
        /// demodulator throws even then, and a missing Zurich section means the device is queried.
        /// </summary>
        public bool IsRefLocked(Lorvovia.Data.DataChannel acqChannel)
        {
            int demod = GetChannelDemod(acqChannel);
            if (demod > -1)
            {
                if (ConfigFile<ConfigFileHardware>.Config.ZurichConfig != null && !ConfigFile<ConfigFileHardware>.Config.ZurichConfig.TestRefLock)
                    return true;

                return IsRefLocked(demod);
            }
            else throw new Exception("Channel is not a valid demodulator.");
        }
        /// <summary>
        /// Queries the device directly; the TestRefLock setting is not checked on this path.
        /// </summary>
        public bool IsRefLocked(int demod)
        {
            return ZIGetDemodPLLIsRefLocked(demod);
        }
        #endregion /*Ref Lock*/

        #region Sample
        public int[] GetActiveDemods() { return ZIActiveDemods(); }

        /// <summary>
        /// The index is a demodulator number; X and Y come from one reading of its SAMPLE node.
        /// </summary>
        public void Sample(int index, out double X, out double Y)
        {
            ZISampleDemod(index, out X, out Y);
        }
        /// <summary>
        /// Amplitude and phase each take a separate sample, so calling both gives values from two
        /// different readings.
        /// </summary>
        public double SampleAmplitude(int demod)
        {
            return ZISampleDemodAmplitude(demod);
        }
        public double SamplePhase(int demod)
        {
            return ZISampleDemodPhase(demod);
        }
        #endregion /*Sample*/

        #region Trigger Interface
        /// <summary>
        /// Uses TTL0, which the other overload maps to a rising-edge digital input trigger.
        /// </summary>
        public void SetupTriggeredAcq(double dataRate, int acqPoints, IEnumerable<Lorvovia.Data.DataChannel> acqChannels)
        {
            var trigIn = AFM.TriggerIn.TTL0;
            SetupTriggeredAcq(dataRate, acqPoints, acqChannels, trigIn);
        }

        /// <summary>
        /// Counters and registrations are cleared before the active check, and acqPoints is stored
        /// even when the stream is inactive. Each channel gets a zero counter and is registered
        /// with the same dataRate and a trigger chosen from trigIn: Soft streams continuously, and
        /// TTL0 or TTL1 map to DIO0 or DIO1 rising on an MFLI and to DIO16 or DIO17 rising on other
        /// devices.
        /// </summary>
        public void SetupTriggeredAcq(double dataRate, int acqPoints, IEnumerable<Lorvovia.Data.DataChannel> acqChannels, AFM.TriggerIn trigIn)
        {
            this.acqPoints = acqPoints;
            dataCounts.Clear();
            ZIStream.UnregisterAllChannels();

            // When the stream is inactive nothing is registered and dataCounts stays empty, so
            // IsAcqComplete reports true on its first poll.
            if (ZIStream.IsActive)
            {
                foreach (var ch in acqChannels)
                {
                    dataCounts[ch.DataSignal] = 0;
                    Sweep.ZurichDataStream.Trigger trigger;
                    switch (trigIn)
                    {
                        case AFM.TriggerIn.Soft:
                            trigger = Sweep.ZurichDataStream.Trigger.Continuous;
                            break;

                        case AFM.TriggerIn.TTL0:
                            // IsMFLI queries the device each time, so every channel in the loop
                            // costs one device-type read.
                            trigger = IsMFLI ?
                                Sweep.ZurichDataStream.Trigger.DIO0_Rising :
                                Sweep.ZurichDataStream.Trigger.DIO16_Rising;
                            break;

                        case AFM.TriggerIn.TTL1:
                            trigger = IsMFLI ?
                                Sweep.ZurichDataStream.Trigger.DIO1_Rising :
                                Sweep.ZurichDataStream.Trigger.DIO17_Rising;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(trigIn), trigIn, "The Zurich lockin does not support the specified input trigger.");
                    }
                    ZIStream.RegisterChannel(ch, trigger, dataRate);
                }
                ZIStream.StreamStart();
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the edge is selectable and no data rate is passed
        /// to RegisterChannel. ConvertTriggerLogic accepts only TTL0 and TTL1 and throws for
        /// anything else, including Soft.
        /// </summary>
        public void SetupTriggeredAcq(int acqPoints, IEnumerable<Lorvovia.Data.DataChannel> acqChannels, AFM.TriggerIn trigLine, AFM.TTLEdge trigEdge)
        {
            this.acqPoints = acqPoints;
            dataCounts.Clear();
            ZIStream.UnregisterAllChannels();

            if (ZIStream.IsActive)
            {
                foreach (var ch in acqChannels)
                {
                    dataCounts[ch.DataSignal] = 0;
                    var trigger = ConvertTriggerLogic(trigLine, trigEdge);
                    // On devices other than the MFLI, the trigger's integer value is shifted left
                    // by 8 bits before being cast back to the Trigger enum.
                    ZIStream.RegisterChannel(ch, IsMFLI ? trigger : (Sweep.ZurichDataStream.Trigger)((int)trigger << 8));
                }
                ZIStream.StreamStart();
            }
        }

        /// <summary>
        /// Does nothing when the stream is inactive. dataCounts is not cleared here, so
        /// IsAcqComplete keeps reporting on the last acquisition's counters until the next setup
        /// call.
        /// </summary>
        public void ClearTriggeredAcq()
        {
            if (ZIStream.IsActive)
            {
                ZIStream.StreamStop();
                ZIStream.UnregisterAllChannels();
            }
        }

        /// <summary>
        /// Counts only advance when PullData is called, so a caller that polls this without pulling
        /// data in between sees each short count as stalled, and the wait ends after about five
        /// polls.
        /// </summary>
        public bool IsAcqComplete
        {
            get
            {
                //There is a danger of the acquisition finishing too soon for all channels because of buffer scaling.
                //This would be caused by acquiring the next line of data before getting the current one from the buffer.
                //In this case, the data stream is aborted and all channels report 0 data received (acqPoints = 0).
                //In pixel mode, the data per pixel is 1, so even data may never be acquired. The limiting case is that
                //the acquisition happens before the ZI data streamer state has been established as active.
                foreach (var count in dataCounts.Values)
                {
                    // The first channel found below acqPoints decides the result. The stall
                    // tracking below is shared by all channels through one prevAcqPointsNum, so a
                    // different short channel on the next poll restarts it.
                    if (count < acqPoints)
                    {
                        //Sometimes,not all data is available. Sometimes, not all data is present in pixel mode.
                        if (count == prevAcqPointsNum)
                        {
                            ++prevAcqPointsNumRepeatNum;
                            System.Threading.Thread.Sleep(100);
                            // Each repeat sleeps 100 ms, so a stall is decided after five polls.
                            // For example, with acqPoints 10000 a count stuck at 9995 is at least
                            // 9990 (99.9%) and returns true, while a count stuck at 9980 throws
                            // "9980 pulses received, 10000 expected".
                            if (prevAcqPointsNumRepeatNum >= 5)
                            {
                                //Possible failure to receive some trigger pulses.
                                if (count < 0.999 * acqPoints)
                                    throw new Exception($"{count} pulses received, {acqPoints} expected");

                                //Ignore minority of missing trigger pulse data. Seems to be okay in most cases except pixel mode where it skips a pixel later in the row.
                                Lorvovia.Logger.Logger.Instance.LogDebug($"Missing {acqPoints - count} pulses");
                                // Stall tracking is reset on each true result so the next
                                // acquisition starts without a previous count.
                                prevAcqPointsNum = -1;
                                prevAcqPointsNumRepeatNum = 0;
                                return true;
                            }
                        }
                        else
                        {
                            Lorvovia.Logger.Logger.Instance.LogDebug($"Received {count} pulses");
                            // A count that changed restarts the repeat counter at zero and becomes
                            // the new reference for stall detection.
                            prevAcqPointsNum = count;
                            prevAcqPointsNumRepeatNum = 0;
                        }
                        return false;
                    }
                }

                prevAcqPointsNum = -1;
                prevAcqPointsNumRepeatNum = 0;
                return true;
            }
        }

        /// <summary>
        /// Pulls everything buffered for the channel and adds the full pulled length to its
        /// counter, but returns only the samples still needed to reach acqPoints. For example, with
        /// acqPoints 100 and a counter at 95, pulling 8 samples sets the counter to 103 and returns
        /// the first 5. The channel must be one registered by the last setup call, since its
        /// counter is looked up by DataSignal.
        /// </summary>
        public double[] PullData(Lorvovia.Data.DataChannel acqChannel)
        {
            int n = ZIStream.DataCount(acqChannel);
            if (n > 0)
            {
                double[] data = ZIStream.PullData(acqChannel, n);
                // The count is taken from the returned array rather than from the requested
                // number, so the counter matches what was actually pulled.
                n = data.Count();
                int diff = acqPoints - dataCounts[acqChannel.DataSignal];
                // Once the counter has reached acqPoints, further pulled samples are dropped and
                // an empty array is returned.
                if (diff > 0)
                {
                    dataCounts[acqChannel.DataSignal] += n;
                    if (diff == n)
                        return data;
                    else
                        return data.Take(diff).ToArray();
                }
            }
            return new double[0];
        }
        #endregion /*Trigger Interface*/
        #endregion /*Interface*/

        #region Private Methods

        #region Device Connect
        /// <summary>
        /// First lists root nodes and keeps those starting with "dev" in any letter case; if that
        /// throws or finds none, splits the /ZI/DEVICES/CONNECTED string on spaces, commas, tabs
        /// and newlines. With several devices connected, only the first name found is used.
        /// </summary>
        private string GetZIDeviceName()
        {
            string[] devices = new string[0];

            try { devices = ZI.ListNodes("/", 0).Where(x => x.StartsWith("dev", StringComparison.InvariantCultureIgnoreCase)).ToArray(); }
            catch { devices = new string[0]; }

            if (devices.Length == 0)
            {
                try { devices = ZI.GetString("/ZI/DEVICES/CONNECTED").Split(new char[] { ' ', ',', '\t', '\n' }).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray(); }
                catch { devices = new string[0]; }
            }

            if (devices.Length > 0)
                return devices[0];

            throw new Exception("No Zurich devices are connected.");
        }

        /// <summary>
        /// Reads FEATURES/DEVTYPE from the device on every access, with no caching, and compares
        /// the trimmed value to "MFLI" ignoring case; a null read counts as not MFLI.
        /// </summary>
        private bool IsMFLI
        {
            get
            {
                string nodePath = string.Empty;
                string devType = string.Empty;
                try
                {
                    nodePath = $"/{ZIDevice}/FEATURES/DEVTYPE";
                    devType = ZI.GetString(nodePath) ?? string.Empty;
                    return string.Equals("MFLI", devType.Trim(), StringComparison.InvariantCultureIgnoreCase);
                }
                catch (Exception ex) { throw new Exception($"Unable to read device type.\n(Node: '{nodePath}' = '{devType}')", ex); }
            }
        }

        /// <summary>
        /// Only an MFLI has its FWREVISION compared against the minimum; other device types always
        /// pass. Read errors throw rather than returning false, which makes the constructor fail.
        /// </summary>
        private bool ZIFirmwareVersionCheck()
        {
            string nodePath = string.Empty;
            try
            {
                if (IsMFLI)
                {
                    nodePath = $"/{ZIDevice}/SYSTEM/FWREVISION";
                    return ZI.GetValueD(nodePath) >= 34930;
                }

                return true;
            }
            catch (Exception ex) { throw new Exception($"Unable to read device firmware.\n", ex); }
        }
        #endregion /*Device Connect*/

        /// <summary>
        /// Returns the number after the first "demods" segment of a Zurich demodulator channel
        /// path, splitting on both kinds of slash, so ".../demods/3/sample" gives 3. Non-Zurich
        /// channels, other data types, a missing segment or an unparsable number all give -1, which
        /// callers treat as no demodulator.
        /// </summary>
        private int GetChannelDemod(Lorvovia.Data.DataChannel ziCh)
        {
            if (ziCh.IsZI)
            {
                var ch = new Lorvovia.Data.ZIChannel(ziCh);
                if (ch.DataType == Lorvovia.Zurich.DataEvent.DataType.Demod)
                {
                    // Path is of the form ...../DEMODS/0/...
                    int demod;
                    string[] pathNodes = ch.Path.Split('/', '\\');

                    int demodsPos = pathNodes.ToList().FindIndex(s => string.Equals(s, "demods", StringComparison.InvariantCultureIgnoreCase));
                    if (demodsPos >= 0 && pathNodes.Length > demodsPos + 1)
                        if (Int32.TryParse(pathNodes[demodsPos + 1], out demod))
                            return demod;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each demodulator is written without synchronizing, and a single Synchronize runs at the
        /// end only when requested; both ZeroPhase overloads pass false.
        /// </summary>
        private void ZIAutoZeroPhase(IEnumerable<int> zidemods, bool bSynchronous = false)
        {
            foreach (var dmd in zidemods.ToArray())
                ZIAutoZeroPhase(dmd, false);

            if (bSynchronous)
                ZI.Synchronize();
        }
        /// <summary>
        /// The new offset is the current offset plus the sampled phase, wrapped into -180..180. For
        /// example, an offset of 30 and a sampled phase of 170 give 200, which is written as -160.
        /// </summary>
        private void ZIAutoZeroPhase(int zidemod, bool bSynchronous = true)
        {
            double p0 = ZIGetDemodPhaseOffset(zidemod);
            double p = ZISampleDemodPhase(zidemod) + p0;
            while (p < -180)
                p += 360;
            while (p > 180)
                p -= 360;
            ZISetDemodPhaseOffset(zidemod, p, bSynchronous);
        }

        /// <summary>
        /// The first active demodulator stands for all of them; with no active demodulators the
        /// result is 1 without any device read.
        /// </summary>
        private int ZIGetHarmonic()
        {
            var demods = ZIActiveDemods();
            if (demods.Length > 0)
                return ZIGetDemodHarmonic(demods[0]);
            return 1;
        }
        /// <summary>
        /// Only active demodulators are written; the others keep their harmonic.
        /// </summary>
        private void ZISetHarmonic(int harmonic, bool bSynchronous)
        {
            foreach (var dmd in ZIActiveDemods())
                ZISetDemodHarmonic(dmd, harmonic, false);

            if (bSynchronous)
                ZI.Synchronize();
        }

        /// <summary>
        /// Always reads demodulator 0, whatever the active list contains.
        /// </summary>
        private double ZIGetTimeConstant(ZITCOption opt)
        {
            return ZIGetDemodTimeConstant(0, opt);
        }
        /// <summary>
        /// Writes indices 0 to ZINumDemods minus 1, so every listed demodulator gets the same
        /// value, including inactive ones.
        /// </summary>
        private void ZISetTimeConstant(double value, ZITCOption opt, bool bSynchronous = false)
        {
            int numdemods = ZINumDemods;
            for (int i = 0; i < numdemods; ++i)
                ZISetDemodTimeConstant(i, value, opt, false);

            if (bSynchronous)
                ZI.Synchronize();
        }

        /// <summary>
        /// Scans the configured data channels for Zurich channels whose lower-cased DataSignal
        /// contains "/demods/" and parses the text between that and the next "/". For example,
        /// "/dev/demods/2/sample" gives 2, while a signal ending right after the index is skipped.
        /// Duplicates are removed, the result can be empty, and its first entry is what Harmonic
        /// and PhaseOffset read.
        /// </summary>
        private int[] ZIActiveDemods()
        {
            var chans = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels;
            string pattern = @"/demods/";
            var paths = chans.Where(ch => ch.IsZI && ch.DataSignal.ToLower().Contains(pattern)).Select(c => c.DataSignal.ToLower());

            List<int> demods = new List<int>();
            foreach (string path in paths)
            {
                int index = path.IndexOf(pattern);
                if (index >= 0)
                {
                    string s = path.Substring(index + pattern.Length);
                    int endIndex = s.IndexOf(@"/");

                    int demod;
                    if (endIndex > 0)
                        if (Int32.TryParse(s.Substring(0, endIndex), out demod))
                            demods.Add(demod);
                }
            }
            return demods.Distinct().ToArray();
        }

        /// <summary>
        /// Counts the child nodes under DEMODS on every access, so each TimeConstant write first
        /// lists the device nodes.
        /// </summary>
        private int ZINumDemods
        {
            get
            {
                try { return ZI.ListNodes($"/{ZIDevice}/DEMODS", 0).Count(); }
                catch (Exception ex) { throw new Exception($"Unable to determine the number of demodulators.", ex); }
            }
        }

        private int ZIGetDemodHarmonic(int zidemod)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/HARMONIC";
                return Convert.ToInt32(ZI.GetValueI(nodePath));
            }
            catch (Exception ex) { throw new Exception($"Unable to read harmonic.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// Zero is allowed; only negative harmonics are rejected, before the node path is built.
        /// </summary>
        private void ZISetDemodHarmonic(int zidemod, int harmonic, bool bSynchronous)
        {
            if (harmonic < 0)
                throw new Exception("Unable to set harmonic.", new ArgumentOutOfRangeException());

            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/HARMONIC";
                ZI.SetValueI(nodePath, Convert.ToInt64(harmonic), bSynchronous);
            }
            catch (Exception ex) { throw new Exception($"Unable to set harmonic.\n(Node: '{nodePath}')", ex); }
        }

        private int ZIGetDemodFilterOrder(int zidemod)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/ORDER";
                return Convert.ToInt32(ZI.GetValueI(nodePath));
            }
            catch (Exception ex) { throw new Exception($"Unable to read filter order.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// Accepts orders 1 to 8, which matches the eight entries in each conversion table used by
        /// ConvertTC.
        /// </summary>
        private void ZISetDemodFilterOrder(int zidemod, int order, bool bSynchronous = false)
        {
            if (order < 1 || order > 8)
                throw new Exception("Unable to set filter order.", new ArgumentOutOfRangeException());

            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/ORDER";
                ZI.SetValueI(nodePath, Convert.ToInt64(order), bSynchronous);
            }
            catch (Exception ex) { throw new Exception($"Unable to set filter order.\n(Node: '{nodePath}')", ex); }
        }

        /// <summary>
        /// TCPerOrder returns the raw node value; any other option also reads the filter order and
        /// converts, so it costs two device reads.
        /// </summary>
        private double ZIGetDemodTimeConstant(int zidemod, ZITCOption opt)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/TIMECONSTANT";
                double tcOrig = ZI.GetValueD(nodePath);
                if (opt == ZITCOption.TCPerOrder)
                    return tcOrig;
                else
                {
                    int order = ZIGetDemodFilterOrder(zidemod);
                    return ConvertTC(tcOrig, order, ZITCOption.TCPerOrder, opt);
                }
            }
            catch (Exception ex) { throw new Exception($"Unable to read time constant.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// For TCEffective the value is converted to per-order using the current filter order
        /// before writing. For example, 0.01 at order 2 is written as 0.00644.
        /// </summary>
        private void ZISetDemodTimeConstant(int zidemod, double value, ZITCOption opt, bool bSynchronous = false)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/TIMECONSTANT";
                double newValue;
                if (opt == ZITCOption.TCPerOrder)
                    newValue = value;
                else
                {
                    int order = ZIGetDemodFilterOrder(zidemod);
                    newValue = ConvertTC(value, order, opt, ZITCOption.TCPerOrder);
                }
                ZI.SetValueD(nodePath, newValue, bSynchronous);
            }
            catch (Exception ex) { throw new Exception($"Unable to set time constant.\n(Node: '{nodePath}')", ex); }
        }

        /// <summary>
        /// Bandwidth is not a node of its own; it is derived from the same TIMECONSTANT node and
        /// the filter order through ConvertTC.
        /// </summary>
        private double ZIGetDemodBandwidth(int zidemod, ZIBWOption opt)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/TIMECONSTANT";
                int order = ZIGetDemodFilterOrder(zidemod);
                double tcOrig = ZI.GetValueD(nodePath);
                return ConvertTC(tcOrig, order, ZITCOption.TCPerOrder, opt);
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator bandwidth.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// Converts the requested bandwidth to a per-order time constant and writes that to
        /// TIMECONSTANT, so it replaces any time constant set earlier.
        /// </summary>
        private void ZISetDemodBandwidth(int zidemod, double value, ZIBWOption opt, bool bSynchronous = false)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/TIMECONSTANT";
                int order = ZIGetDemodFilterOrder(zidemod);
                double newValue = ConvertTC(value, order, opt, ZITCOption.TCPerOrder);
                ZI.SetValueD(nodePath, newValue, bSynchronous);
            }
            catch (Exception ex) { throw new Exception($"Unable to set demodulator bandwidth.\n(Node: '{nodePath}')", ex); }
        }

        /// <summary>
        /// Both out values come from one GetDemodSample call, so X and Y belong to the same
        /// reading.
        /// </summary>
        private void ZISampleDemod(int zidemod, out double X, out double Y)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/SAMPLE";
                var sample = ZI.GetDemodSample(nodePath);
                X = sample.X;
                Y = sample.Y;
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator values.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// Magnitude of the sample, so X 3 and Y 4 give 5.
        /// </summary>
        private double ZISampleDemodAmplitude(int zidemod)
        {
            try
            {
                double X, Y;
                ZISampleDemod(zidemod, out X, out Y);
                return Math.Sqrt(X * X + Y * Y);
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator amplitude.", ex); }
        }
        /// <summary>
        /// Atan2 returns degrees in the range -180..180, so X 0 and Y 1 give 90.
        /// </summary>
        private double ZISampleDemodPhase(int zidemod)
        {
            try
            {
                double X, Y;
                ZISampleDemod(zidemod, out X, out Y);
                return Math.Atan2(Y, X) * 180 / Math.PI;
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator phase.", ex); }
        }

        private double ZIGetDemodPhaseOffset(int zidemod)
        {
            string nodePath = string.Empty;
            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/PHASESHIFT";
                return ZI.GetValueD(nodePath);
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator phaseshift.\n(Node: '{nodePath}')", ex); }
        }
        /// <summary>
        /// An infinite value would keep the wrap loops below running forever, so it is rejected
        /// along with NaN before any loop runs.
        /// </summary>
        private void ZISetDemodPhaseOffset(int zidemod, double phaseshift, bool bSynchronous = false)
        {
            if (Double.IsNaN(phaseshift) || Double.IsInfinity(phaseshift))
                throw new Exception("Unable to set demodulator phaseshift.", new ArgumentOutOfRangeException());

            string nodePath = string.Empty;
            try
            {
                // The wrap keeps the bounds themselves, so -540 becomes -180 and 540 becomes 180.
                while (phaseshift < -180)
                    phaseshift += 360;
                while (phaseshift > 180)
                    phaseshift -= 360;

                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/PHASESHIFT";

                ZI.SetValueD(nodePath, phaseshift, bSynchronous);
            }
            catch (Exception ex) { throw new Exception($"Unable to set demodulator phaseshift.\n(Node: '{nodePath}')", ex); }
        }

        /// <summary>
        /// Uses the first active demodulator and returns 0 without a device read when there is
        /// none.
        /// </summary>
        private double ZIGetPhaseOffset()
        {
            var demods = ZIActiveDemods();
            if (demods.Length > 0)
                return ZIGetDemodPhaseOffset(demods[0]);
            return 0;
        }
        private void ZISetPhaseOffset(double value, bool bSynchronous = false)
        {
            foreach (var dmd in ZIActiveDemods())
                ZISetDemodPhaseOffset(dmd, value, false);

            if (bSynchronous)
                ZI.Synchronize();
        }

        /// <summary>
        /// Reads the demodulator's OSCSELECT, then lists EXTREFS on an MFLI or PLLS on other
        /// devices. Returns true if any entry selects the same oscillator and reports a nonzero
        /// LOCKED value; with no such entry the result is false.
        /// </summary>
        private bool ZIGetDemodPLLIsRefLocked(int zidemod)
        {
            string nodePath = string.Empty;
            int demodOsc = 0;

            try
            {
                nodePath = $"/{ZIDevice}/DEMODS/{zidemod}/OSCSELECT";
                demodOsc = Convert.ToInt32(ZI.GetValueD(nodePath));
            }
            catch (Exception ex) { throw new Exception($"Unable to read demodulator oscillator.\n(Node: '{nodePath}')", ex); }

            try
            {
                nodePath = $"/{ZIDevice}/" + (IsMFLI ? "EXTREFS" : "PLLS");
                return ZI.ListNodes(nodePath, 0)
                    .Any(pll => {
                        return
                             Convert.ToInt32(ZI.GetValueD($"{nodePath}/{pll}/OSCSELECT")) == demodOsc &&
                             Convert.ToInt32(ZI.GetValueD($"{nodePath}/{pll}/LOCKED")) != 0;
                    });
            }
            catch (Exception ex) { throw new Exception($"Unable to read PLL oscillator status.\n(Node: '{nodePath}')", ex); }
        }

        /// <summary>
        /// The integer values differ from those of ZIBWOption, so ConvertTC can take either enum
        /// boxed as object and tell them apart by value.
        /// </summary>
        private enum ZITCOption
        {
            TCPerOrder = 0,
            TCEffective = 1
        };
        private enum ZIBWOption
        {
            BW3dB = 2,
            BWNEP = 3
        }
        /// <summary>
        /// Each table is indexed by filter order minus one for orders 1 to 8, and ConvertTC uses
        /// them to move between the per-order time constant and the other forms.
        /// </summary>
        private static readonly double[] ZIFO = new double[] { 1.000, 0.644, 0.510, 0.435, 0.386, 0.350, 0.323, 0.301 };
        private static readonly double[] ZIFCutOff = new double[] { 0.159, 0.102, 0.081, 0.068, 0.062, 0.056, 0.051, 0.048 };
        private static readonly double[] ZINEPBW = new double[] { 0.250, 0.125, 0.094, 0.078, 0.068, 0.062, 0.056, 0.052 };

        /// <summary>
        /// Converts in two steps through the per-order time constant: "from" is turned into
        /// TCPerOrder, then TCPerOrder is turned into "to". The effective form multiplies by ZIFO
        /// on the way in and divides by it on the way out, so at order 2 an effective 0.01 is
        /// 0.00644 per order and reads back as 0.01. Order 1 leaves effective and per-order values
        /// equal.
        /// </summary>
        private double ConvertTC(double value, int order, object from, object to)
        {
            double result = double.NaN;
            if (order < 1 || order > 8)
                throw new ArgumentOutOfRangeException();

            switch ((int)from)
            {
                case (int)ZITCOption.TCPerOrder: result = value; break;
                case (int)ZITCOption.TCEffective: result = value * ZIFO[order - 1]; break;
                case (int)ZIBWOption.BW3dB: result = value / ZIFCutOff[order - 1]; break;
                case (int)ZIBWOption.BWNEP: result = value / ZINEPBW[order - 1]; break;
                default: throw new ArgumentOutOfRangeException();
            }

            switch ((int)to)
            {
                case (int)ZITCOption.TCPerOrder: return result;
                case (int)ZITCOption.TCEffective: return result / ZIFO[order - 1];
                case (int)ZIBWOption.BW3dB: return result * ZIFCutOff[order - 1];
                case (int)ZIBWOption.BWNEP: return result * ZINEPBW[order - 1];
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only TTL0 and TTL1 are mapped, each to its DIO0 or DIO1 rising or falling trigger; any
        /// other line or edge throws.
        /// </summary>
        public static Sweep.ZurichDataStream.Trigger ConvertTriggerLogic(AFM.TriggerIn trigIn, AFM.TTLEdge trigEdge)
        {
            switch (trigIn)
            {
                case AFM.TriggerIn.TTL0:
                    switch (trigEdge)
                    {
                        case AFM.TTLEdge.Falling: return Sweep.ZurichDataStream.Trigger.DIO0_Falling;
                        case AFM.TTLEdge.Rising: return Sweep.ZurichDataStream.Trigger.DIO0_Rising;
                        default: throw new ArgumentOutOfRangeException(nameof(trigEdge));
                    }
                case AFM.TriggerIn.TTL1:
                    switch (trigEdge)
                    {
                        case AFM.TTLEdge.Falling: return Sweep.ZurichDataStream.Trigger.DIO1_Falling;
                        case AFM.TTLEdge.Rising: return Sweep.ZurichDataStream.Trigger.DIO1_Rising;
                        default: throw new ArgumentOutOfRangeException(nameof(trigEdge));
                    }
                default: throw new ArgumentOutOfRangeException(nameof(trigIn));
            }
        }
        #endregion /*Private Methods*/

        #region IDisposable
        /// <summary>
        /// Guards Dispose so that the reference clearing runs only once.
        /// </summary>
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only clears references and counters; with disposing false, nothing but the flag changes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    ZI = null;
                    config = null;
                    ZIStream = null;
                    ZIDevice = string.Empty;
                    acqPoints = 0;
                    if (dataCounts != null)
                        dataCounts.Clear();
                    dataCounts = null;
                }
                this.disposed = true;
            }
        }
        #endregion /*IDisposable*/

        #region INanoIRProviderLS

        /// <summary>
        /// Samples accumulated per channel for the nanoIR provider and filled by CurrentLineNumber;
        /// Start replaces it and Stop sets it to null.
        /// </summary>
        private Dictionary<Lorvovia.Data.DataChannel, List<double>> irprovData;
        /// <summary>
        /// Leading samples per channel still to be dropped before data is kept; starts at
        /// skipDataCount.
        /// </summary>
        private Dictionary<Lorvovia.Data.DataChannel, int> irprovSkipPoints;
        /// <summary>
        /// Samples per line; CurrentLineNumber and GetLineInfo divide the buffers by it.
        /// </summary>
        private int irprovNumPoints;
        private int irprovIterations;
        private AcqState irprovState = AcqState.STOPPED;
        private AnalysisStudio.AFM.TTLEdge triggerEdge = AFM.TTLEdge.Rising;
        private AnalysisStudio.AFM.TriggerIn triggerIn;


        /// <summary>
        /// While RUNNING, each read calls IsAcqComplete, which may sleep 100 ms or throw. Once
        /// COMPLETE, the state stays there until Start or Stop. Counters only advance through
        /// CurrentLineNumber's pulls, so callers should read it between polls.
        /// </summary>
        AcqState INanoIRProviderBase.State
        {
            get
            {
                if (irprovState == AcqState.RUNNING)
                {
                    if (IsAcqComplete)
                    {
                        irprovState = AcqState.COMPLETE;
                    }
                }
                return irprovState;
            }
        }

        /// <summary>
        /// Each channel gets an empty buffer, a skip count, and its time constant set; a channel
        /// with no demodulator throws here. Every channel is expected to deliver numIterations
        /// times numPoints plus skipDataCount samples. For example, 4 iterations of 256 points with
        /// 2 skipped samples gives 1026.
        /// </summary>
        void INanoIRProviderLS.Start(IEnumerable<Lorvovia.Data.DataChannel> acqChannels, int numPoints, double timeConstantSec, double delaySec, NanoIR.AcqTrigger triggerOpt, int numIterations, int skipDataCount,
            int trigSubsample)
        {
            if (Lorvovia.Data.DataChannel.CompoundChannels(acqChannels).Any())
                throw new NotImplementedException("Compound Data Channels for ZI have not been implemented");

            // Used to collect pulled data
            irprovData = new Dictionary<Lorvovia.Data.DataChannel, List<double>>();
            irprovSkipPoints = new Dictionary<Lorvovia.Data.DataChannel, int>();
            foreach (var ch in acqChannels)
            {
                irprovData[ch] = new List<double>();
                irprovSkipPoints[ch] = skipDataCount; // Used to ignore certain points in line buffer
                this.SetTimeConstant(ch, timeConstantSec);
            }

            irprovNumPoints = numPoints;
            irprovIterations = numIterations;
            irprovState = AcqState.RUNNING;

            switch (triggerOpt)
            {
                case NanoIR.AcqTrigger.None:
                    if (0 == timeConstantSec)
                        throw new ArgumentOutOfRangeException(nameof(timeConstantSec), "Triggerless data acquisition may not have zero time constant.");
                    // The data rate is the reciprocal of the time constant, so 0.001 s streams at
                    // 1000 samples per second with no hardware trigger.
                    this.SetupTriggeredAcq(1 / timeConstantSec, numIterations * numPoints + skipDataCount, acqChannels, AFM.TriggerIn.Soft);
                    break;

                case NanoIR.AcqTrigger.DataPoint:
                    var tgIn = AFM.TriggerIn.TTL0;
                    var tgEdge = AFM.TTLEdge.Rising;
                    // The trigger comes from the hardware configuration's SafeDefaultTrigger when
                    // a Zurich section exists; otherwise it is TTL0 rising.
                    if (ConfigFile<ConfigFileHardware>.Config.ZurichConfig != null)
                    {
                        var safetgLogic = ConfigFile<ConfigFileHardware>.Config.ZurichConfig.SafeDefaultTrigger;
                        tgIn = safetgLogic.TrigIn;
                        tgEdge = safetgLogic.TrigEdge;
                    }
                    this.SetupTriggeredAcq(numIterations * numPoints + skipDataCount, acqChannels, tgIn, tgEdge);
                    break;

                case NanoIR.AcqTrigger.AcqStart:
                    throw new NotSupportedException("Cannot use the 'AcqStart' option with this external lockin.");
            }
        }

        /// <summary>
        /// Buffers are set to null, so the line and data members must not be called again before
        /// the next Start.
        /// </summary>
        void INanoIRProviderLS.Stop()
        {
            irprovState = AcqState.STOPPED;
            irprovNumPoints = 0;
            irprovData = null;
            this.ClearTriggeredAcq();
        }

        /// <summary>
        /// Returns the current State, which may move RUNNING to COMPLETE; nothing is paused, and
        /// Resume does nothing.
        /// </summary>
        AcqState INanoIRProviderLS.Suspend()
        {
            return ((INanoIRProviderBase)this).State;
        }

        void INanoIRProviderLS.Resume(AcqState state)
        {
        }

        /// <summary>
        /// Reading this has side effects: it pulls new samples for each channel, drops any
        /// remaining leading skip count, and appends the rest. The result is the shortest channel's
        /// count divided by irprovNumPoints with integer division, so counts of 530 and 512 at 256
        /// points give 2.
        /// </summary>
        uint INanoIRProviderLS.CurrentLineNumber
        {
            get
            {
                var UpdateLine = irprovData;
                foreach (var channel in UpdateLine.Keys)
                {
                    var newData = PullData(channel);
                    if ((newData != null) && (newData.Length > 0))
                    {
                        if (irprovSkipPoints[channel] > 0)
                        {
                            // The skip count can span pulls: with 5 to skip and a first pull of 3
                            // samples, all 3 are dropped and 2 remain for the next pull.
                            var skip = Math.Min(irprovSkipPoints[channel], newData.Length);

                            UpdateLine[channel].AddRange(newData.Skip(skip));
                            irprovSkipPoints[channel] -= skip;
                        }
                        else
                        {
                            UpdateLine[channel].AddRange(newData);
                        }
                    }
                }


                return Convert.ToUInt32(UpdateLine.Values.Min(i => i.Count) / irprovNumPoints);
            }
        }

        LineInfo INanoIRProviderLS.GetLineInfo(uint lineNumber)
        {
            var UpdateLine = irprovData;
            var info = new LineInfo()
            {
                LineNumber = lineNumber,
                DataStartIndex = lineNumber * Convert.ToUInt32(Math.Max(0, irprovNumPoints)),
                DataLength = Math.Min(Convert.ToUInt32(Math.Max(0, irprovNumPoints)), Convert.ToUInt32(Math.Max(0, UpdateLine.Values.Min(i => i.Count) - (lineNumber * irprovNumPoints))))
            };
            return info;
        }

        /// <summary>
        /// Copies count samples starting at offset from the channel's buffer; a zero count or an
        /// unknown channel gives an empty array. List.CopyTo throws if offset plus count exceeds
        /// the buffered samples, so take lengths from GetLineInfo.
        /// </summary>
        double[] INanoIRProviderLS.GetData(Lorvovia.Data.DataChannel acqChannel, uint offset, uint count)
        {
            var UpdateLine = irprovData;
            if (count > 0 && UpdateLine.TryGetValue(acqChannel, out var data))
            {
                var tmp = new double[count];
                data.CopyTo(Math.Max(0, Convert.ToInt32(offset)), tmp, 0, Math.Max(0, Convert.ToInt32(count)));
                return tmp;
            }
            else
                return new double[0];
        }
        #endregion /*INanoIRProviderLS*/
    }
}
