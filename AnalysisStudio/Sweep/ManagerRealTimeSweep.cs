/*
 * Runs real-time sweeps in which a configured hardware interface drives the sweep while points are
 * polled line by line from the controller and, when the stream is active, from a secondary data
 * stream. Polled points are scaled, phase-unwrapped and passed to registered consumers and to
 * compound channels. StartSweep resets a shared manual-reset cancel event, notifies consumers and
 * SweepBegin listeners, then queues the core SweepAcquire loop on the thread pool. StopSweep sets
 * that event and stops the device, and completion is marshalled onto the main form to finish
 * consumers and either re-enable controls or request the next array scan. LoadHardwareConfig must
 * run before connecting, because the connect calls use the hardware interface without a null
 * check. Further SweepAcquire overloads wrap the same loop to collect whole arrays, and
 * SweepParameters and SweepData hold copyable sweep settings and one captured trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Zurich;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Exceptions;
using Lorvovia;

using StringComparison = System.StringComparison;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Sweep manager tied to one DirectorOfRealtimeManagement, which supplies the controller
    /// hardware during LoadHardwareConfig and the cafm sample scalar during acquisition.
    /// </summary>
    public class ManagerRealTimeSweep : ManagerRealTime
    {
        /// <summary>
        /// Read by LoadHardwareConfig to pick the controller object and by the core SweepAcquire to
        /// scale the cafm channel, so it must be non-null for either to work.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// Consumers receive DataBegin, ReceiveData and DataComplete in registration order;
        /// RegisterDataTarget keeps duplicates out so no consumer is notified twice per event.
        /// </summary>
        private List<ISweepConsumer> dataTargets = new List<ISweepConsumer>();
        /// <summary>
        /// Cancel signal for an acquisition. Being manual-reset, it stays set once StopSweep sets
        /// it, so every WaitOne(0) check in the polling loops sees it until StartSweep resets it.
        /// It starts unset.
        /// </summary>
        private ManualResetEvent cxEvent = new ManualResetEvent(false);

        /// <summary>
        /// The stream is created here without hardware; LoadHardware binds it to the ZI object
        /// later.
        /// </summary>
        public ManagerRealTimeSweep(DirectorOfRealtimeManagement rtDirector)
        {
            this.AcquisitionTitle = "Sweep";
            this.rtDirector = rtDirector;

            this.ZIStream = new ZurichDataStream();

            //---- restore sweep history
            this.RegistryRestoreState();
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the instance, so the sweep history is
        /// saved at that point rather than at any explicit shutdown call.
        /// </summary>
        ~ManagerRealTimeSweep()
        {
            //---- save sweep history
            this.RegistrySaveState();
        }

        /// <summary>
        /// Created once in the constructor and reused; the core SweepAcquire registers channels on
        /// it per acquisition and stops and unregisters it on every exit path.
        /// </summary>
        private ZurichDataStream ZIStream 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Assigned only by LoadHardware, which also hands the same object to ZIStream.
        /// </summary>
        private Lorvovia.Zurich.ZurichAPI ZI
        {
            get; 
            set; 
        }

        /// <summary>
        /// Null until LoadHardwareConfig succeeds. IsInitialized and ControllerConnected test for
        /// null, but ControllerConnect, ControllerDisconnect and ConfigTTLSync dereference it
        /// directly.
        /// </summary>
        private HardwareInterfaceSweep HardwareInterface
        {
            get; 
            set; 
        }

        /// <summary>
        /// The 'as' cast yields null when the hardware interface does not implement ISweepProvider;
        /// StopSweep and SweepAcquire call through it without checking.
        /// </summary>
        private ISweepProvider SweepProvider
        {
            get { return HardwareInterface as ISweepProvider; }
        }

        /// <summary>
        /// Unlike Connect, a failed connection here is thrown to the caller rather than shown in a
        /// message box.
        /// </summary>
        public override void Initialize()
        {
            if (!this.ControllerConnect())
                throw new Exception("Error establishing connection to Sweep RTM.");
        }

        /// <summary>
        /// Builds the hardware interface from the hardware config; IR6455 is the only controller
        /// value handled, every other value ends in NotSupportedException.
        /// </summary>
        public override void LoadHardwareConfig()
        {
            try
            {
                switch (ConfigFile<ConfigFileHardware>.Config.Controller)
                {
                    case ControllerConfig.IR6455:
                        this.HardwareInterface = new HardwareInterfaceSweep6455(rtDirector.Hardware.IR6455);
                        break;

                    default:
                        throw new NotSupportedException();
                }
                // The interface receives the whole hardware config object, not only the controller
                // setting.
                this.HardwareInterface.Configure(ConfigFile<ConfigFileHardware>.Config);

                // The new configuration is pushed to the hardware right away only when it is
                // already connected; otherwise nothing further happens here.
                if (this.IsInitialized())
                    this.DoUpdateHardware();
            }
            catch (Exception excep)
            {
                // Every failure, including the NotSupportedException for an unhandled controller,
                // surfaces with this message and the original exception as inner exception.
                String desc = "Error initializing sweep module.";
                throw new Exception(desc, excep);
            }
        }

        /// <summary>
        /// Failures are shown to the user and swallowed, so a caller learns the outcome only by
        /// querying ControllerConnected afterwards.
        /// </summary>
        public override void Connect()
        {
            try
            {
                if (!this.ControllerConnect())
                    throw new Exception("Could not connect to controller.");
            }
            catch(Exception err)
            {
                Program.ShowErrorMessage(err, "Controller Error");
            }
        }

        /// <summary>
        /// Errors are shown, not thrown, and the finally block disables controls whether the
        /// disconnect succeeded, returned false or threw.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (!this.ControllerDisconnect())
                    throw new Exception("Controller is not responding.");
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Controller Error");
            }
            finally
            {
                this.DoDisableControls(true);
            }
        }

        /// <summary>
        /// Uses the same test as ControllerConnected: false before any hardware is loaded,
        /// otherwise the interface's connection state.
        /// </summary>
        public override bool IsInitialized()
        {
            if (this.HardwareInterface == null)
                return false;
           
            return this.HardwareInterface.IsConnected();
        }

        public override bool ControllerConnected()
        {
            if (this.HardwareInterface == null)
                return false;

            return this.HardwareInterface.IsConnected();
        }

        /// <summary>
        /// Precondition: LoadHardwareConfig has run, since HardwareInterface is used without a null
        /// check.
        /// </summary>
        public override bool ControllerConnect()
        {
            return this.HardwareInterface.Connect();
        }
            
        public override bool ControllerDisconnect()
        {
            return this.HardwareInterface.Disconnect();
        }

        #region data targets

        /// <summary>
        /// The Contains check relies on the consumer's Equals, so two consumers that compare equal
        /// count as one.
        /// </summary>
        public void RegisterDataTarget(ISweepConsumer obj)
        {
            if (!this.dataTargets.Contains(obj))
                this.dataTargets.Add(obj);
        }

        /// <summary>
        /// Removing an object that was never registered is silently ignored.
        /// </summary>
        public void UnregisterDataTarget(ISweepConsumer obj)
        {
            if (this.dataTargets.Contains(obj))
            {
                this.dataTargets.Remove(obj);
            }
        }

        private void ClearAllDataTargets()
        {
            this.dataTargets.Clear();
        }

        /// <summary>
        /// Called by StartSweep before the acquisition is queued, so every consumer sees DataBegin
        /// before any ReceiveData.
        /// </summary>
        private void DataTargetsBeginNotify(SweepParameters sweepParameters)
        {
            foreach (ISweepConsumer obj in this.dataTargets)
            {
                obj.DataBegin(sweepParameters);
            }
        }

        /// <summary>
        /// Passed as the packet callback of the core SweepAcquire, so it runs on the thread-pool
        /// thread doing the acquisition, not on the UI thread, and receives every acquired channel
        /// and completed compound channel.
        /// </summary>
        private void DataTargetsReceiveNotify(uint lineNumber, DataChannel acqChannel, double[] data)
        {
            foreach (ISweepConsumer obj in this.dataTargets)
            {
                obj.ReceiveData(lineNumber, acqChannel, data);
            }
        }

        /// <summary>
        /// Called from the parameterless CompleteSweep after it has moved onto the main form's
        /// thread.
        /// </summary>
        private void DataTargetsCompleteNotify()
        {
            foreach (ISweepConsumer obj in this.dataTargets)
            {
                obj.DataComplete();
            }
        }
        #endregion

        /// <summary>
        /// The assignment expression both stores the ZI object and passes that same instance to the
        /// stream.
        /// </summary>
        public void LoadHardware(ZurichAPI zi)
        {
            this.ZIStream.LoadHardware(this.ZI = zi);
        }

        /// <summary>
        /// Looks the channel up case-insensitively and formats label and units; a channel labelled
        /// Height with units nm gives "Height (nm)".
        /// </summary>
        public string DSLabel(string dataSignal)
        {
            DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
            return String.Format("{0} ({1})", channel.Label, channel.Units);
        }

        public string DSColor(string dataSignal)
        {
            DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);

            return channel.Color;
        }

        /// <summary>
        /// Raised by BeginNotify, after consumers' DataBegin and before the acquisition is queued.
        /// </summary>
        public event Action SweepBegin;

        /// <summary>
        /// Raised only through CaptureData.
        /// </summary>
        public event RequestCaptureHandler RequestCapture;

        #region LCR imaging

        /// <summary>
        /// The LCRPT_ properties hold the values last accepted by LCRImagingSetup; their setters
        /// are private, so that method is the only writer.
        /// </summary>
        public bool LCRPT_enable { get; private set; }

        public double LCRPT_freqCenterHz { get; private set; }

        public double LCRPT_freqWidthHz { get; private set; }

        public DataChannel LCRPT_thresholdChannel { get; private set; }

        public double LCRPT_threshold { get; private set; }

        public double LCRPT_maxFreqHz { get; private set; }

        public double LCRPT_minFreqHz { get; private set; }

        public Int32 LCRPT_numPoints { get; private set; }

        public double LCRPT_durationSec { get; private set; }

        public bool LCRPT_enableFilter { get; private set; }

        public Int32 LCRPT_filterPts { get; private set; }

        public double LCRPT_filterDecay { get; private set; }

        /// <summary>
        /// Requires a hardware interface implementing ILCRProvider. The stored LCRPT_ properties
        /// are updated only after SetupImaging returns, so if the provider throws they keep the
        /// previous setup.
        /// </summary>
        public void LCRImagingSetup
                    (
                        bool enable, 
                        double freqCenterHz, 
                        double freqWidthHz,
                        DataChannel thresholdChannel,
                        double threshold,
                        double maxFreqHz, 
                        double minFreqHz, 
                        Int32 numPoints,
                        double durationSec,
                        bool enableFilter,
                        Int32 filterPts,
                        double filterDecay
                    )
        {
            if (!(HardwareInterface is ILCRProvider))
                throw new NotSupportedException();

            ILCRProvider lcr = HardwareInterface as ILCRProvider;
            lcr.SetupImaging(enable, 
                             freqCenterHz, 
                             freqWidthHz,
                             thresholdChannel,
                             threshold,
                             maxFreqHz, 
                             minFreqHz, 
                             numPoints, 
                             durationSec,
                             enableFilter, 
                             filterPts, 
                             filterDecay);

            this.LCRPT_enable = enable;
            this.LCRPT_freqCenterHz = freqCenterHz;
            this.LCRPT_freqWidthHz = freqWidthHz;
            this.LCRPT_thresholdChannel = thresholdChannel;
            this.LCRPT_threshold = threshold;
            this.LCRPT_maxFreqHz = maxFreqHz;
            this.LCRPT_minFreqHz = minFreqHz;
            this.LCRPT_numPoints = numPoints;
            this.LCRPT_durationSec = durationSec;
            this.LCRPT_enableFilter = enableFilter;
            this.LCRPT_filterPts = filterPts;
            this.LCRPT_filterDecay = filterDecay;
        }

        /// <summary>
        /// Runs a test pass with the given values and returns the provider's data and peak results;
        /// unlike LCRImagingSetup it leaves the stored LCRPT_ properties untouched.
        /// </summary>
        public double[] LCRImagingSweep
                    (
                        double freqCenterHz, 
                        double freqWidthHz, 
                        DataChannel thresholdChannel,
                        double threshold,
                        double maxFreqHz, 
                        double minFreqHz, 
                        Int32 numPoints,
                        double durationSec,
                        bool enableFilter,
                        Int32 filterPts,
                        double filterDecay,
                        out double qValue,
                        out double peakFreqHz,
                        out double peakAmp
                    )
        {
            if (!(HardwareInterface is ILCRProvider))
                throw new NotSupportedException();

            ILCRProvider lcr = HardwareInterface as ILCRProvider;
            return lcr.TestImaging(freqCenterHz,
                                   freqWidthHz,
                                   thresholdChannel,
                                   threshold,
                                   maxFreqHz, 
                                   minFreqHz, 
                                   numPoints,
                                   durationSec,
                                   enableFilter,
                                   filterPts,
                                   filterDecay,
                                   out qValue,
                                   out peakFreqHz,
                                   out peakAmp);
        }

        #endregion

        #region common sweep functions

        /// <summary>
        /// Called at the start of every core SweepAcquire, so the TTL pulse is refreshed before
        /// each sweep.
        /// </summary>
        public void ConfigTTLSync()
        {
            this.HardwareInterface.UpdateTTLPulse();
        }

        /// <summary>
        /// Order matters: the cancel event is reset first, controls disabled, consumers and
        /// SweepBegin listeners notified, then the acquisition is queued. Only failures up to
        /// queueing arrive here wrapped as "Sweep Error"; failures during acquisition reach
        /// CompleteSweep(Exception) on the pool thread.
        /// </summary>
        public void StartSweep(SweepParameters sweepParams, bool bUnwrapPhase = true)
        {
            try
            {
                // Without this reset, a stop left over from an earlier sweep would end the new
                // acquisition at its first cancel check.
                this.cxEvent.Reset();

                this.DoDisableControls(true);

                this.DataTargetsBeginNotify(sweepParams);

                this.BeginNotify();

                //---- perform a sweep on the configured sweep channel while capturing waveforms
                SweepAcquire(
                    sweepParams.SweepChannel,
                    sweepParams.Start,
                    sweepParams.End,
                    sweepParams.Duration,
                    sweepParams.AcqChannels,
                    sweepParams.Resolution,
                    bUnwrapPhase,
                    (cxEvent as WaitHandle),
                    this.CompleteSweep,
                    this.DataTargetsReceiveNotify, //gets data from all acq channels, not just plot 1 and 2
                    sweepParams.IsBiDirectional,
                    sweepParams.NumIterations );
            }
            catch (Exception excep)
            {
                throw new Exception("Sweep Error", excep);
            }
        }

        /// <summary>
        /// Setting the event first makes the polling loops leave at their next check; the device is
        /// stopped here and once more in the acquisition's finally block.
        /// </summary>
        public void StopSweep()
        {
            this.cxEvent.Set();
            this.SweepProvider.Stop();
        }

        /// <summary>
        /// Completion callback from the pool thread. An acquisition error is shown and normal
        /// completion still runs, so consumers get DataComplete after a failure too; errors raised
        /// during completion are shown instead of escaping into the thread pool.
        /// </summary>
        private void CompleteSweep(Exception err)
        {
            try
            {
                if (err != null)
                    Program.ShowErrorMessage(err);

                this.CompleteSweep();
            }
            catch (Exception excep)
            {
                Program.ShowErrorMessage(excep);
            }
        } 

        /// <summary>
        /// Consumer and control updates must run on the main form's thread, so a call from the pool
        /// thread re-enters itself there through Invoke.
        /// </summary>
        private void CompleteSweep()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                // Invoke is synchronous, so the calling pool thread waits until the UI thread has
                // finished the completion work.
                Program.TheMainForm.Invoke(new Action(this.CompleteSweep));
                return;
            }

            this.DataTargetsCompleteNotify();

            // Scan-complete listeners are notified only after every consumer has received
            // DataComplete.
            this.ScanCompleteNotify();

            //if sweep mode is set to array and there are remaining points to capture, notify 
            //the plot base manager to initiate another scan from where it left off
            if (this.ArrayMode)
            {
                // In array mode controls stay disabled, because another scan is requested to
                // continue where this one stopped.
                this.ArrayNextScanRequestNotify();
            }
            else 
            {
                this.DoEnableControls();
            }
        }

        /// <summary>
        /// Listeners run synchronously on the thread that called StartSweep.
        /// </summary>
        private void BeginNotify()
        {
            if (this.SweepBegin != null)
            {
                this.SweepBegin();
            }
        }

        /// <summary>
        /// Unwraps degree phase in place so that each point lies within 180 of the previous
        /// unwrapped point. With lastPhase 170 and a point of -175, the gap 345 exceeds 180, so 360
        /// is added to give 185. The ref parameter carries the last unwrapped value back for the
        /// next packet.
        /// </summary>
        public static void UnwrapPhase(double[] data, ref double lastPhase)
        {
            for (int index = 0; index < data.Length; index++)
            {
                if (data[index] > lastPhase)
                {
                    while ((data[index] - lastPhase) > 180.0 && (data[index] > lastPhase) )
                        data[index] -= 360.0;                  
                }
                else
                {
                    while ((lastPhase - data[index]) > 180.0 && (data[index] < lastPhase))
                        data[index] += 360.0;  
                }

                // The reference advances to the unwrapped value, not the raw one, so corrections
                // accumulate across a run of points.
                lastPhase = data[index];
            }
        }

        /// <summary>
        /// Lazy version that yields unwrapped values without changing the input. With no prevPhase
        /// the first element is the reference, so it is yielded unchanged; the sequence is then
        /// enumerated twice, once by FirstOrDefault and once by the loop.
        /// </summary>
        public static IEnumerable<double> UnwrapPhaseDeg(IEnumerable<double> data, double? prevPhase = null)
        {
            double curPhase = prevPhase ?? data.FirstOrDefault();
            foreach (var d in data)
            {
                // A value equal to the reference takes neither branch and passes through
                // unchanged.
                double phase = d;
                if (phase > curPhase)
                {
                    while (phase - curPhase > 180.0 && phase > curPhase)
                        phase -= 360.0;
                }
                else if (phase < curPhase)
                {
                    while (curPhase - phase > 180.0 && phase < curPhase)
                        phase += 360.0;
                }
                curPhase = phase;
                yield return phase;
            }
        }

        /// <summary>
        /// Same lazy unwrap in radians: points more than pi from the reference move by 2 pi, so 3.0
        /// followed by -3.0 becomes 3.0 then about 3.28.
        /// </summary>
        public static IEnumerable<double> UnwrapPhaseRad(IEnumerable<double> data, double? prevPhase = null)
        {
            double curPhase = prevPhase ?? data.FirstOrDefault();
            foreach (var d in data)
            {
                double phase = d;
                if (phase > curPhase)
                {
                    while (phase - curPhase > Math.PI && phase > curPhase)
                        phase -= 2 * Math.PI;
                }
                else if (phase < curPhase)
                {
                    while (curPhase - phase > Math.PI && phase < curPhase)
                        phase += 2 * Math.PI;
                }
                curPhase = phase;
                yield return phase;
            }
        }

        /// <summary>
        /// Builds a new DataChannel from the sweep definition each call, applying fixed scale
        /// factors for a few data signals.
        /// </summary>
        public static DataChannel Convert(ChannelDefinition obj)
        {
            DataChannel channel = new DataChannel(obj.DataSignal, obj.Name);
            channel.Units = obj.Units;
            
            // Both drive-amplitude signals get a scale of 100 regardless of their units.
            if ("TappingDriveAmp" == obj.DataSignal || 
                "AuxDriveAmp" == obj.DataSignal)
                
                channel.Scale = 100.0;

            // Frequency signals are scaled by 0.001 only when the units string is exactly "kHz";
            // the comparison is case-sensitive, and other units keep the default scale.
            if ("TappingDriveFreq" == obj.DataSignal || 
                "AuxDriveFreq" == obj.DataSignal || 
                "HiResTriggerFreq" == obj.DataSignal ||
                "AnalogPulseRate" == obj.DataSignal)
                
                if ("kHz" == channel.Units)
                    channel.Scale = 0.001;

            return channel;
        }

        /// <summary>
        /// Copying the event to a local first means the null check and the call use the same
        /// delegate, even if a handler is removed in between.
        /// </summary>
        public void CaptureData(SweepParameters sweepParameters, IEnumerable<SweepData> traceData, IEnumerable<SweepData> retraceData = null)
        {
            var callback = this.RequestCapture;
            if (callback != null)
            {
                callback(sweepParameters, traceData, retraceData);
            }
        }

        /// <summary>
        /// Core synchronous acquisition: starts the device sweep, then polls line by line until the
        /// cancel handle is set or the device leaves its running states. The packet callback runs
        /// on the calling thread for every packet of a requested channel and every completed
        /// compound block, and the finally block always stops the device and stream.
        /// </summary>
        public void SweepAcquire
                    (
                        ChannelDefinition sweepChannel,
                        double sweepStart,
                        double sweepEnd,
                        TimeSpan sweepTime,
                        List<DataChannel> acqChannels,
                        int acqPoints,
                        bool bUnwrapPhase,
                        WaitHandle cxEvent,
                        Action<UInt32, DataChannel, double[]> rxDataPacketCallback,
                        Boolean biDirectional = false,
                        Int32 iterations = 1)
        {
            // The null check runs before any hardware is touched, so a missing callback leaves the
            // TTL pulse, stream and device alone.
            if (rxDataPacketCallback == null)
                throw new ArgumentNullException();

            this.ConfigTTLSync();

            // Read once, so the whole acquisition uses one provider even if the hardware interface
            // is replaced during it.
            var sweepDevice = SweepProvider;

            // determine which channels can be captured from the Lorvovia controller
            DataChannel[] lorvoviaChannels = DataChannel.LorvoviaSourceChannels(acqChannels).ToArray();

            // determine which channels can are source from the Zurich LockIn
            DataChannel[] zurichChannels = DataChannel.ZISourceChannels(acqChannels).ToArray();

            // all compound channels to include in acquisition
            CompoundChannel[] computedChannels = DataChannel.CompoundChannels(acqChannels).Select(ch => ch.CreateChannel()).Cast<CompoundChannel>().ToArray();

            try
            {
                // Clearing registrations first keeps channels left from a previous acquisition out
                // of this one's stream.
                this.ZIStream.UnregisterAllChannels();

                // The stream channels are registered and streaming starts only while the stream is
                // active.
                if (this.ZIStream.IsActive)
                {
                    this.ZIStream.RegisterChannels(zurichChannels);
                    this.ZIStream.StreamStart();
                }

                // start the RTM sweep with the sink options given
                sweepDevice.Start(Convert(sweepChannel), sweepStart, sweepEnd, sweepTime, acqPoints, lorvoviaChannels, biDirectional, iterations); 
            }
            catch (Exception err)
            {
                // A failure during setup stops and clears the stream before the original exception
                // is rethrown; any error raised by this cleanup is swallowed so the setup error is
                // the one reported.
                try
                {
                    if (this.ZIStream.IsActive)
                    {
                        this.ZIStream.StreamStop();
                        this.ZIStream.UnregisterAllChannels();
                    }
                }
                catch { }
                throw err;
            }

            try
            {
                SweepState state;

                // sweep line number and line data cursors
                UInt32 lineNumber = 0;

                // Maps each line number to the count of its points already forwarded; each line
                // the loop switches to gets an entry starting at 0.
                Dictionary<UInt32, UInt32> lineCursor = new Dictionary<UInt32, UInt32>();

                // phase unwrap state
                Dictionary<DataChannel, double> unwrapPhases = new Dictionary<DataChannel, double>();

                lineCursor[lineNumber] = 0;
                // Each pass reads device state, forwards points new since the cursor, advances the
                // line on a line change, then waits up to 50 ms on the cancel handle. The loop
                // breaks on a pass with no line change when the state is numerically above RUNNING
                // and is not TRIGGERED, so a last line change still gets one more pass.
                do
                {
                    // get the current state of the RTM sweep
                    state = sweepDevice.State;
                   
                    // has a new line acquisition begun?
                    Boolean newLineEvent = sweepDevice.CurrentLineNumber != lineNumber;

                    // get current line acquisition meta-data
                    SweepLineInfo sweepLineInfo = sweepDevice.GetLineInfo(lineNumber);
                    
                    // are (new) points available
                    if (sweepLineInfo.DataLength > lineCursor[lineNumber])
                    {
                        // pull each channel from the RTM
                        foreach (DataChannel ch in lorvoviaChannels)
                        {
                            // Every controller channel starts from the same cursor and only the
                            // shared cursor is advanced after all channels, so each channel covers
                            // the same span of the line.
                            uint chIndex = lineCursor[lineNumber];
                            // GetData may return fewer points than requested, so the channel is
                            // pulled repeatedly until it reaches the line's DataLength or
                            // cancellation is seen.
                            while (!cxEvent.WaitOne(0) && (chIndex < sweepLineInfo.DataLength))
                            {
                                // Indices are absolute: the line's DataStartIndex plus the points
                                // this channel already has, asking for everything still missing on
                                // the line.
                                double[] el = sweepDevice.GetData(ch, (sweepLineInfo.DataStartIndex + chIndex), sweepLineInfo.DataLength - chIndex);
 
                                // scale cantilever position signals
                                if (String.Equals("cafm", ch.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Scaling happens before unwrapping and before any callback,
                                    // so consumers and compound channels only see scaled cafm
                                    // values.
                                    for (int ix = 0; ix < el.Length; ix++)
                                        el[ix] *= this.rtDirector.AFM.CAFMSampleScalar;
                                }

                                // unwrap phase channel signal
                                if (bUnwrapPhase && ch.IsPhaseChannel)
                                {
                                    // retain unwrap state accross scan lines
                                    double lastPhase = unwrapPhases.ContainsKey(ch) ? unwrapPhases[ch] : el[0];

                                    // unwrap the current phase segment
                                    UnwrapPhase(el, ref lastPhase);

                                    // update unwrap state
                                    unwrapPhases[ch] = lastPhase;
                                }

                                //increment counter by length of data
                                chIndex += (uint)Math.Max(0, el.Length);
                                
                                // if data channel was requested, notify delegate
                                if (acqChannels.Contains(ch))
                                {
                                    rxDataPacketCallback(sweepLineInfo.LineNumber, ch, el);
                                }

                                // if any compound channel requires the channel data, notify delegates
                                foreach (CompoundChannel compCh in computedChannels)
                                {
                                    double[] compEl = compCh.AddData(lineNumber, ch, el);
                                    
                                    // if a compound sub-channel has completed, notify delegates
                                    if (compEl != null)
                                        rxDataPacketCallback.Invoke(lineNumber, compCh.DataChannel, compEl);
                                }
                            }
                        }
                        
                        // Source lists can hold channels pulled only to feed a compound channel;
                        // such data goes to compound channels but reaches the callback only when
                        // acqChannels contains the channel.
                        foreach (DataChannel ch in zurichChannels)
                        {
                            // The 3-second padding timer starts once per channel per pass and is
                            // not reset after a successful pull.
                            DateTime start = DateTime.Now;
                            uint chIndex = lineCursor[lineNumber];
                            while (!cxEvent.WaitOne(0) && (chIndex < sweepLineInfo.DataLength))
                            {
                                // pull available Zurich points
                                if (this.ZIStream.DataCount(ch) >= (sweepLineInfo.DataLength - chIndex))
                                {
                                    #region everything is OK

                                    // Pulls exactly the remainder of the line, since the buffered
                                    // count was just checked to cover it.
                                    double[] el = this.ZIStream.PullData(ch, (int)(sweepLineInfo.DataLength - chIndex));

                                    // unwrap phase channel signal
                                    if (bUnwrapPhase && ch.IsPhaseChannel)
                                    {
                                        // retain unwrap state accross scan lines
                                        double lastPhase = unwrapPhases.ContainsKey(ch) ? unwrapPhases[ch] : el[0];

                                        // unwrap the current phase segment
                                        UnwrapPhase(el, ref lastPhase);

                                        // update unwrap state
                                        unwrapPhases[ch] = lastPhase;
                                    }

                                    //increment counter by length of data
                                    chIndex += (uint)Math.Max(0, el.Length);

                                    // if data channel was requested, notify delegate
                                    if (acqChannels.Contains(ch))
                                    {
                                        rxDataPacketCallback(sweepLineInfo.LineNumber, ch, el);
                                    }

                                    // if any compound channel requires the channel data, notify delegates
                                    foreach (CompoundChannel compCh in computedChannels)
                                    {
                                        double[] compEl = compCh.AddData(lineNumber, ch, el);

                                        // if a compound sub-channel has completed, notify delegates
                                        if (compEl != null)
                                            rxDataPacketCallback.Invoke(lineNumber, compCh.DataChannel, compEl);
                                    }

                                    #endregion
                                }
                                else
                                {
                                    // After 3 seconds without the full remainder, the line is
                                    // completed with padding so the loop cannot stall on a lagging
                                    // stream.
                                    if ((DateTime.Now - start).TotalSeconds > 3)
                                    {
                                        #region missing points are padded
                                        // Example: DataLength 100, chIndex 40 and 50 buffered
                                        // points give 10 missing, so the 50 pulled points are
                                        // padded to 60.
                                        Int64 missingCount = sweepLineInfo.DataLength - chIndex - this.ZIStream.DataCount(ch);

                                        double[] el = this.ZIStream.PullData(ch, (int)(sweepLineInfo.DataLength - chIndex));

                                        // Padding repeats the last real value; with nothing pulled
                                        // the remainder is filled with zeros instead.
                                        if (el.Length > 0)
                                        {
                                            List<double> updated = el.ToList();
                                            double lastValue = updated.Last();
                                            for (int ix = 0; ix < missingCount; ix++)
                                                updated.Add(lastValue);
                                            el = updated.ToArray();
                                        }
                                        else
                                        {
                                            el = new double[missingCount];
                                            for (int ix = 0; ix < missingCount; ix++)
                                                el[ix] = 0.0;
                                        }
                                        
                                        // unwrap phase channel signal
                                        if (bUnwrapPhase && ch.IsPhaseChannel)
                                        {
                                            // retain unwrap state accross scan lines
                                            double lastPhase = unwrapPhases.ContainsKey(ch) ? unwrapPhases[ch] : el[0];

                                            // unwrap the current phase segment
                                            UnwrapPhase(el, ref lastPhase);

                                            // update unwrap state
                                            unwrapPhases[ch] = lastPhase;
                                        }

                                        //increment counter by length of data
                                        chIndex += (uint)Math.Max(0, el.Length);

                                        // if data channel was requested, notify delegate
                                        if (acqChannels.Contains(ch))
                                        {
                                            rxDataPacketCallback(sweepLineInfo.LineNumber, ch, el);
                                        }

                                        // if any compound channel requires the channel data, notify delegates
                                        foreach (CompoundChannel compCh in computedChannels)
                                        {
                                            double[] compEl = compCh.AddData(lineNumber, ch, el);

                                            // if a compound sub-channel has completed, notify delegates
                                            if (compEl != null)
                                                rxDataPacketCallback.Invoke(lineNumber, compCh.DataChannel, compEl);
                                        }
                                        #endregion
                                    }

                                    // waiting for points is the normal state as the Zurich polling 
                                    // interface lags the Lorvovia controller that generates the sweep.
                                    // a small sleep time here saves a lot of polling overhead.
                                    cxEvent.WaitOne(TimeSpan.FromMilliseconds(50));
                                }
                            }
                        }

                        //update cursor to todate total
                        lineCursor[lineNumber] = sweepLineInfo.DataLength;
                    }

                    // A line change advances lineNumber and starts a fresh cursor; the finished
                    // line's cursor has already been set to its full DataLength.
                    if ( newLineEvent )
                    {
                        // An iterations value of exactly -1 selects continuous mode, where the
                        // device may have moved several lines ahead and skipped lines are
                        // discarded rather than read.
                        if (-1 == iterations) //scanning in continuous mode
                        {
                            uint prev = lineNumber;

                            if (biDirectional == true)
                            {
                                if ((lineNumber % 2) == 1)
                                    lineNumber = sweepDevice.CurrentLineNumber & 0xFFFFFFFE; //even
                                else
                                    lineNumber += 1;
                            }
                            else
                            {
                                lineNumber = sweepDevice.CurrentLineNumber;
                            }

                            uint lastPoints = 0;
                            
                            for (uint ix = prev + 1; ix < lineNumber; ix++)
                            {
                                lastPoints += sweepDevice.GetLineInfo(ix).DataLength;
                            }

                            //Since this is a continuous scan, continue pulling points until points
                            //not handled will equal zero.  Without this extra code, continuos scanning
                            //will gradually slow down and not keep up with the number of points being skipped
                            if (lastPoints > 0)
                            {
                                // A single 3-second deadline is shared by all stream channels
                                // while their skipped points are discarded.
                                DateTime stop = DateTime.Now + TimeSpan.FromSeconds(3);

                                foreach (DataChannel ch in zurichChannels)
                                {
                                    int remainingPoints = (int)lastPoints;

                                    do
                                    {
                                        // Discards at most what is buffered, so a channel may need
                                        // several 50 ms waits before all its skipped points are
                                        // gone.
                                        int len = Math.Min(remainingPoints, this.ZIStream.DataCount(ch));
                                        this.ZIStream.DumpData(ch, len);
                                        remainingPoints -= len;

                                        // If the stream has not delivered the skipped points by
                                        // the deadline, the acquisition ends with a
                                        // TimeoutException, and the finally block still stops the
                                        // device and stream.
                                        if (remainingPoints > 0 && DateTime.Now > stop)    
                                            throw new TimeoutException("Expected Zurich data not available.");

                                        //sleep
                                    } while ( (remainingPoints > 0) && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) );
                                }
                            }

                        }
                        else
                        {
                            // Outside continuous mode the loop moves one line per change, so if
                            // the device jumped several lines, later passes step through each one
                            // and read it in turn.
                            lineNumber += 1;
                        }


                        lineCursor[lineNumber] = 0;
                    }

                    // exit 'do' periodically to check on user abort request
                    if (!newLineEvent && (int)SweepState.RUNNING < (int)state && SweepState.TRIGGERED != state)
                        break;
                } while ( !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) );

            }
            finally
            {
                // Cleanup errors are shown to the user rather than thrown, so an exception from
                // the acquisition loop is not replaced by one from Stop.
                try
                {
                    sweepDevice.Stop();
                }
                catch (Exception err)
                {
                    Program.ShowErrorMessage(err, "Controller Sweep Error");
                }

                try
                {
                    // The stream is stopped and its channels cleared only while it is active,
                    // matching the setup step.
                    if (this.ZIStream.IsActive)
                    {
                        this.ZIStream.StreamStop();
                        this.ZIStream.UnregisterAllChannels();
                    }
                }
                catch (Exception err)
                {
                    Program.ShowErrorMessage(err, "Zurich Instruments Device Error");
                }
            }
        }

        /// <summary>
        /// Runs the core acquisition synchronously when no completion callback is given, otherwise
        /// on a thread-pool thread that reports the outcome through the callback.
        /// </summary>
        public void SweepAcquire
                    (
                        ChannelDefinition sweepChannel,
                        double sweepStart,
                        double sweepEnd,
                        TimeSpan sweepTime,
                        List<DataChannel> acqChannels,
                        int acqPoints,
                        bool bUnwrapPhase,
                        WaitHandle cxEvent,
                        Action<Exception> acqCompleteCallback,
                        Action<UInt32, DataChannel, double[]> rxDataPacketCallback,
                        Boolean biDirectional = false,
                        Int32 iterations = 1)
        {
            Action sweepActionCB = new Action(() =>
                {
                    if (cxEvent.WaitOne(0))
                        if (acqCompleteCallback != null)
                            acqCompleteCallback(null);

                    SweepAcquire(
                        sweepChannel, 
                        sweepStart, 
                        sweepEnd, 
                        sweepTime, 
                        acqChannels, 
                        acqPoints, 
                        bUnwrapPhase,
                        cxEvent, 
                        rxDataPacketCallback, 
                        biDirectional,
                        iterations); 
                });

            try
            {
                // Without a callback the acquisition blocks the caller, and its exceptions
                // propagate wrapped by the catch below.
                if (acqCompleteCallback == null)
                {
                    sweepActionCB.Invoke();
                }
                else if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        // Exceptions are captured rather than rethrown on the pool thread so they
                        // can be handed to the completion callback.
                        Exception fault = null;
                        try
                        {
                            sweepActionCB.Invoke();
                        }
                        catch (Exception excep)
                        {
                            fault = excep;
                        }
                        finally
                        {
                            // The callback receives the captured exception, or null on success,
                            // and runs after the acquisition's own finally block has stopped the
                            // device and stream.
                            if (acqCompleteCallback != null)
                                acqCompleteCallback(fault);
                            else if (fault != null)
                                Program.ShowErrorMessage(fault);
                        }
                    }))
                    throw new Exception("Insufficient system resources.");
            }
            catch (Exception excep)
            {
                // Synchronous acquisition errors and a failed queue attempt both surface under
                // this message with the cause as inner exception.
                throw new Exception("Error performing sweep.", excep);
            }
        }

        /// <summary>
        /// Queued variant that collects whole channel arrays and passes them to the callback, which
        /// therefore must not be null.
        /// </summary>
        public void SweepAcquire
                    (
                        ChannelDefinition sweepChannel,
                        double sweepStart,
                        double sweepEnd,
                        TimeSpan sweepTime,
                        List<DataChannel> acqChannels,
                        int acqPoints,
                        bool bUnwrapPhase,
                        WaitHandle cxEvent,
                        Action<Exception, List<double[]>> acqCompleteCallback,
                        Boolean biDirectional = false
                        )
        {
            if (acqCompleteCallback == null)
                throw new ArgumentException("'SweepAcquire' cannot be used synchronously.");

            if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception fault = null;
                    // Starts as an empty list so the callback receives an empty list, never null,
                    // when acquisition fails.
                    List<double[]> data = new List<double[]>();
                    try
                    {
                        data = SweepAcquire(sweepChannel, sweepStart, sweepEnd, sweepTime, acqChannels, acqPoints, bUnwrapPhase, cxEvent, biDirectional);
                    }
                    catch (Exception excep)
                    {
                        fault = excep;
                    }
                    finally
                    {
                        acqCompleteCallback(fault, data);
                    }
                }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Synchronous variant running one iteration that gathers each channel's packets into a
        /// single array per channel.
        /// </summary>
        public List<double[]> SweepAcquire
                    (
                        ChannelDefinition sweepChannel,
                        double sweepStart,
                        double sweepEnd,
                        TimeSpan sweepTime,
                        List<DataChannel> acqChannels,
                        int acqPoints,
                        bool bUnwrapPhase,
                        WaitHandle cxEvent,
                        Boolean biDirectional = false
                        )
        {
            // Keyed by the channel reference the callback receives, accumulating points across
            // packets and lines.
            Dictionary<DataChannel, List<double>> acqData =
                new Dictionary<DataChannel, List<double>>();

            SweepAcquire(
                sweepChannel, 
                sweepStart, 
                sweepEnd, 
                sweepTime, 
                acqChannels, 
                acqPoints, 
                bUnwrapPhase,
                cxEvent,
                delegate(uint line, DataChannel ch, double[] data)
            {
                // Packets are appended in arrival order, so a bidirectional run's lines follow one
                // another within the same array.
                if (acqData.ContainsKey(ch))
                    acqData[ch].AddRange(data);
                else
                    acqData[ch] = data.ToList();
            },
                biDirectional,
                1);

            // Results follow the order of acqChannels, not arrival order.
            List<double[]> outData = new List<double[]>();

            foreach (DataChannel ch in acqChannels)
            {
                // A channel with no data throws unless cancellation was signalled; if it was, the
                // channel is skipped and the list becomes shorter than acqChannels.
                if (acqData.ContainsKey(ch))
                    outData.Add(acqData[ch].ToArray());
                else if (!cxEvent.WaitOne(0))
                    throw new Exception(String.Format("Channel, '{0}' was not found in sweep output data.", ch));
            }

            return outData;
        }

        /// <summary>
        /// Single-channel wrapper around the collecting overload.
        /// </summary>
        public double[] SweepAcquire
                    (
                        ChannelDefinition sweepChannel,
                        double sweepStart,
                        double sweepEnd,
                        TimeSpan sweepTime,
                        DataChannel acqChannel,
                        int acqPoints,
                        bool bUnwrapPhase,
                        WaitHandle cxEvent,
                        Boolean biDirectional = false
                        )
        {
            List<double[]> outDataList = SweepAcquire(
                sweepChannel, 
                sweepStart, 
                sweepEnd, 
                sweepTime,
                new List<DataChannel>() { acqChannel }, 
                acqPoints, 
                bUnwrapPhase,
                cxEvent, 
                biDirectional);

            // Exactly one array means the channel produced data.
            if (outDataList.Count == 1)
                return outDataList[0];

            //scan was aborted
            if (cxEvent.WaitOne(0))
                return null;

            throw new Exception("Sweep RTM return invalid data.");
        }
        #endregion
    }


    /// <summary>
    /// Mutable settings for one sweep; StartSweep reads them to drive the acquisition.
    /// </summary>
    public class SweepParameters : ICloneable
    {
        public ChannelDefinition SweepChannel;
        public Double Start;
        public Double End;
        public TimeSpan Duration;
        /// <summary>
        /// Channels to capture; StartSweep passes this list as the acquisition's requested
        /// channels.
        /// </summary>
        public List<DataChannel> AcqChannels;
        public Int32 Resolution;
        public Boolean IsBiDirectional;
        /// <summary>
        /// Negative values mark continuous mode through IsContinuous; the acquisition loop itself
        /// handles only -1 as continuous.
        /// </summary>
        public Int32 NumIterations;
        public DateTime TimeStamp;

        public SweepParameters()
        {
        }

        public SweepParameters(SweepParameters obj) : this()
        {
            this.Copy(obj);
        }

        /// <summary>
        /// Sweep units per second regardless of direction: Start 10, End 0 over 2 s gives 5. A zero
        /// Duration gives infinity, or NaN when Start equals End, since the arithmetic is double.
        /// </summary>
        public double SweepRate
        {
            get
            { 
                return Math.Abs((this.End - this.Start) / this.Duration.TotalSeconds);
            }
        }

        /// <summary>
        /// Points per second over the intervals between points: Resolution 101 over 2 s gives 100
        /// intervals, so 50.
        /// </summary>
        public double DataRate
        {
            get
            {
                return ((this.Resolution-1) / this.Duration.TotalSeconds);
            }
        }

        /// <summary>
        /// True for any negative iteration count, so both -1 and other negative values count as
        /// continuous here.
        /// </summary>
        public Boolean IsContinuous
        {
            get { return (0 > this.NumIterations); }
        }

        /// <summary>
        /// SweepChannel is cloned and AcqChannels is a new list, but the list holds the same
        /// DataChannel objects; both source members must be non-null.
        /// </summary>
        public void Copy(SweepParameters obj)
        {
            this.SweepChannel         = obj.SweepChannel.Clone();
            this.Start                = obj.Start;
            this.End                  = obj.End;
            this.Duration             = obj.Duration;
            
            this.AcqChannels          = new List<DataChannel>();
            this.AcqChannels.AddRange(obj.AcqChannels.ToArray());
            
            this.Resolution           = obj.Resolution;
            this.IsBiDirectional      = obj.IsBiDirectional;
            this.NumIterations        = obj.NumIterations;
            this.TimeStamp            = obj.TimeStamp;
        }

        #region ICloneable Members

        /// <summary>
        /// Goes through the copy constructor, so clones share the same DataChannel entries.
        /// </summary>
        public object Clone()
        {
            return new SweepParameters(this);
        }

        #endregion
    }


    /// <summary>
    /// One captured trace whose x values are implied by a start and a constant increment, with y
    /// values stored explicitly.
    /// </summary>
    public class SweepData : ICloneable
    {
        public ChannelDefinition xChannel;
        public DataChannel yChannel;
        public Double xStart;
        public Double xIncrement;
        public Double[] yData;

        /// <summary>
        /// Starts with the disabled channel on both axes, a zero x grid and an empty y array, so no
        /// field is left null.
        /// </summary>
        public SweepData()
        {
            this.xChannel = new ChannelDefinition(DataChannel.DisabledChannel.Label, DataChannel.DisabledChannel.DataSignal, DataChannel.DisabledChannel.Units, double.NegativeInfinity, double.PositiveInfinity);
            this.yChannel = DataChannel.DisabledChannel;
            this.xStart = 0;
            this.xIncrement = 0;
            this.yData = new double[0];
        }

        public SweepData(SweepData obj)
            : this()
        {
            this.Copy(obj);
        }

        /// <summary>
        /// A null channel argument keeps the disabled default; non-null channels are cloned.
        /// </summary>
        public SweepData(ChannelDefinition xChan, DataChannel yChan, WaveformPlot src)
            : this()
        {
            this.xChannel = xChan == null ? this.xChannel : (xChan.Clone() as ChannelDefinition);
            this.yChannel = yChan == null ? this.yChannel : (yChan.Clone() as DataChannel);

            double[] xData = src.GetXData();

            if (xData != null && xData.Length > 0)
            {
                this.xStart = xData[0];
                // The increment is the average spacing between the first and last x; x from 0 to
                // 10 over 11 points gives 1.
                this.xIncrement = (xData[xData.Length - 1] - xData[0]) / (xData.Length - 1);
            }

            // The plot's y array is stored as returned, without copying it here.
            this.yData = src.GetYData();
        }

        /// <summary>
        /// Null members of the source keep this object's current values; channels and y data are
        /// cloned or copied, not shared.
        /// </summary>
        public void Copy(SweepData obj)
        {
            this.xChannel = obj.xChannel == null ? this.xChannel : (obj.xChannel.Clone() as ChannelDefinition);
            this.yChannel = obj.yChannel == null ? this.yChannel : (obj.yChannel.Clone() as DataChannel);
            this.xStart = obj.xStart;
            this.xIncrement = obj.xIncrement;
            // ToArray gives the copy its own y array, so later edits to the source array do not
            // reach it.
            this.yData = obj.yData == null ? this.yData : obj.yData.ToArray();
        }

        #region ICloneable Members

        public object Clone()
        {
            return new SweepData(this);
        }
        #endregion
    }
}
