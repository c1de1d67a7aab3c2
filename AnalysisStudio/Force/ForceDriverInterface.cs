/*
 * Declares the contracts for force-distance curves: a settings surface for fast force curves, a
 * provider that is configured, started, stopped and then read line by line, and a consumer that
 * receives each line between DataBegin and DataComplete. Start takes a Z start plus a range, while
 * each line handed to a consumer carries its own Z start and end.
 */
using System.Collections.Generic;
using Lorvovia.Data;

namespace AnalysisStudio.Force
{
    public interface IFastForceCurveProvider
    {
        double MaxDeflection { get; set; }
        double MaxFreeAirDeflection { get; set; }
        double IGain { get; set; }
        double PGain { get; set; }
        double Setpoint { get; set; }
        bool FeedbackEnabled { get; set; }
        bool FeedbackRelative { get; set; }
        double HopHeight { get; set; }
        double Frequency { get; set; }
        AnalysisStudio.Sweep.WaveformShape Waveform { get; set; }
        double Delay { get; set; }
        double IntegrationTime { get; set; }
        bool Enabled { get; set; }
    }

    public interface IForceDistanceConsumer
    {
        void DataBegin(ForceCurveParameters sweepParameters);
        void ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data, double lineZStart, double lineZEnd);
        void DataComplete();
    }

    public interface IForceDistanceProvider
    {
        /// <summary>
        /// Takes the same pair of values as MaxDeflection and MaxFreeAirDeflection above and as
        /// INuDMAProvider.SetSafetyLimits.
        /// </summary>
        void SetSafetyLimits(double maxDeflection, double maxFreeAirDeflection);
        void ConfigureTrigger(DataChannel triggerChannel, ForceLimitMode triggerMode, ForceLimitPolarity triggerPolarity, double triggerValue);
        void Start(double freqHz, int resolution, double zStart, double zRange, IEnumerable<DataChannel> acqChannels, int numIterations);
        void Stop(bool abort);
        ForceState State { get; }

        uint CurrentLineNumber { get; }
        ForceLineInfo GetLineInfo(uint lineNumber);
        double[] GetData(DataChannel acqChannel, uint offset, uint count);
    }

    public delegate void UpdateValueHandler(double value);
}
