/*
 * Runs a focus scan on a stage axis from a small WPF window. The Optimize button reads the chosen
 * axis on the UI thread and queues PerformOptimize on the thread pool. That method reads the
 * mIRage focus settings and steps the axis across a range centred on its current position,
 * sampling a data channel at each step. It then smooths the samples with a moving average and
 * moves to the highest point. One ManualResetEvent is reset at each start and set by the Cancel
 * button or by closing the window; the scan polls it to abort. The outcome returns through a
 * callback, which the window marshals back to its dispatcher to show in the status text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Stage;
using Microsoft.Win32;

namespace AnalysisStudio.Mirage
{
    /// <summary>
    /// Optimizes the mIRage probe focus: steps an axis across the configured range around its position,
    /// samples the configured signal at each step, smooths the curve and moves to its peak.
    /// </summary>
    /// <summary> An axis the focus optimizer can step (outside the WPF window class: nested in it, its users load PresentationFramework). </summary>
    public class AxisObject
    {
        public StageAxis axis;
        public string name;
    }

    public class UtilityOptimizeMirageFocus : Window
    {

        readonly DirectorOfRealtimeManagement rtDirector;
        readonly List<AxisObject> axes;
        readonly ComboBox cbAxis = new ComboBox();
        readonly TextBlock tbStatus = new TextBlock { Margin = new Thickness(4) };
        /// <summary>
        /// Cancellation signal shared with the worker thread: reset when a scan starts, set by
        /// Cancel or on close; the scan polls it between and during moves rather than being
        /// interrupted.
        /// </summary>
        readonly ManualResetEvent cxEvent = new ManualResetEvent(false);

        public UtilityOptimizeMirageFocus() : this(Program.TheMainForm?.RTDirector, null) { }

        public UtilityOptimizeMirageFocus(DirectorOfRealtimeManagement rtDirector, IEnumerable<AxisObject> axisList)
        {
            this.rtDirector = rtDirector;
            // An explicit axis list takes precedence. Otherwise the AFM's optical focus axis
            // becomes a single "Focus" entry, or the list is empty when there is no director or no
            // such axis, which leaves the combo with no selection.
            axes = (axisList ?? (rtDirector != null && rtDirector.AFM.OpticalFocus != null
                ? new[] { new AxisObject { axis = rtDirector.AFM.OpticalFocus, name = "Focus" } }
                : new AxisObject[0])).ToList();

            Title = "Optimize mIRage Focus";
            SizeToContent = SizeToContent.WidthAndHeight;
            // Combo items are projected from the axes list in order, so a combo index is also an
            // index into axes.
            cbAxis.ItemsSource = axes.Select(a => a.name).ToList();
            cbAxis.SelectedIndex = axes.Count > 0 ? 0 : -1;
            cbAxis.Margin = new Thickness(4);
            var btnOptimize = new Button { Content = "Optimize", Margin = new Thickness(4) };
            var btnCancel = new Button { Content = "Cancel", Margin = new Thickness(4) };
            btnOptimize.Click += (s, e) =>
            {
                btnOptimize.IsEnabled = false;
                cxEvent.Reset();
                // The selection is read here on the UI thread, because the worker cannot touch the
                // combo box; index -1 gives a null axis, which PerformOptimize reports as an
                // error.
                var axis = cbAxis.SelectedIndex >= 0 ? axes[cbAxis.SelectedIndex].axis : null;
                ThreadPool.QueueUserWorkItem(_ => PerformOptimize(axis, cxEvent, ex => Dispatcher.BeginInvoke(new Action(() =>
                    { btnOptimize.IsEnabled = true; tbStatus.Text = ex == null ? "Done" : ex.Message; }))));
            };
            btnCancel.Click += (s, e) => cxEvent.Set();
            var panel = new StackPanel();
            panel.Children.Add(cbAxis);
            panel.Children.Add(btnOptimize);
            panel.Children.Add(btnCancel);
            panel.Children.Add(tbStatus);
            Content = panel;
            Closed += (s, e) => cxEvent.Set();
        }

        public void RegistryRestoreState()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Mirage\\FocusOptimize"))
            {
                // The stored value is read as a double and truncated to an int; an index outside
                // the current axes list is ignored and the selection stays unchanged.
                int index = (int)Program.RegGetDouble(rk, "axis", 0);
                if (index >= 0 && index < axes.Count)
                    cbAxis.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Optimizes the first axis of the window
        /// </summary>
        public void PerformOptimize(WaitHandle cxEvent, Action<Exception> callback)
        {
            // Uses the first axis in list order, regardless of the combo selection; with no axes
            // it passes null and the callback receives the "No focus axis" error.
            PerformOptimize(axes.Select(a => a.axis).FirstOrDefault(), cxEvent, callback);
        }

        void PerformOptimize(StageAxis axis, WaitHandle cxEvent, Action<Exception> callback)
        {
            Exception error = null;
            try
            {
                if (axis == null)
                    throw new InvalidOperationException("No focus axis is available.");
                var settings = ConfigFile<ConfigFileMirage>.Config.Focus ?? new ConfigFileMirage.MirageFocusOptimizeSettings();
                var channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(settings.dataSignal);
                if (channel == null)
                    throw new InvalidOperationException(string.Format("The focus signal '{0}' is not a data channel.", settings.dataSignal));

                double range = settings.Range.ConvertValue(Prefix.Micro);
                int nPoints = Math.Max(2, settings.NumPoints);
                // Each point waits for the settle time plus one time constant, in milliseconds,
                // after its move finishes.
                double settleMs = settings.SettleTIme.ConvertValue(Prefix.Milli) + settings.TimeConstant.ConvertValue(Prefix.Milli);
                // A backlash offset applies only when anti-backlash is configured and enabled;
                // otherwise the pre-move goes straight to the start.
                double backlash = settings.AntiBacklash != null && settings.AntiBacklash.IsEnabled ? settings.AntiBacklash.DataValue.ConvertValue(Prefix.Micro) : 0.0;
                double start = axis.GetPosition() - range / 2;
                // Example: Range 10 µm and NumPoints 11 give a 1 µm step, scanning from position−5
                // to position+5. NumPoints below 2 is raised to 2, so the divisor is never zero.
                double step = range / (nPoints - 1);

                var signal = new double[nPoints];
                // Parks below the first point with no settle delay, so the first step already
                // moves in the scan direction.
                MoveAndSettle(axis, start - backlash, 0, cxEvent);
                for (int i = 0; i < nPoints; ++i)
                {
                    // Cancellation is checked once per point before moving, in addition to the
                    // polling inside MoveAndSettle.
                    if (cxEvent != null && cxEvent.WaitOne(0))
                        throw new OperationCanceledException();
                    MoveAndSettle(axis, start + i * step, settleMs, cxEvent);
                    signal[i] = rtDirector.AFM.SampleChannel(channel);
                }

                var smooth = Smooth(signal, (int)Math.Round(settings.SmoothingWidth.Value));
                // Array.IndexOf returns the first index of the maximum, so equal peaks resolve to
                // the lowest scan position.
                int peak = Array.IndexOf(smooth, smooth.Max());
                double floor = smooth.Min();
                // Rejects a flat curve: with floor 2.0 and Threshold 10, the peak must exceed 2.2,
                // so a peak of 2.1 throws. A floor of 0 makes the bar zero, so any rise passes.
                if (smooth[peak] - floor <= Math.Abs(floor) * settings.Threshold.Value / 100.0)
                    throw new Exception("No focus peak stands out of the signal.");

                // come from the same side as the scan so backlash is taken up
                MoveAndSettle(axis, start - backlash, 0, cxEvent);
                // Lands on the scan grid point of the smoothed maximum, start + peak·step.
                MoveAndSettle(axis, start + peak * step, 0, cxEvent);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // With a callback, every outcome is reported through it, including null for success
            // and the cancellation exception. Without one, cancellation is swallowed and other
            // errors are rethrown on the calling thread.
            if (callback != null) callback(error);
            else if (error != null && !(error is OperationCanceledException)) throw error;
        }

        /// <summary>
        /// Blocks until the axis stops, polling the cancel handle every 10 ms and stopping the axis
        /// before throwing. The settle wait is likewise cut short by the handle, or is a plain
        /// sleep when there is none.
        /// </summary>
        static void MoveAndSettle(StageAxis axis, double position, double settleMs, WaitHandle cxEvent)
        {
            axis.MoveAbsolute(position);
            while (axis.IsMoving())
            {
                if (cxEvent != null && cxEvent.WaitOne(10))
                {
                    axis.Stop();
                    throw new OperationCanceledException();
                }
            }
            if (settleMs > 0 && cxEvent == null)
                Thread.Sleep(TimeSpan.FromMilliseconds(settleMs));
            else if (settleMs > 0 && cxEvent.WaitOne(TimeSpan.FromMilliseconds(settleMs)))
                throw new OperationCanceledException();
        }

        /// <summary>
        /// Centred moving average over width/2 points on each side, shrinking at the ends. Width 5
        /// gives half 2, so result[0] averages data[0..2] and result[5] averages data[3..7]. Width
        /// 0, 1 or negative copies the data unchanged.
        /// </summary>
        static double[] Smooth(double[] data, int width)
        {
            int half = Math.Max(0, width / 2);
            var result = new double[data.Length];
            for (int i = 0; i < data.Length; ++i)
            {
                int lo = Math.Max(0, i - half), hi = Math.Min(data.Length - 1, i + half);
                double sum = 0;
                for (int j = lo; j <= hi; ++j) sum += data[j];
                result[i] = sum / (hi - lo + 1);
            }
            return result;
        }
    }
}
