/*
 * Declares the generic sweep contract: a provider sweeps one channel between a start and an end
 * value over a TimeSpan and is read back by line. A consumer receives each line between DataBegin
 * and DataComplete.
 */
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using System;
using System.Collections.Generic;
using Lorvovia.Config.Legacy;
using Lorvovia.Config;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Has the same names and order as NanoIR AcqState without the IDLE alias, so the values match
    /// from 0 to 6, but the types still need casts.
    /// </summary>
    public enum SweepState
    {
        STARTING,
        SUSPENDED,
        RUNNING,
        STOPPED,
        COMPLETE,
        TRIGGERED,
        ERROR
    }

    public enum WaveformShape
    {
        Line,
        Sinusoid,
        Sigmoid
    }

    public delegate void PreSweepHandler();

    public struct SweepLineInfo
    {
        public uint LineNumber;
        public uint DataStartIndex;
        public uint DataLength;
        public double SweepStart;
        public double SweepEnd;
    }

    public interface ISweepProvider
    {
        void Start(DataChannel sweepChannel, double sweepStart, double sweepEnd, TimeSpan sweepTime, int resolution,
            IEnumerable<DataChannel> acqChannels, bool biDirectional, int numIterations);
        void Stop();
        SweepState State { get; }

        uint CurrentLineNumber { get; }
        SweepLineInfo GetLineInfo(uint lineNumber);
        double[] GetData(DataChannel acqChannel, uint offset, uint count);
    }

    /// <summary>
    /// Passes trace and retrace data as separate sequences.
    /// </summary>
    public delegate void RequestCaptureHandler(SweepParameters sweepParameters, IEnumerable<SweepData> traceData, IEnumerable<SweepData> retraceData);

    public interface ISweepConsumer
    {
        void DataBegin(SweepParameters sweepParameters);
        void ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data);
        void DataComplete();
        
    }
}
