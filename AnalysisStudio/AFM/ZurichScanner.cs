/*
 * Streams samples from Zurich Instruments lock-in nodes and splits them into fixed-length ScanLine
 * objects, one queue per data signal. Callers register DataChannels per input object, and
 * ProcessRegisteredChannels reduces them to unique channels and node paths, updating subscriptions
 * at once while a scan is running. ScanStart subscribes each path with a trigger taken from the
 * hardware configuration and drains stale data. After that, each FIFOCount call polls the device,
 * fills the per-signal pending buffers and moves complete lines into the fifo queues, which
 * FIFOPull empties. The inputChannels dictionary also serves as the lock object, and the
 * Disconnecting and Disconnected events stop the scan and clear the API reference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Exceptions;
using Lorvovia.Zurich;

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Provides an interface that extracts scan lines from the 
    /// Zurich Instruments lockin amplifier via streaming API.
    /// </summary>
    public class ZurichScanner
    {
        #region NESTED TYPES
        /// <summary> This must match the C-Api enumeration, 'ZIScanTrigger'. </summary>
        private enum Trigger
        {
            Continuous = 0,	// Clear triggers from the input node.
            DIO0_Rising = 1,	// DIO 0 Rising Edge
            DIO0_Falling = 1 << 1,	// DIO 0 Falling Edge
            // - these apply only to MFIU hardware
            DIO1_Rising = 1 << 2,	// DIO 1 Rising Edge
            DIO1_Falling = 1 << 3,	// DIO 1 Falling Edge
            DIO0_High = 1 << 4,	// DIO 0 transitions from low to high and clears to low when high is not sustained.  
            DIO0_Low = 1 << 5,	// DIO 0 transitions from high to low and clears to high when low is not sustained.
            DIO1_High = 1 << 6,	// DIO 1 transitions from low to high and clears to low when high is not sustained.
            DIO1_Low = 1 << 7		// DIO 1 transitions from high to low and clears to high when low is not sustained.
        }
        #endregion

        #region UNMANAGED OBJECTS
        /// <summary>
        /// Null means there is no device. It is set by LoadHardware and cleared in zi_Disconnected,
        /// and the methods that use it throw HardwareException while it is null.
        /// </summary>
        private ZurichAPI zi;
        #endregion

        #region MEMBERS
        /// <summary>
        /// Keyed by the caller's input object. This dictionary is also the lock held during
        /// registration, LineIndex updates and polling.
        /// </summary>
        private Dictionary<Object, List<ZIChannel>> inputChannels = new Dictionary<Object, List<ZIChannel>>();
        private List<ZIChannel> imagingChannels = new List<ZIChannel>();
        private List<String> imagingPaths = new List<String>();
        /// <summary>
        /// Holds samples per data signal that do not yet make up a full scan line.
        /// </summary>
        private Dictionary<String, List<float>> pending = new Dictionary<String, List<float>>();
        private Dictionary<String, Queue<ScanLine>> fifo = new Dictionary<String, Queue<ScanLine>>();
        /// <summary>
        /// Holds the index that the next line of each data signal will receive.
        /// </summary>
        private Dictionary<String, Int32> lineIndex = new Dictionary<String, Int32>();
        #endregion

        #region CONSTRUCTION
        public ZurichScanner()
        {
            ResolutionX = 100;
            ResolutionY = 100;
            Interleaved = false;
            this.LineIndex = 0;
            IsScanning = false;
        }

        public ZurichScanner(ZurichAPI zi) : this() { LoadHardware(zi); }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets a value indicating whether this instance has a valid hardware endpoint.
        /// </summary>
        public bool IsActive
        {
            get { return zi != null; }
        }

        public Int32 ResolutionX
        {
            get;
            set;
        }

        public Int32 ResolutionY
        {
            get;
            set;
        }

        public Boolean Interleaved
        {
            get;
            set;
        }

        public Int32 LineIndex
        {
            // This property is write-only. Setting it replaces the whole map, so only currently
            // registered signals get the value. Any other signal starts again at 0 when PushLine
            // first sees it.
            set
            {
                lock (inputChannels)
                {
                    lineIndex = new Dictionary<String, Int32>();
                    foreach (List<ZIChannel> zic in inputChannels.Values)
                    {
                        foreach (ZIChannel ch in zic)
                        {
                            lineIndex[ch.DataChannel.DataSignal] = value;
                        }
                    }
                }
            }
        }

        public Boolean IsScanning
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets the number of samples in one line. For example, ResolutionX = 100 gives 200
        /// samples, or 400 when Interleaved is set.
        /// </summary>
        private Int32 ScanLineLength { get { return (Interleaved ? 4 : 2) * ResolutionX; } }
        #endregion

        #region METHODS
        /// <summary>
        /// Callers hold the inputChannels lock. Duplicate data signals are dropped so that the
        /// first registered channel wins, and paths are deduplicated on their own. While scanning,
        /// paths that were removed are unsubscribed and new ones subscribed. When not scanning,
        /// only the lists change, and ScanStart subscribes later.
        /// </summary>
        private void ProcessRegisteredChannels()
        {
            List<ZIChannel> channels = new List<ZIChannel>();
            foreach (List<ZIChannel> channelGroup in inputChannels.Values)
            {
                channels.AddRange(channelGroup);
            }

            List<ZIChannel> uniqueChannels = new List<ZIChannel>();
            List<String> uniquePaths = new List<String>();
            foreach (ZIChannel channel in channels)
            {
                if (uniqueChannels.Find(ch => ch.DataChannel.DataSignal == channel.DataChannel.DataSignal) == null)
                {
                    uniqueChannels.Add(channel);
                }

                if (!uniquePaths.Contains(channel.Path))
                {
                    uniquePaths.Add(channel.Path);
                }
            }

            if (IsScanning)
            {
                foreach (String path in imagingPaths)
                {
                    if (!uniquePaths.Contains(path))
                    {
                        PathUnsubscribe(path);
                    }
                }

                foreach (String path in uniquePaths)
                {
                    if (!imagingPaths.Contains(path))
                    {
                        PathSubscribe(path);
                    }
                }
            }

            imagingChannels = uniqueChannels;
            imagingPaths = uniquePaths;
        }

        /// <summary>
        /// Only nodes whose path ends in SAMPLE (case-insensitive) have a trigger. The last path
        /// segment is replaced with TRIGGER, so /dev/demods/0/sample is read as
        /// /dev/demods/0/TRIGGER. Every failure, including an unsupported node, is wrapped in an
        /// Exception that names the path.
        /// </summary>
        private Trigger GetTrigger(String path)
        {
            if (zi == null)
            {
                throw new HardwareException("Zurich Instruments hardware not found.");
            }

            try
            {
                if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
                {
                    Int32 i = path.LastIndexOf('/');
                    String triggerPath = path.Substring(0, i) + "/TRIGGER";
                    return (Trigger)zi.GetValueI(triggerPath);
                }
                else
                {
                    throw new ArgumentException("Node does not support triggers.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to get trigger value for node, '{0}'", path), ex);
            }
        }

        /// <summary>
        /// Uses the same SAMPLE-to-TRIGGER path rule and error wrapping as GetTrigger, but writes
        /// the value.
        /// </summary>
        private void SetTrigger(String path, Trigger trig)
        {
            if (zi == null)
            {
                throw new HardwareException("Zurich Instruments hardware not found.");
            }

            try
            {
                if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
                {
                    Int32 i = path.LastIndexOf('/');
                    String triggerPath = path.Substring(0, i) + "/TRIGGER";
                    zi.SetValueI(triggerPath, (Int64)trig);
                }
                else
                {
                    throw new ArgumentException("Node does not support triggers.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to set trigger = '{0}' for node, '{1}'", trig, path), ex);
            }
        }

        /// <summary>
        /// !! Buggy behavior !! - trigger values don't appear to reset on disconnect.
        /// </summary>
        private void PathSubscribe(String path)
        {
            // The order is: set the trigger, synchronize, then subscribe. With no configuration
            // the trigger is DIO0_Rising, and a blank input or edge string falls back to TTL0 or
            // Rising.
            if (zi == null)
            {
                throw new HardwareException("Zurich Instruments hardware not found.");
            }

            Trigger trig = Trigger.DIO0_Rising;     // Set a default trigger value (it's the factory default, I think).

            // Read lock-in configuration settings.
            // Null-protection - getting this property was unreliable upon call on startup.
            ZurichConnection config = ConfigFile<ConfigFileHardware>.Config.ZurichConfig;
            if (config != null && config.imagingTrigger != null)
            {
                TriggerIn imgTrigIn = String.IsNullOrWhiteSpace(config.imagingTrigger.strTrigIn) ? TriggerIn.TTL0 : config.imagingTrigger.TrigIn;
                TTLEdge imgTrigEdge = String.IsNullOrWhiteSpace(config.imagingTrigger.strTrigEdge) ? TTLEdge.Rising : config.imagingTrigger.TrigEdge;
                trig = ConvertTrigger(imgTrigIn, imgTrigEdge);
            }

            SetTrigger(path, trig);
            zi.Synchronize();
            zi.Subscribe(path);
        }

        private void PathUnsubscribe(String path)
        {
            if (zi == null)
            {
                throw new HardwareException("Zurich Instruments hardware not found.");
            }

            // Order is important.
            zi.Unsubscribe(path);
            // Put back to factory default. Leaving it set (particularly to triggeredMode) has had ramifications.
            SetTrigger(path, Trigger.Continuous);
        }

        private void SubscribeAllInputs()
        {
            // Stops at the first path that throws, so later paths are left unchanged.
            foreach (String path in imagingPaths)
            {
                PathSubscribe(path);
            }
        }

        private void UnsubscribeAllInputs()
        {
            foreach (String path in imagingPaths)
            {
                PathUnsubscribe(path);
            }
        }

        private void PullAvailableData() { PullAvailableData(timeoutMsec: 0); }

        /// <summary>
        /// Fractional milliseconds are truncated by the Int32 cast.
        /// </summary>
        private void PullAvailableData(TimeSpan timeout) { PullAvailableData((Int32)timeout.TotalMilliseconds); }

        private void PullAvailableData(Int32 timeoutMsec)
        {
            if (zi == null)
            {
                throw new HardwareException("Zurich Instruments device is not available as a data source.");
            }

            lock (inputChannels)
            {
                // Keeps polling until an event is null or of type NONE. Each event goes to every
                // imaging channel whose path matches without regard to case, and ch.Value extracts
                // each of its ev.Count samples.
                DataEvent ev = zi.PollData(timeoutMsec);
                while (ev != null && ev.Type != DataEvent.DataType.NONE)
                {
                    foreach (ZIChannel ch in imagingChannels)
                    {
                        if (!string.Equals(ch.Path, ev.Path, StringComparison.InvariantCultureIgnoreCase)) // the server names its nodes in lower case
                        {
                            continue;
                        }

                        for (Int32 i = 0; i < (Int64)ev.Count; i++)
                        {
                            PushData(ch.Value(ev, i), ch.DataChannel.DataSignal);
                        }
                    }

                    ev = zi.PollData(timeoutMsec);
                }
            }
        }

        /// <summary>
        /// One sample is appended per call. When the buffer reaches ScanLineLength, that many
        /// samples form a line and only they are removed, so any extra samples carry over to the
        /// next line.
        /// </summary>
        private void PushData(Double value, String dataSignal)
        {
            List<Single> lineBuffer;
            if (pending.ContainsKey(dataSignal))
            {
                lineBuffer = pending[dataSignal];
            }
            else
            {
                pending[dataSignal] = lineBuffer = new List<Single>();
            }

            lineBuffer.Add(Convert.ToSingle(value));
            if (lineBuffer.Count >= ScanLineLength)
            {
                PushLine(lineBuffer.ToArray(), ScanLineLength, dataSignal);
                lineBuffer.RemoveRange(0, ScanLineLength);
            }
        }

        private void PushLine(Single[] line, Int32 count, String dataSignal)
        {
            if (!lineIndex.ContainsKey(dataSignal))
            {
                lineIndex[dataSignal] = 0;
            }
            // The current index is stamped on this line and the stored counter moves on to the
            // next one.
            Int32 idx = lineIndex[dataSignal];
            lineIndex[dataSignal] = GetNextLineIndex(idx);

            ScanLine sl = new ScanLine();
            sl.index = idx;
            sl.interleaved = Interleaved;
            sl.data = new float[count];
            Array.Copy(line, sl.data, count);

            if (!fifo.ContainsKey(dataSignal))
            {
                fifo[dataSignal] = new Queue<ScanLine>();
            }

            fifo[dataSignal].Enqueue(sl);
        }

        /// <summary>
        /// Indices wrap modulo 2*(ResolutionY-1). For example, with ResolutionY = 100 they run from
        /// 0 to 197 and then return to 0. ResolutionY must be at least 2, because a modulus of 0
        /// makes the integer % throw DivideByZeroException.
        /// </summary>
        private Int32 GetNextLineIndex(Int32 lastLineIndex) { return (++lastLineIndex) % ((ResolutionY - 1) * 2); }

        private void ClearPendingData()
        {
            zi.Synchronize();
            // Check for continuous mode.
            if (imagingPaths.Select(path => GetTrigger(FormatKey(path))).Contains(Trigger.Continuous))
            {
                try
                {
                    // This may log an error if there isn't data when time is up.
                    zi.DrainDataQueue(maxCalls: 50, timeout: TimeSpan.FromMilliseconds(100));
                }
                catch { } // Drain data queue in EnforceConnection and mult persistent connections cause this to fail
            }
            else 
            {
                zi.DrainDataQueue(maxCalls: 50, timeout: TimeSpan.FromSeconds(3));
            }

            pending.Clear();
            fifo.Clear();
        }
        #endregion

        #region STATIC METHODS
        private static String FormatKey(String path) { return path.ToUpperInvariant(); }
        #endregion

        /// <summary>
        /// Converts generic imaging trigger settings (read from configuration system) to values meaningful to the Zurich Instruments hardware.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the generic trigger settings provided can't be interpreted by the Zurich hardware.</exception>
        private Trigger ConvertTrigger(TriggerIn trigIn, TTLEdge edge)
        {
            // Soft maps to Continuous. For TTL inputs, only Falling selects a falling trigger, and
            // any other edge gives Rising.
            switch (trigIn)
            {
                case TriggerIn.Soft:
                    return Trigger.Continuous;
                case TriggerIn.TTL0:
                    return (edge == TTLEdge.Falling) ? Trigger.DIO0_Falling : Trigger.DIO0_Rising;
                case TriggerIn.TTL1:
                    return (edge == TTLEdge.Falling) ? Trigger.DIO1_Falling : Trigger.DIO1_Rising;
                default:
                    throw new ArgumentOutOfRangeException("trigIn", trigIn, "The Zurich lockin does not support the specified input trigger.");
            }
        }

        #region INTERFACE ILOADHARDWARE
        /// <summary>
        /// I know this is critical because if we lose access to the Zurich, we need to set zi to null and we cannot detach in Disconnecting or Exited.
        /// </summary>
        /// <param name="zi">The Zurich Instruments API reference that this instance will use.</param>
        public void LoadHardware(ZurichAPI zi)
        {
            // Passing null leaves IsActive false and attaches no handlers.
            this.zi = zi;
            if (this.zi != null)
            {
                this.zi.Disconnecting += zi_Disconnecting;
                this.zi.Disconnected += zi_Disconnected;
            }
        }
        #endregion

        #region INTERFACE ISCANNER
        public void RegisterImageChannel(Object input, DataChannel channel)
        {
            lock (inputChannels)
            {
                // Registering an input a second time replaces its earlier channel list.
                inputChannels[input] = new List<ZIChannel>(new ZIChannel[] { new ZIChannel(channel) });
                ProcessRegisteredChannels();
            }
        }

        public void RegisterImageChannels(Object input, List<DataChannel> channel)
        {
            lock (inputChannels)
            {
                inputChannels[input] = channel.ConvertAll<ZIChannel>(ch => new ZIChannel(ch));
                ProcessRegisteredChannels();
            }
        }

        public void UnregisterImageChannel(Object input)
        {
            lock (inputChannels)
            {
                // Unknown inputs are ignored, so the channel set is not rebuilt.
                if (inputChannels.ContainsKey(input))
                {
                    inputChannels.Remove(input);
                    ProcessRegisteredChannels();
                }
            }
        }

        public void UnregisterAllImageChannels()
        {
            lock (inputChannels)
            {
                inputChannels.Clear();
                ProcessRegisteredChannels();
            }
        }

        public void ScanStart()
        {
            try
            {
                // IsScanning is set only after the subscriptions and the drain succeed. Any
                // failure is rethrown as a wrapped Exception and leaves the flag as it was.
                SubscribeAllInputs();
                ClearPendingData();

                IsScanning = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error starting Zurich data stream.", ex);
            }
        }

        public void ScanStop()
        {
            try
            {
                UnsubscribeAllInputs();
            }
            catch (Exception ex)
            {
                throw new Exception("Error stopping Zurich data stream.", ex);
            }
            finally
            {
                // Cleared even when unsubscribing fails.
                IsScanning = false;
            }
        }

        public void ScanReset()
        {
            // Restarts only if a scan was running, and passes through the same drain as ScanStart.
            Boolean restart = IsScanning;
            ScanStop();
            if (restart)
            {
                ScanStart();
            }
        }

        /// <param name="dataSignal">The DataSignal of the channel to be read.</param>
        public Int32 FIFOCount(String dataSignal)
        {
            // This non-blocking poll is the call that feeds the queues; FIFOPull only dequeues.
            PullAvailableData();
            return (fifo.ContainsKey(dataSignal) ? fifo[dataSignal].Count : 0);
        }

        public ScanLine FIFOPull(String dataSignal)
        {
            // Returns null when the signal is unknown or its queue is empty.
            return ((fifo.ContainsKey(dataSignal) && fifo[dataSignal].Count > 0) ? fifo[dataSignal].Dequeue() : null);
        }
        #endregion

        #region UNMANAGED METHODS
        private void zi_Disconnecting()
        {
            try
            {
                // Stops the scan only while the device still reports a connection. Errors are
                // shown to the user instead of being rethrown into the API event.
                if ((zi != null) && zi.IsConnected)
                {
                    ScanStop();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Error processing 'Disconnecting' message from Zurich API.", ex));
            }
        }

        private void zi_Disconnected()
        {
            try
            {
                if (zi != null)
                {
                    zi.Disconnecting -= zi_Disconnecting;
                    zi.Disconnected -= zi_Disconnected;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Error processing 'Disconnected' message from Zurich API.", ex));
            }
            finally
            {
                // Cleared even if detaching fails, so that IsActive reports false afterwards.
                zi = null;
            }
        }
        #endregion
    }
}
