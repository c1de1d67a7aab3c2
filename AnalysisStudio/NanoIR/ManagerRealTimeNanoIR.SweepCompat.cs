using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The beam-path, laser-power and sweep members in the form the sweeps (SweepIR, SweepIR_A) call them.
    /// </summary>
    public partial class ManagerRealTimeNanoIR
    {
        /// <summary>
        /// Moves the beam path for a sweep wavenumber (the mirror tables are per wavenumber, hence per laser stage);
        /// the actuators being optimized stay where they are. Returns false when the sweep was canceled.
        /// </summary>
        public bool IRMoveBeamPath2(double wn, double pwr, double rotary, bool useFocusOffsets, bool useStageBeamAdj,
            IEnumerable<IActuator> optimizeWithAmp, WaitAnyAggregate xw, Action<Exception> sg = null)
        {
            // The WaitHandle cast selects the other overload, so this call does not recurse into
            // itself.
            IRMoveBeamPath2(wn, pwr, rotary, useFocusOffsets, false, optimizeWithAmp, (WaitHandle)xw, sg);
            // WaitOne(0) polls without blocking. A null handle means the sweep can never be
            // canceled, so the result is true.
            return (xw == null) || !xw.WaitOne(0);
        }

        /// <summary>
        /// Moves the beam path for a sweep wavenumber of the given laser stage.
        /// </summary>
        public bool IRMoveBeamPath2(double wn, double pwr, double rotary, bool useFocusOffsets, bool useStageBeamAdj,
            ILaserStage stage, WaitAnyAggregate xw)
        {
            // The typed null selects the actuator-list overload instead of this stage overload,
            // which keeps the call from being ambiguous or recursive.
            return IRMoveBeamPath2(wn, pwr, rotary, useFocusOffsets, useStageBeamAdj, (IEnumerable<IActuator>)null, xw);
        }

        /// <summary>
        /// Steers the beam for a laser stage at a wavenumber, at the power and polarization set now.
        /// </summary>
        private bool ApplyStageBeamSteer(double wn, ILaserStage stage, bool useFocusOffsets)
        {
            // A null handle means this move cannot be canceled.
            IRMoveBeamPath2(wn, Power, RotaryPolarization, useFocusOffsets, false, null, (WaitHandle)null);
            return true;
        }

        /// <summary>
        /// Waits for the beam-path motors to finish their moves, or for any of the handles to be signalled.
        /// </summary>
        private void WaitForAll(WaitHandle[] handles)
        {
            bool ignoreHardware = ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware;
            // With IgnoreHardware set, the timeout is zero, so nothing waits on motors. Otherwise
            // each wait is capped at 5 s.
            rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(ignoreHardware ? 0 : 5), new WaitAnyAggregate(handles));
        }

        /// <summary>
        /// The laser power the beam path is set to at a wavenumber.
        /// </summary>
        public double IRLaserPower(double wavenumber)
        {
            return GetLaserPower();
        }

        /// <summary>
        /// Waits (up to 10 s) for the laser power at a wavenumber to reach minPower; false when canceled (also by a
        /// laser stop when forceCancelInterlock is set) or timed out.
        /// </summary>
        public bool IRLaserPowerWait(double wavenumber, double minPower, bool forceCancelInterlock, IEnumerable<WaitHandle> cxEvents)
        {
            // LaserStopRequested cancels the wait only when forceCancelInterlock is set. cxEvents
            // is enumerated either way, so it must not be null.
            WaitAnyAggregate xw = new WaitAnyAggregate(forceCancelInterlock ? cxEvents.Concat(new WaitHandle[] { LaserStopRequested }) : cxEvents);
            DateTime timeout = DateTime.Now.AddSeconds(10);
            // If the power already meets minPower, this returns true without checking
            // cancellation.
            while (IRLaserPower(wavenumber) < minPower)
            {
                // Power is re-read at most every 50 ms, so a timeout is noticed up to about 50 ms
                // past the deadline.
                if (xw.WaitOne(50) || DateTime.Now > timeout)
                    return false;
            }
            return true;
        }

        partial class SweepSpecifier
        {
            /// <summary>
            /// When the sweep starts within the acquisition, in trigger points.
            /// </summary>
            public uint ExpectedStartTime { get { return firstPointIndex; } }
        }

        partial class SpectraDataDispatcher
        {
            /// <summary>Where DispatchData reads the acquired points, and of which channels.</summary>
            public INanoIRProviderLS Provider;
            public IEnumerable<DataChannel> Channels;
            public double CAFMScalar = 1.0;

            /// <summary>
            /// Reads count acquired points from firstPoint on, of every channel, and dispatches them.
            /// </summary>
            public void DispatchData(uint firstPoint, SweepSpecifier spec, uint count)
            {
                foreach (DataChannel channel in Channels)
                {
                    double[] data = Provider.GetData(channel, firstPoint, count);
                    // The match is case-insensitive. Scaling happens in place before dispatch, so
                    // a CAFMScalar of 2.0 turns a 0.5 reading into 1.0.
                    if (string.Equals("cafm", channel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                    {
                        for (int i = 0; i < data.Length; i++)
                            data[i] *= CAFMScalar;
                    }
                    Dispatch(channel, data);
                }
            }
        }
    }

    /// <summary>
    /// The laser sweep called with the sweep's own argument names.
    /// </summary>
    public static class LaserSweepableExtensions
    {
        public static void Sweep(this ILaserSweepable2 laser, double startWn, double increment, int numberOfPoints, double sweepRate,
            int iterations, WaitHandle xw, Func<double, ILaserStage, bool> midCxSweep, Action<Exception> sweepComplete)
        {
            laser.Sweep(startWn, increment, numberOfPoints, sweepRate, iterations, xw, midCxSweep, sweepComplete);
        }
    }
}
