/*
 * Declares the nuDMA hardware contract. It covers safety limits, triggers, drive setup for contact
 * resonance, force modulation and force curves, and feedback modes. It then covers start and stop
 * and reads per sweep, per trace and per high-speed capture, with one consumer interface for each
 * of those three data streams.
 */
using System;
using System.Collections.Generic;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;

namespace AnalysisStudio.NuDMA
{
    /// <summary>
    /// The first two names differ from AcqState and SweepState, while RUNNING through ERROR keep
    /// the same values 2 to 6; they are still distinct types that need casts.
    /// </summary>
    public enum NuDMAState
    {
        CONTINUOUS,
        PRERAMP,
        RUNNING,
        STOPPED,
        COMPLETE,
        TRIGGERED,
        ERROR
    }

    public enum Mode
    {
        ContactResonance,
        ForceModulation
    }

    public enum ForceFeedbackMode
    {
        OFF,
        ABSOLUTE,
        RELATIVE
    }

    public enum ThermalFeedbackMode
    {
        NONE,
        RESISTANCE,
        POWER,
        DUAL,
        DEFLECTION,
        FBOUT,
        FBOUT2
    }

    /// <summary>
    /// Shares names with the four-member NanoIR HSCaptureChannel, so qualify it where both
    /// namespaces are imported.
    /// </summary>
    public enum HSCaptureChannel
    {
        Deflection,
        DeflectionFFT
    }

    public enum Trigger
    {
        TRIGGER1,
        TRIGGER2
    }

    /// <summary>
    /// Has the same fields as Sweep.SweepLineInfo and is a superset of NanoIR.LineInfo;
    /// GetSweepInfo and GetTraceInfo both return it.
    /// </summary>
    public struct LineInfo
    {
        public uint LineNumber;
        public uint DataStartIndex;
        public uint DataLength;
        public double SweepStart;
        public double SweepEnd;
    }

    public interface INuDMAProvider
    {
        void SetSafetyLimits(double maxDeflection, double maxFreeAirDeflection);
        void ConfigureTrigger(Trigger trig, DataChannel channel, int averages, double minimum, double delta);
        void SetupHSInput(double captureGain, bool capture10xEnable, bool highpassEnable);
        void SetupContactResonance(double centerFrequencyHz, double frequencyWindowHz, double driveStrength, double contactTimeSec, int sampleAvgShift, double captureDelayUs, bool bandpassEnable, double bandpassStrength);
        void SetupForceModulation(double driveFreqHz, double driveStrength, double contactTimeSec);
        void SetupForceCurves(double cycleFreqHz, double hopHeight);
        void SetForceFeedback(ForceFeedbackMode fbMode, double value, double IGain, double PGain);
        void SetThermalFeedback(ThermalFeedbackMode fbMode, double IGain, double PGain);
        void Chirp();

        void StartContinuous();
        /// <summary>
        /// Takes a List of channels rather than an IEnumerable, and TAWaveform as a raw array.
        /// </summary>
        void Start(Int32 numPreramps, double[] TAWaveform, bool highPower4x, int resolution, List<DataChannel> acqChannels);
        void Stop(bool abort);
        NuDMAState State { get;}

        uint CurrentSweepNumber { get; }
        LineInfo GetSweepInfo(uint lineNumber);
        double[] GetSweepData(DataChannel acqChannel, uint offset, uint count);

        uint CurrentTraceNumber { get; }
        LineInfo GetTraceInfo(uint lineNumber);
        double[] GetTraceData(DataChannel acqChannel, uint offset, uint count); 

        /// <summary>
        /// A bool ready flag, unlike IBoxcar.DataReady, which returns an int for each channel.
        /// </summary>
        bool HSCaptureDataReady { get; }
        double[] GetHSCaptureData(HSCaptureChannel channel);
    }

    public interface INuDMASweepConsumer
    {
        void DataBegin(NuDMAParameters nuDMAParameters);
        void ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data);
        void DataComplete();

    }

    public interface INuDMATraceConsumer
    {
        void DataBegin();
        void ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data, double lineStart, double lineEnd);
        void DataComplete();
    }

    public interface INuDMAHSCaptureConsumer
    {
        void DataBegin();
        /// <summary>
        /// The channel arrives here as an Int32, not as a DataChannel or HSCaptureChannel.
        /// </summary>
        void ReceiveData(uint lineNumber, Int32 acqChannel, double[] data);
        void DataComplete();
    }
}
