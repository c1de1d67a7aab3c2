using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    /// <summary> Class manages a set of output channels. </summary>
    /// <remarks>
    /// iR equipment usually uses digital IO lines to control the stages.  As such, these events need to be triggered as close to simulataneously as possible.
    /// This class operates on the premise that we have already verified that all the channels support synchronization.  As such, it will literally fail if
    /// a non-qualified channel is added, and the user is reponsible for selecting the parameters that the individual stages are expecting.
    /// </remarks>
    public partial class SynchronizedAO
    {
        /// <summary> Enumerates TTL edge types. </summary>
        public enum TTLEdge { Falling, Rising };

        /// <summary>
        /// Read and replaced only under SyncRoot, in Abort and IsDone.
        /// </summary>
        private DAQmx.Task task;

        private TTLEdge triggerEdge = TTLEdge.Rising;
        private string triggerSource;

        private TTLEdge timingEdge = TTLEdge.Rising;
        private string timingSource;
        /// <summary>
        /// Negative means no sample period has been set.
        /// </summary>
        private double timingPeriodSeconds = -1;

        /// <summary>
        /// Keyed by instance, so the same AnalogOut cannot be added twice.
        /// </summary>
        private Dictionary<AnalogOut, double[]> components = new Dictionary<AnalogOut, double[]>();
        /// <summary> Adds an analog output channel using a set of values to be output. </summary>
        /// <param name="ao">Channel that will be used for this action.</param>
        /// <param name="values">Values that should be written to this channel when this object starts running.</param>
        /// <exception cref="ArgumentException">The channel has already been added.</exception>
        public void Add(AnalogOut ao, double[] values) { components.Add(ao, values); }
        /// <summary> Clears the set of analog outputs. </summary>
        public void Clear() { components.Clear(); }

        /// <summary> Sets an optional start trigger, which is a TTL signal from a specific line that starts generation. </summary>
        /// <param name="source">The source terminal of the Start Trigger.</param>
        /// <param name="edge">The active edge of the Start Trigger.</param>
        public void SetStartTrigger(string source, TTLEdge edge = TTLEdge.Rising)
        {
            triggerSource = source;
            triggerEdge = edge;
        }
        /// <summary> Clears any optional start trigger that was applied earlier. </summary>
        public void ClearStartTrigger() { SetStartTrigger(null); }

        /// <summary> Sets an optional sample clock, which is a TTL signal with a specified period. </summary>
        /// <param name="periodSec">Time between samples.</param>
        public void SetTimingPeriod(double periodSec)
        {
            timingPeriodSeconds = periodSec;
            // Setting a period clears any external timing source; setting a source leaves the
            // stored period alone.
            SetTimingSource(null);
        }

        /// <summary> Sets an optional sample clock, which is a TTL signal from a specific line. </summary>
        /// <param name="source">The source terminal of the Sample Clock.</param>
        /// <param name="edge">The active edge of the Sample Clock.</param>
        public void SetTimingSource(string source, TTLEdge edge = TTLEdge.Rising)
        {
            timingSource = source;
            timingEdge = edge;
        }

        /// <summary> Starts an already-configured synchronized series of output voltages. </summary>
        /// <param name="periodSeconds">Time between samples.</param>
        /// <param name="callback">Optional action to run on completion of output.  Takes as an argument any exception object that was detected on the output when the task was aborted.</param>
        public void Start(double periodSeconds, Action<Exception> callback = null)
        {
            // Overwrites any earlier period and clears any external timing source.
            SetTimingPeriod(periodSeconds);
            Start(callback);
        }

        /// <summary> Aborts any running synchronized output series. </summary>
        public void Abort()
        {
            lock(SyncRoot)
            {
                // A local copy keeps the abort, dispose and reset acting on the same task object.
                var t = task;
                try { t?.Control(DAQmx.TaskAction.Abort); }
                finally
                {
                    // Runs even if the abort throws, and dispose errors are ignored, so task is
                    // always reset to null.
                    try { t?.Dispose(); }
                    catch { }
                    task = null;
                }
            }
        }

        /// <summary> Gets the number of synchronized channels. </summary>
        public int Count { get { return components.Count; } }

        /// <summary> Query whether the synchronized output is complete. </summary>
        public bool IsDone
        {
            get
            {
                // A null task counts as done, so this is true both before a start and after Abort.
                lock(SyncRoot) { var t = task; return (null == t || t.IsDone); }
            }
        }

        string PhysicalChannels
        {
            get
            {
                var response = string.Empty;
                // Joins non-blank channel names with ", ", for example "ao0" and "ao1" give "ao0,
                // ao1"; blank names are skipped.
                foreach(var device in components.Keys) { var physical = device.PhysicalChannel; if(!string.IsNullOrWhiteSpace(physical)) { if(!string.IsNullOrWhiteSpace(response)) { response += ", "; } response += physical; } }
                return response;
            }
        }
        /// <summary>
        /// The common range is the largest minimum and the smallest maximum, for example -10..10
        /// with -5..5 gives -5..5. Both throw when no channels have been added.
        /// </summary>
        double MinVolts { get { return components.Keys.Max(e => e.MinVolts); } }
        double MaxVolts { get { return components.Keys.Min(e => e.MaxVolts); } }

        /// <summary> Generates the output array to send to the analog output channels.  Each channel must be represented by the same sample size. </summary>
        double[,] Data
        {
            get
            {
                var map = components;

                int numChannels = map.Count;
                // Count is never negative; this rejects an empty set.
                if(0 >= numChannels) { throw new ArgumentException("No synchronized analog outputs were specified."); }

                // Every waveform must match the shortest one, so lengths of 100 and 99 throw
                // instead of being truncated.
                int numSamples = map.Values.Min(element => element.Length);
                foreach(var values in map.Values) { if(numSamples != values.Length) { throw new ArgumentException("Syncronized analog output waveforms have different sample sizes."); } }

                double[,] data = new double[numChannels, numSamples];
                // Rows follow the dictionary's key order, the same order PhysicalChannels uses, as
                // long as components is not changed in between.
                List<AnalogOut> ordering = map.Keys.ToList();
                for(int row = 0; row < numChannels; ++row)
                {
                    var rowData = map[ordering[row]];
                    for(int col = 0; col < numSamples; ++col) { data[row, col] = rowData[col]; }
                }

                return data;
            }
        }
        DAQmx.DigitalEdgeStartTriggerEdge DAQmxTriggerEdge
        {
            get
            {
                switch(triggerEdge)
                {
                    case TTLEdge.Falling: { return DAQmx.DigitalEdgeStartTriggerEdge.Falling; }
                    case TTLEdge.Rising: { return DAQmx.DigitalEdgeStartTriggerEdge.Rising; }
                    // Reached only for values cast from integers outside the two named edges.
                    default: { throw new ArgumentOutOfRangeException("TTL Edge"); }
                }
            }
        }
        DAQmx.SampleClockActiveEdge DAQmxSampleClockEdge
        {
            get
            {
                switch(timingEdge)
                {
                    case TTLEdge.Falling: { return DAQmx.SampleClockActiveEdge.Falling; }
                    case TTLEdge.Rising: { return DAQmx.SampleClockActiveEdge.Rising; }
                    // Reached only for values cast from integers outside the two named edges.
                    default: { throw new ArgumentOutOfRangeException("TTL Edge"); }
                }
            }
        }
        /// <summary>
        /// Shares AnalogOut's lock, so aborts and status checks here serialize with AnalogOut
        /// operations.
        /// </summary>
        private object SyncRoot { get { return AnalogOut.SyncRoot; } }
    }
}
