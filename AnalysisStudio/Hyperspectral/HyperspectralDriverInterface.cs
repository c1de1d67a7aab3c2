/*
 * Declares the hyperspectral acquisition contracts. A provider scans X and Y ranges across a
 * wavenumber range and feeds consumers float samples for each point and channel. The file also
 * declares enums for copying, cursors and scan outcomes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvovia.Data;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.Hyperspectral
{
    public enum CopyOptions
    {
        OnlyImage = 0,
        OnlyGraph = 1,
        All = 2
    }

    /// <summary>
    ///  Consumer Interface
    /// </summary>
    internal interface IHyperConsumer
    {
        void DataBegin(SampledRange xRange, SampledRange yRange, SampledRange wnRange, double irPower,
        IEnumerable<DataChannel> acqChannels);
        void ReceiveData(int index, double x, double y, DataChannel acqChannel, float[] data);
        void DataComplete();
    }

    /// <summary>
    ///  Provider Interface
    /// </summary>
    internal interface IHyperProvider
    {
        bool Enabled { get; }
        bool IsAcquiring { get; }
        int CurrentScan { get; }
        /// <summary>
        /// Returns a nullable ScanResult and also reports through callback, so callers must handle
        /// a null return as well as the callback.
        /// </summary>
        ScanResult? Acquire(SampledRange xRange, SampledRange yRange, SampledRange wnRange, Pattern pattern, double irPower, int spectraCoAvg, IEnumerable<DataChannel> acqChannels, IEnumerable<IHyperConsumer> targets, IEnumerable<WaitHandle> cxEvents, Action<int, double> progress, Action<ScanResult, Exception> callback);
    }

    public enum CursorMode
    {
        Single = 0,
        Multiple = 1
    }

    public enum ScanResult
    {
        Complete,
        Canceled,
        Error,
        /// <summary>
        /// These aliases share values with the three base members, so Success equals Complete, and
        /// Enum.ToString on such a value may return any of its names.
        /// </summary>
        Success = Complete, Completed = Complete, Stopped = Canceled, Failure = Error, Exception = Error
    };
}
