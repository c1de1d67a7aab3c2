using Lorvovia.Config.Legacy;
using Lorvovia.Data;
using AnalysisStudio.AFM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lorvovia.Config;

namespace AnalysisStudio.SNOM
{
    /// <summary>
    /// This is the "Hardware Interface" required by the SNOM code.
    /// </summary>
    public interface IHardwareInterfaceSNOM
    {
        /// <summary>
        /// Connect to TA-6711 Controller
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnect from TA-6711 Controller
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Tell if we have an active connection to the TA-6711 controller
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Attenuator settings are untyped objects. RefArmAtten has no setter here, so changes must
        /// go through SetRefArmAtten.
        /// </summary>
        bool HasRefArmAttenuator { get; }
        IEnumerable<object> RefArmAttens
        {
            get;
        }
        object RefArmBlockedAtten
        {
            get;
        }
        /// <summary>
        /// Takes a timeout, and callback is optional with an Exception parameter.
        /// </summary>
        void SetRefArmAtten(object value, TimeSpan timeout, Action<Exception> callback = null);
        object RefArmAtten
        {
            get;
        }
        
        /// <summary>
        /// Nullable, so callers must check HasValue. Reading Value when empty throws
        /// InvalidOperationException.
        /// </summary>
        Nullable<double> RefArmAttenValue { 
            get; 
        }

        /// <summary>
        /// Stage for triggered data acquisition.
        /// </summary>
        void SetupTriggeredAcq(double dataRate, int acqPoints, IEnumerable<DataChannel> acqChannels, AcqTrigger triggerOpt);
        /// <summary>
        /// Clear a triggered acquisition.
        /// </summary>
        void ClearTriggeredAcq();
        /// <summary>
        /// Tell if the acquisition is complete.
        /// </summary>
        bool IsAcqComplete { get; }
        /// <summary>
        /// Get the acquired data.
        /// </summary>
        double[] PullData(DataChannel acqChannel);
    }

    public interface ILockinInterface
    {
        /// <summary>
        /// Load configuration information from a file.
        /// </summary>
        void LoadConfiguration(Lorvovia.Config.ConfigFileSNOM.Configuration config);
        /// <summary>
        /// Takes a file path, while LoadConfiguration takes an already built Configuration object.
        /// </summary>
        void LoadConfigurationFile(string path);

        /// <summary>
        /// Get the harmonic order of the demodulation signal used to sample an acquisition channel.
        /// </summary>
        /// <param name="demod">Lock-in signal index.</param>
        /// <param name="acqChannel">Data Acquisition channel.</param>
        int GetHarmonic(DataChannel acqChannel);
        /// <summary>
        /// Each lock-in setting can be reached by acquisition channel, by demod index, or through
        /// the unindexed property.
        /// </summary>
        int GetHarmonic(int demod);
        void SetHarmonic(DataChannel acqChannel, int value);
        void SetHarmonic(int demod, int value);
        int Harmonic { get; set; }

        /// <summary>
        /// Get the time constant used to low-pass filter an acquisition channel lock-in signal.
        /// </summary>
        /// <param name="demod">Lock-in signal index.</param>
        /// <param name="acqChannel">Data Acquisition channel.</param>
        double GetTimeConstant(DataChannel acqChannel);
        double GetTimeConstant(int demod);
        void SetTimeConstant(DataChannel acqChannel, double value);
        void SetTimeConstant(int demod, double value);
        double TimeConstant { get; set; }

        /// <summary>
        /// Get the phase offset used to align to the reference signal for a demodulation index.
        /// </summary>
        /// <param name="demod">Lock-in signal index.</param>
        /// <param name="acqChannel">Data Acquisition channel.</param>
        double GetPhaseOffset(DataChannel acqChannel);
        double GetPhaseOffset(int demod);
        void SetPhaseOffset(DataChannel acqChannel, double value);
        void SetPhaseOffset(int demod, double value);
        double PhaseOffset { get; set; }

        /// <summary>
        /// Zero the phase aloning to the reference signal for the demodulation index.
        /// </summary>
        /// <param name="demod">Lock-in signal index.</param>
        void ZeroPhase(int demod);
        /// <summary>
        /// Overload with no demod index.
        /// </summary>
        void ZeroPhase();

        /// <summary>
        /// Tell if the reference signal is locked for demodulation.
        /// </summary>
        /// <param name="demod">Lock-in signal index.</param>
        /// <param name="acqChannel">Data Acquisition channel.</param>
        /// <returns>True if the reference signal is locked.</returns>
        bool IsRefLocked(DataChannel acqChannel);
        bool IsRefLocked(int demod);

        /// <summary>
        /// Provide a list of lock-in signal indexes that are used for data acquisition.
        /// </summary>
        int[] GetActiveDemods();

        /// <summary>
        /// Returns the X and Y components through out parameters. The argument is named index here,
        /// not demod.
        /// </summary>
        void Sample(int index, out double X, out double Y);
        double SampleAmplitude(int demod);
        double SamplePhase(int demod);

        /// <summary>
        /// Stage the lock-in interface for sampled acquisition.
        /// </summary>
        void SetupTriggeredAcq(double dataRate, int acqPoints, IEnumerable<DataChannel> acqChannels);
        /// <summary>
        /// One overload paces acquisition by dataRate. This one takes a trigger line and edge
        /// instead and has no rate.
        /// </summary>
        void SetupTriggeredAcq(int acqPoints, IEnumerable<DataChannel> acqChannels, TriggerIn trigLine, TTLEdge trigEdge);
        /// <summary>
        /// Clear a slow-scan sampled acquisition.
        /// </summary>
        void ClearTriggeredAcq();
        /// <summary>
        /// Tell if the acqusition is complete.
        /// </summary>
        bool IsAcqComplete { get; }
        /// <summary>
        /// Get the acquired data.
        /// </summary>
        double[] PullData(DataChannel acqChannel);
    }

    /// <summary>
    /// None is -1, so default(AcqTrigger) is AcqStart (0), not None. None also has no Description.
    /// </summary>
    public enum AcqTrigger
    {
        None = -1,

        [Description("At Start")]
        AcqStart = 0,

        [Description("At Point Start")]
        DataPoint = 1
    }

    /// <summary>
    /// The three consumer interfaces all derive from ISNOMConsumer. Each has its own DataBegin and
    /// ReceiveData parameters but the same parameterless DataComplete.
    /// </summary>
    public interface IPointSpectraConsumer : ISNOMConsumer
    {
        void DataBegin(double wavenumberStart, double wavenumberIncr, int nPoints, InterferogramParameters interferogramParms, bool biDirectional, TipLocation queryPoint, TipLocation referencePoint, SpectrumRepresentation spectrumStyle);
        /// <summary>
        /// Numbered by sweepNumber and also gets the wavenumber, where the interferogram and
        /// broadband consumers use lineNumber.
        /// </summary>
        void ReceiveData(uint sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data, double wavenumber);
        void DataComplete();
    }

    public interface ISNOMInterferogramConsumer : ISNOMConsumer
    {
        void DataBegin(InterferogramParameters interfParms, bool biDirectional, int iterations);
        void ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data);
        void DataComplete();
    }

    public interface ISNOMBroadbandConsumer : ISNOMConsumer
    {
        /// <summary>
        /// Receives a wavenumber range as min and max, where point spectra receive a start and an
        /// increment.
        /// </summary>
        void DataBegin(InterferogramParameters interfParms, double minWavenumber, double maxWavenumber, TipLocation queryPoint, TipLocation referencePoint, bool showRawSpectra, SpectrumRepresentation spectrumStyle);
        void ReceiveData(uint lineNumber, TipLocation loc, DataChannel acqChannel, double[] data);
        void DataComplete();
    }

    /// <summary>
    /// MagnitudePhase is 0, so it is the default value.
    /// </summary>
    public enum SpectrumRepresentation
    {
        MagnitudePhase,
        RealImaginary
    }
}
