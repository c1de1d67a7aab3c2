/*
 * Splits streamed spectral samples into per-pass batches keyed by wavenumber, for a sweep made of
 * one or more laser stage ranges. SweepSpecifier describes one range and tests whether a
 * wavenumber falls inside it. SpectraDataDispatcher moves a running wavenumber from a start value
 * by a fixed step, fills wavenumbers outside every range with NaN or null, and hands each batch to
 * a callback. It keeps its position for each channel between calls, so repeated Dispatch or
 * DispatchHS calls for one channel pick up where the previous call stopped. PulseParams gains a
 * pulse-width formula and a JSON dump, and ManagerRealTimeMirage forwards the hyperspectral
 * provider interface to the owning manager's Mirage members.
 */
namespace AnalysisStudio.NanoIR {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Threading;
    using Lorvovia.Plot;
    using Lorvovia.Config;
    using Lorvovia.Data;
    using Lorvovia.Metric;
    using Lorvovia.Controls;
    using Lorvovia.Ir6455Usb;
    using Lorvovia.IRLaserCtrl;
    using Lorvovia.IIC;
    using Lorvovia.Stage;
    using Lorvovia.PlugIns;
    using Lorvovia.Utilities;
    using Aerotech.Ensemble;
    using System.Windows.Media;

    using Lorvovia.PlugIns.Analysis;

    using NationalInstruments.Analysis.Dsp;
    using NationalInstruments.Analysis.Math;
    using Aerotech.Common;

    using DialogResult = System.Windows.Forms.DialogResult;
    using Point = System.Windows.Point;
    using Color = System.Windows.Media.Color;
    using Excpt = Lorvovia.Exceptions;
    using System.Windows;


    using AnalysisStudio.AFM;

    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, AnalysisStudio.Hyperspectral.IHyperProvider {

        public partial class PulseParams : IEquatable<PulseParams>, ICloneable {
            /// <summary>
            /// The period in ns is 1e6 / kHz, and duty% / 100 of that simplifies to duty% * 1e4 /
            /// kHz. For example, 10% at 100 kHz gives 10 * 1e4 / 100 = 1000 ns. A zero rate is a
            /// double division by zero, so it yields infinity or NaN rather than an exception.
            /// </summary>
            public static double CalcPulseWidthNsec(double pulseRate_kHz, double dutyCycle_Percent) {
                return (dutyCycle_Percent * 1e4 / pulseRate_kHz);
            }

            /// <summary>
            /// The pulse parameters as a JSON object, for the debug log.
            /// </summary>
            public string ToJSON() {
                // The invariant culture keeps the decimal separator a dot whatever the machine
                // locale. The doubled braces in the format string produce the literal JSON braces.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{{\"PulseRate_kHz\":{0},\"PulseWidth_ns\":{1},\"DutyCycle_Percent\":{2},\"DutyCyclePrimacy\":{3}}}",
                    PulseRate_kHz, PulseWidth_ns, DutyCycle_Percent, DutyCyclePrimacy ? "true" : "false");
            }
        }

        partial class SweepSpecifier {
            public ILaserStage stage;
            public float wnStart;
            public float wnInterval;
            public int numPoints;
            public uint firstPointIndex; // index of the sweep's first point within the whole acquisition

            /// <summary>
            /// Returns wnInterval under another name.
            /// </summary>
            public float wnIncrement { get { return wnInterval; } }

            public SweepSpecifier(ILaserStage stage, float wnStart, float wnInterval, int numPoints) {
                this.stage = stage;
                this.wnStart = wnStart;
                this.wnInterval = wnInterval;
                this.numPoints = numPoints;
            }

            /// <summary>
            /// Wavenumber of the last point. Start 1000, interval 2 and 5 points give 1000 + 4 * 2
            /// = 1008; a negative interval puts the end below the start.
            /// </summary>
            public float wnEnd {
                get { return wnStart + ((numPoints - 1) * wnInterval); }
            }

            /// <summary>
            /// The query and both bounds are rounded to the given number of decimals before
            /// comparing, so values that differ only below that precision compare equal. The bounds
            /// swap places when the interval is not positive, which lets descending ranges match
            /// too.
            /// </summary>
            public bool Contains(float wn, int digits) {
                double delta = Math.Round(wn, digits);
                if (wnInterval > 0) return (Math.Round(wnStart, digits) <= delta && delta <= Math.Round(wnEnd, digits));
                else return (Math.Round(wnEnd, digits) <= delta && delta <= Math.Round(wnStart, digits));
            }
        }

        partial class SpectraDataDispatcher {
            /// <summary>
            /// Wavenumber and pass index at which the previous call stopped, per channel. Dispatch
            /// and DispatchHS read these on entry and write them back on exit.
            /// </summary>
            private Dictionary<DataChannel, float> lastWn;
            private Dictionary<DataChannel, int> lastIteration;
            private float startWn;
            private float incrWn;
            /// <summary>
            /// Furthest wavenumber of all sweeps in the step direction; stepping past it starts a
            /// new pass.
            /// </summary>
            private float endWn;
            private int maxIterations;
            private SweepSpecifier[] sweepSpecs;
            private Func<double, double> irPower;
            private Action<int, DataChannel, double[], double[], double[]> dispatchCallback;
            private Action<int, double, HSDataChannel, double[]> dispatchCallbackHS;

            /// <summary>
            /// Only this constructor sets dispatchCallback and leaves dispatchCallbackHS null, so
            /// instances built here are for Dispatch.
            /// </summary>
            public SpectraDataDispatcher(double startWn,
                                         double incrWn,
                                         int iterations,
                                         IEnumerable<SweepSpecifier> sweepSpec,
                                         Func<double, double> irPower,
                                         Action<int, DataChannel, double[], double[], double[]> dispatchCallback) {
                lastWn = new Dictionary<DataChannel, float>();
                lastIteration = new Dictionary<DataChannel, int>();
                this.startWn = Convert.ToSingle(startWn);
                this.incrWn = Convert.ToSingle(incrWn);
                this.maxIterations = iterations;
                // The sweep list is turned into an array here. It must not be empty, because Max
                // or Min on an empty sequence throws InvalidOperationException.
                this.sweepSpecs = sweepSpec.ToArray();
                this.irPower = irPower;
                this.dispatchCallback = dispatchCallback;

                // Set end wn
                if (incrWn > 0) endWn = sweepSpecs.Select(item => item.wnEnd).Max();
                else endWn = sweepSpecs.Select(item => item.wnEnd).Min();

            }

            /// <summary>
            /// Only this constructor sets dispatchCallbackHS and leaves dispatchCallback null, so
            /// instances built here are for DispatchHS.
            /// </summary>
            public SpectraDataDispatcher(double startWn,
                                         double incrWn,
                                         int iterations,
                                         IEnumerable<SweepSpecifier> sweepSpec,
                                         Func<double, double> irPower,
                                         Action<int, double, HSDataChannel, double[]> dispatchCallbackHS) {
                this.lastWn = new Dictionary<DataChannel, float>();
                this.lastIteration = new Dictionary<DataChannel, int>();
                this.startWn = Convert.ToSingle(startWn);
                this.incrWn = Convert.ToSingle(incrWn);
                this.maxIterations = iterations;
                this.sweepSpecs = sweepSpec.ToArray();
                this.irPower = irPower;
                this.dispatchCallbackHS = dispatchCallbackHS;

                // Set end wn
                if (incrWn > 0) endWn = sweepSpecs.Select(item => item.wnEnd).Max();
                else endWn = sweepSpecs.Select(item => item.wnEnd).Min();
            }

            /// <summary>
            /// A wavenumber is valid if any sweep contains it at two decimal places. Wavenumbers
            /// between sweeps count as gaps.
            /// </summary>
            private bool IsWnValid(float wn) {
                return sweepSpecs.FirstOrDefault(item => item.Contains(wn, 2)) != null;
            }

            /// <summary>
            /// Steps wn by incrWn and, once it passes endWn in the step direction, wraps it to
            /// startWn and returns iteration + 1. With start 1000, step 2 and end 1008, a wn of
            /// 1008 becomes 1010, which is past the end, so wn resets to 1000 and the pass count
            /// rises by one. Callers detect a pass boundary by comparing the returned value with
            /// the iteration they passed in.
            /// </summary>
            private int IncrementWn(int iteration, ref float wn) {
                wn += incrWn;
                if (incrWn > 0) {
                    if (wn > endWn) {
                        iteration++;
                        wn = startWn;
                    }
                }
                else {
                    if (wn < endWn) {
                        iteration++;
                        wn = startWn;
                    }
                }
                return iteration;
            }

            /// <summary>
            /// Turns the batches into arrays and maps each wavenumber through irPower, so the
            /// callback receives three arrays of equal length.
            /// </summary>
            private void PushData(int iteration, DataChannel channel, IEnumerable<double> data, IEnumerable<double> wn) {
                dispatchCallback(iteration, channel, data.ToArray(), wn.ToArray(), wn.Select(irPower).ToArray());
            }

            private void PushHSData(int iteration, double wn, HSDataChannel hsChannel, double[] hsData) {
                dispatchCallbackHS(iteration, wn, hsChannel, hsData);
            }

            /// <summary>
            /// Each datum goes to the next valid wavenumber. For sweeps 1000–1008 and 1020–1028
            /// with step 2 and start 1000, after 1008 the values 1010 to 1018 are invalid and get
            /// NaN, then the next datum lands at 1020. A batch is pushed whenever the pass changes,
            /// so each callback carries at most one pass. The last batch, which may be partial or
            /// empty, is always pushed at the end.
            /// </summary>
            public void Dispatch(DataChannel channel, double[] data) {
                int iteration = lastIteration.ContainsKey(channel) ? lastIteration[channel] : 0;
                float wn = lastWn.ContainsKey(channel) ? lastWn[channel] : startWn;
                List<double> batchData = new List<double>();
                List<double> batchWn = new List<double>();

                foreach (var datum in data) {

                    // Fill invalid sweep ranges with missing data
                    while ((iteration < maxIterations) && (!IsWnValid(wn))) {
                        batchData.Add(double.NaN);
                        batchWn.Add(wn);

                        // increment wavenumber and iteration
                        int newIteration = IncrementWn(iteration, ref wn);
                        if (!Equals(newIteration, iteration)) {
                            PushData(iteration, channel, batchData, batchWn);

                            iteration = newIteration;
                            batchData.Clear();
                            batchWn.Clear();
                        }
                    }

                    // The validity check is repeated because the loop above can exit on the pass
                    // limit while wn is still invalid.
                    if (IsWnValid(wn)) {
                        batchData.Add(datum);
                        batchWn.Add(wn);

                        // increment wavenumber and iteration
                        int newIteration = IncrementWn(iteration, ref wn);
                        if (!Equals(newIteration, iteration)) {
                            PushData(iteration, channel, batchData, batchWn);

                            iteration = newIteration;
                            batchData.Clear();
                            batchWn.Clear();
                        }
                    }
                }

                // push the last batch
                PushData(iteration, channel, batchData, batchWn);

                // maintaining properties from the last data channel iteration/wavenumber
                lastIteration[channel] = iteration;
                lastWn[channel] = wn;
            }


            /// <summary>
            /// Handles one hsdata array per call. Invalid wavenumbers met on the way are reported
            /// with null data, the first valid one receives hsdata, and the loop then stops with wn
            /// stepped past that point. If iteration has already reached maxIterations, nothing is
            /// pushed and the stored position stays the same.
            /// </summary>
            public void DispatchHS(HSDataChannel channel, double[] hsdata) {
                // The HS channel is cast to DataChannel to key the same dictionaries that Dispatch
                // uses, so its position is shared with any data channel that has the same key.
                int iteration = lastIteration.ContainsKey((DataChannel)channel) ? lastIteration[(DataChannel)channel] : 0;
                float wn = lastWn.ContainsKey((DataChannel)channel) ? lastWn[(DataChannel)channel] : startWn;

                while (iteration < maxIterations) {
                    if (!IsWnValid(wn)) {
                        // Fill invalid sweep ranges with missing data
                        PushHSData(iteration, wn, channel, null);
                    } else {
                        PushHSData(iteration, wn, channel, hsdata);

                        // increment wavenumber and iteration
                        iteration = IncrementWn(iteration, ref wn);
                        break; // breaking the loop because we only have one datapoint for HS data
                    }

                    // increment wavenumber and iteration
                    iteration = IncrementWn(iteration, ref wn);
                }

                lastIteration[(DataChannel)channel] = iteration;
                lastWn[(DataChannel)channel] = wn;
            }
        }

        /// <summary>
        /// Adapter that exposes a manager's Mirage hyperspectral members through IHyperProvider;
        /// each explicit member reads or calls the stored manager.
        /// </summary>
        public class ManagerRealTimeMirage : AnalysisStudio.Hyperspectral.IHyperProvider {
            private ManagerRealTimeNanoIR rtmir;

            public ManagerRealTimeMirage(ManagerRealTimeNanoIR rtmir) {
                this.rtmir = rtmir;
            }

            bool AnalysisStudio.Hyperspectral.IHyperProvider.Enabled {
                get { return this.rtmir.MirageHyperspectral_Enabled; }
            }

            bool AnalysisStudio.Hyperspectral.IHyperProvider.IsAcquiring {
                get { return this.rtmir.MirageHyperspectral_IsAcquiring; }
            }

            int AnalysisStudio.Hyperspectral.IHyperProvider.CurrentScan {
                get { return this.rtmir.MirageHyperspectral_CurrentScan; }
            }

            AnalysisStudio.Hyperspectral.ScanResult? AnalysisStudio.Hyperspectral.IHyperProvider.Acquire(Hyperspectral.SampledRange xRange,
                                                        Hyperspectral.SampledRange yRange,
                                                        Hyperspectral.SampledRange wnRange,
                                                        Pattern pattern, double irPower, int spectraCoAvg,
                                                        IEnumerable<DataChannel> acqChannels,
                                                        IEnumerable<Hyperspectral.IHyperConsumer> targets,
                                                        IEnumerable<WaitHandle> cxEvents,
                                                        Action<int, double> progress,
                                                        Action<Hyperspectral.ScanResult, Exception> callback) {
                // All arguments pass through unchanged; the result, progress reports and
                // completion callback come from the manager's MirageHyperspectral_Acquire.
                return this.rtmir.MirageHyperspectral_Acquire(xRange, yRange, wnRange, pattern, irPower, spectraCoAvg,
                                                     acqChannels, targets, cxEvents,
                                                     progress, callback);
            }
        }
    }
}
