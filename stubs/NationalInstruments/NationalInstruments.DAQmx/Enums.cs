// Stand-in for the NI-DAQmx .NET enumerations the project names (NationalInstruments.DAQmx).
namespace NationalInstruments.DAQmx
{
    public enum PhysicalChannelTypes { AI = 1, AO = 2, DILine = 4, DOLine = 16 }

    public enum PhysicalChannelAccess { External = 1, Internal = 2, All = 3 }

    public enum AITerminalConfiguration { Default = -1, Rse = 10083, Nrse = 10078, Differential = 10106, Pseudodifferential = 12529 }

    public enum AIVoltageUnits { Volts = 10348 }

    public enum AOVoltageUnits { Volts = 10348 }

    public enum ChannelLineGrouping { OneChannelForEachLine = 0, OneChannelForAllLines = 1 }

    /// <summary>
    /// Unlike the library's TaskAction, this stub lacks Start, Stop, Commit, Reserve and Unreserve.
    /// </summary>
    public enum TaskAction { Verify = 2, Abort = 6 }

    public enum SampleTimingType { SampleClock = 10388, OnDemand = 10390 }

    public enum SampleClockActiveEdge { Rising = 10280, Falling = 10171 }

    public enum SampleQuantityMode { FiniteSamples = 10178, ContinuousSamples = 10123 }

    public enum DigitalEdgeStartTriggerEdge { Rising = 10280, Falling = 10171 }
}
