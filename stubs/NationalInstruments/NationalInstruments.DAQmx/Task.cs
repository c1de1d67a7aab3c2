// Stand-in for NationalInstruments.DAQmx.Task, its channel collections, timing and stream (NI-DAQmx), working
// on the simulated board of DaqSystem. A finite generation is done once its samples have been clocked out at
// the sample rate; a continuous one runs until stopped.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.DAQmx
{
    public class Task : IDisposable
    {
        private readonly List<string> channels = new List<string>();
        private Stopwatch running;
        private bool disposed;

        public Task(string name)
        {
            Name = name;
            AIChannels = new AIChannelCollection(this);
            AOChannels = new AOChannelCollection(this);
            DIChannels = new DIChannelCollection(this);
            DOChannels = new DOChannelCollection(this);
            Timing = new Timing();
            Triggers = new Triggers();
            Stream = new DaqStream(this);
        }

        public string Name { get; private set; }

        public AIChannelCollection AIChannels { get; private set; }

        public AOChannelCollection AOChannels { get; private set; }

        public DIChannelCollection DIChannels { get; private set; }

        public DOChannelCollection DOChannels { get; private set; }

        public Timing Timing { get; private set; }

        public DaqStream Stream { get; private set; }

        public Triggers Triggers { get; private set; }

        internal IList<string> Channels { get { return channels; } }

        internal int SamplesWritten { get; set; }

        public bool IsDone
        {
            get
            {
                CheckDisposed();
                if (null == running) { return true; }
                if (Timing.SampleTimingType != SampleTimingType.SampleClock) { return true; } // on demand: each sample is done when written
                if (Timing.SampleQuantityMode != SampleQuantityMode.FiniteSamples) { return false; }
                // Whether a finite generation is done comes from the time elapsed since Start, not
                // from the device or any start trigger: 500 samples written at 1000 Hz count as
                // done 0.5 s after Start.
                int samples = SamplesWritten > 0 ? SamplesWritten : (int)Timing.SamplesPerChannel;
                return running.Elapsed.TotalSeconds >= samples / Math.Max(1.0, Timing.SampleClockRate);
            }
        }

        public void Control(TaskAction action)
        {
            CheckDisposed();
            switch (action)
            {
                case TaskAction.Verify:
                    if (0 == channels.Count) { throw new DaqException($"Task '{Name}' contains no channels.", -200478); }
                    break;
                case TaskAction.Abort: running = null; break;
            }
        }

        public void Start()
        {
            Control(TaskAction.Verify);
            running = Stopwatch.StartNew();
        }

        public void Stop()
        {
            CheckDisposed();
            running = null;
        }

        public void WaitUntilDone()
        {
            WaitUntilDone(TimeSpan.FromMilliseconds(-1));
        }

        public void WaitUntilDone(TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (!IsDone)
            {
                if (timeout >= TimeSpan.Zero && clock.Elapsed > timeout) { throw new DaqException("Wait Until Done did not indicate that the task was done within the specified timeout.", -200560); }
                System.Threading.Thread.Sleep(5);
            }
        }

        public void Dispose()
        {
            running = null;
            disposed = true;
        }

        internal void CheckDisposed()
        {
            if (disposed) { throw new ObjectDisposedException(Name); }
        }
    }

    public class Timing
    {
        public Timing()
        {
            SampleTimingType = SampleTimingType.OnDemand;
            // Fixed at 1,000,000 here; in the library the maximum rate comes from the device.
            SampleClockMaximumRate = 1000000;
            SampleClockRate = 1000;
            SampleQuantityMode = SampleQuantityMode.FiniteSamples;
        }

        public SampleTimingType SampleTimingType { get; set; }

        public double SampleClockMaximumRate { get; private set; }

        public double SampleClockRate { get; set; }

        internal string SampleClockSource { get; set; }

        internal SampleClockActiveEdge SampleClockActiveEdge { get; set; }

        internal SampleQuantityMode SampleQuantityMode { get; set; }

        internal long SamplesPerChannel { get; set; }

        public void ConfigureSampleClock(string signalSource, double rate, SampleClockActiveEdge activeEdge, SampleQuantityMode sampleMode, int samplesPerChannel)
        {
            if (rate <= 0 || rate > SampleClockMaximumRate) { throw new DaqException($"Requested sample clock rate {rate} is out of range.", -200077); }
            SampleTimingType = SampleTimingType.SampleClock;
            SampleClockSource = signalSource;
            SampleClockRate = rate;
            SampleClockActiveEdge = activeEdge;
            SampleQuantityMode = sampleMode;
            SamplesPerChannel = samplesPerChannel;
        }
    }

    /// <summary> The start trigger of a task (the missing start of Lorvovia.DAQmx's SynchronizedAO sets its edge). </summary>
    public class Triggers
    {
        public Triggers() { StartTrigger = new StartTrigger(); }

        public StartTrigger StartTrigger { get; private set; }
    }

    public class StartTrigger
    {
        internal string DigitalEdgeSource { get; private set; }

        internal DigitalEdgeStartTriggerEdge DigitalEdgeEdge { get; private set; }

        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeStartTriggerEdge edge)
        {
            DigitalEdgeSource = source;
            DigitalEdgeEdge = edge;
        }
    }

    public class DaqStream
    {
        internal DaqStream(Task task) { Task = task; }

        internal Task Task { get; private set; }
    }

    public abstract class ChannelCollectionBase
    {
        private readonly Task task;
        private readonly PhysicalChannelTypes types;

        internal ChannelCollectionBase(Task task, PhysicalChannelTypes types) { this.task = task; this.types = types; }

        /// <summary>
        /// Counts every channel of the task, of any type, unlike the library, where each collection
        /// counts only its own channels.
        /// </summary>
        internal int Count { get { return task.Channels.Count; } }

        internal void Add(string physicalChannelName)
        {
            task.CheckDisposed();
            // Each comma-separated name becomes one entry; a colon range such as ao0:1, which the
            // library expands into several channels, is not expanded here.
            foreach (var name in physicalChannelName.Split(','))
            {
                DaqSystem.Local.CheckChannel(name, types);
                task.Channels.Add(name.Trim());
            }
        }
    }

    public class AIChannelCollection : ChannelCollectionBase
    {
        internal AIChannelCollection(Task task) : base(task, PhysicalChannelTypes.AI) { }

        public void CreateVoltageChannel(string physicalChannelName, string nameToAssignChannel, AITerminalConfiguration terminalConfiguration, double minimumValue, double maximumValue, AIVoltageUnits units)
        {
            if (minimumValue >= maximumValue) { throw new DaqException("Minimum must be less than maximum.", -200082); }
            Add(physicalChannelName);
        }
    }

    public class AOChannelCollection : ChannelCollectionBase
    {
        internal AOChannelCollection(Task task) : base(task, PhysicalChannelTypes.AO) { }

        public void CreateVoltageChannel(string physicalChannelName, string nameToAssignChannel, double minimumValue, double maximumValue, AOVoltageUnits units)
        {
            // The allowed output range is fixed at -10 V to 10 V here; in the library it depends
            // on the device.
            if (minimumValue >= maximumValue || minimumValue < -10 || maximumValue > 10) { throw new DaqException("Requested output range is not supported by the device (-10 V to 10 V).", -200077); }
            Add(physicalChannelName);
        }
    }

    public class DIChannelCollection : ChannelCollectionBase
    {
        internal DIChannelCollection(Task task) : base(task, PhysicalChannelTypes.DILine) { }

        public void CreateChannel(string lines, string nameToAssignChannel, ChannelLineGrouping lineGrouping) { Add(lines); }
    }

    public class DOChannelCollection : ChannelCollectionBase
    {
        internal DOChannelCollection(Task task) : base(task, PhysicalChannelTypes.DOLine) { }

        public void CreateChannel(string lines, string nameToAssignChannel, ChannelLineGrouping lineGrouping) { Add(lines); }
    }
}
