using System;
using System.Threading;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Sweep points are wavenumStart plus i times wavenumInterval, for i from 0 to numPoints minus
    /// 1. For example, start 1000, interval 2 and numPoints 4 give 1000, 1002, 1004 and 1006.
    /// Callers should read FixedInterval only after checking IsFixedInterval. Tune reports both
    /// success and failure through one callback, so the wavenumber must be ignored whenever the
    /// exception is non-null.
    /// </summary>
    public interface ILaserSweepable2
    {
        /// <summary>
        /// true if the laser type supports the fixed interval feature. The
        /// fixed interval feature makes it simpler to implement a tunable laser
        /// by requiring much less stage steps to tune/sweep the laser.
        /// </summary>
        bool IsFixedInterval { get; }

        /// <summary>
        /// Only valid if IsFixedInterval is true. Returns the laser fixed interval
        /// in cm-1.
        /// </summary>
        double FixedInterval { get; }

        /// <summary>
        /// The laser is commanded to move the stage by the
        /// minimum stage steps (1), and return the new wavenumber.
        /// </summary>
        /// <param name="cxEvent">Wait handle that Tune can wait on if needed
        /// on the callback thread for synchronization or thread ending purposes.
        /// </param>
        /// <param name="callback">
        /// The callback provides the wavenumber value and an exception.
        /// If no exception, the wavenumber value is valid.
        /// </param>
        void Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback);

        /// <summary>
        /// This method sweeps the laser along the wavenumber array.
        /// </summary>
        /// <param name="wavenumStart">First wavenumber in the sweep array.</param>
        /// <param name="wavenumInterval">The interval between wavenumbers in the sweep array.</param>
        /// <param name="numPoints">Number of wavenumbers in the sweep array.</param>
        /// <param name="sweepRate">Number of micro pulses in the sweep laser pulses.</param>
        /// <param name="repeatCount">The number of times that the sweep will be repeated.</param>
        /// <param name="cxEvent">Only needed in case a thread is used.</param>
        /// <param name="stageReadyCallback">
        /// A reboost callback that's called when The driver needs to notify that the
        /// ILaserStage is ready to be booted. Must be non-null.
        /// The reboost callback provides:
        /// 1) The target wavenumber,
        /// 2) A Stage interface to boostRaw() on.
        /// setArbitraryWavenum() must be called from the registered callback.
        /// The the callback returns false if laser
        /// driver needs to stop the sweep. Can't be null
        /// </param>
        /// <param name="completeCallback">
        /// The callback is called after the sweep is done. If completed
        /// successfully, the Exception parameter will be null. Cannot be null.
        /// </param>
        void Sweep(double wavenumStart, double wavenumInterval, int numPoints, double sweepRate,
           int repeatCount, WaitHandle cxEvent,
           Func<double, ILaserStage, bool> stageReadyCallback, Action<Exception> completeCallback);
    }
}
