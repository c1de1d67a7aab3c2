/*
 * Drives the Mirage IR laser and live signal meters for this control panel and checks settings
 * before acquisition. Laser start and stop run on the calling thread when no callback is given;
 * otherwise they run on the thread pool and report the caught exception or null to the callback. A
 * background meter thread samples two AFM channels about every 50 ms and passes the values to the
 * UI thread with BeginInvoke. killthreads and cxEvent are shared signals: InitializeMeterThread
 * resets killthreads, KillThreads sets it, and CancelACQ sets cxEvent. The channel references are
 * swapped under channelSyncObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NationalInstruments.UI;

using Lorvovia.Config;
using Lorvovia.Controls;
using AnalysisStudio.Document.Calibration;
using Lorvovia.Data;
using Lorvovia.Metric;
using static Lorvovia.Utilities.MessageBox;

using AnalysisStudioMirageRT = AnalysisStudio.NanoIR.ManagerRealTimeNanoIR;

namespace AnalysisStudio.Mirage
{
    public partial class ControlPanelMirage
        : ControlPanel, NanoIR.INanoIRConsumer
    {
        #region Local Methods (General)

        /// <summary>
        /// With a null callback this starts the laser on the calling thread and throws on failure.
        /// With a callback it queues a call to itself with a null callback on the thread pool, and
        /// then it throws only if the work item cannot be queued.
        /// </summary>
        void StartIR(double wn, WaitHandle cxEvent, System.Action<Exception> callback)
        {
            if (null == callback)
            {
                try
                {
                    // WaitOne(0) polls without blocking, so an already cancelled request returns
                    // without starting the laser and without an error; a null cxEvent means no
                    // cancellation check.
                    if (null != cxEvent && cxEvent.WaitOne(0)) return;

                    NanoIR.ILaserControl hw = rtDirector.NanoIR;
                    if (null == hw) throw new Exception("Unable to get laser control interface.");

                    rtDirector.NanoIR.TurnOffAlignmentLaser();

                    // The beam is aimed at the tip using the requested wavenumber, the panel's
                    // current IRPower and the live rotary polarization, with soft offsets applied
                    // and the beam unblocked.
                    var bss = new NanoIR.BeamSteeringControl()
                    {
                        Target = NanoIR.BeamTarget.Tip,
                        Wavenumber = wn,
                        Power = IRPower,
                        Polarization = rtDirector.NanoIR.RotaryPolarization,
                        UseSoftOffsets = true,
                        BlockBeam = false,
                        Exclude = null
                    };
                    hw.Start(bss, null, cxEvent);
                }
                catch (Exception ex)
                {
                    // Every failure in this branch, including the missing-interface case, reaches
                    // the caller under this one message, with the real cause kept as the
                    // InnerException.
                    throw new Exception("Error starting IR laser.", ex);
                }
            } else
            {
                // The callback runs on a thread-pool thread and receives null on success, so any
                // WinForms work inside it must be marshalled to the UI thread.
                if (!ThreadPool.QueueUserWorkItem(delegate (object _)
                {
                    Exception ex = null;
                    try { StartIR(wn, cxEvent, null); }
                    catch (Exception x) { ex = x; }
                    finally { callback.Invoke(ex); }
                })) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Unlike StartIR, this always calls TuneTo on the calling thread and hands the callback
        /// and cxEvent straight to it. The wavenumber comes from the panel's Wavenumber property,
        /// not from a parameter.
        /// </summary>
        void TuneIR(WaitHandle cxEvent, System.Action<double, Exception> callback)
        {
            try
            {
                NanoIR.ILaserControl hw = rtDirector.NanoIR;
                if (null == hw) throw new Exception("Unable to obtain laser control interface.");

                // The wavenumber is rounded to 6 decimals; the other beam settings match the ones
                // StartIR uses.
                var bss = new NanoIR.BeamSteeringControl()
                {
                    Target = NanoIR.BeamTarget.Tip,
                    Wavenumber = Math.Round(Wavenumber, 6),
                    Power = IRPower,
                    Polarization = rtDirector.NanoIR.RotaryPolarization,
                    UseSoftOffsets = true,
                    BlockBeam = false,
                    Exclude = null
                };

                hw.TuneTo(bss, cxEvent, callback);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously while building the request or calling
                // TuneTo are wrapped here.
                throw new Exception("Error starting IR laser.", ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as StartIR: it stops synchronously when callback is null, or
        /// runs StopIR(null) on the thread pool and passes the outcome to the callback.
        /// </summary>
        void StopIR(System.Action<Exception> callback)
        {
            if (null == callback)
            {
                try
                {
                    NanoIR.ILaserControl hw = rtDirector.NanoIR;
                    if (null == hw) throw new Exception("Unable to get laser control interface.");

                    hw.Stop();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error stopping IR laser.", ex);
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(delegate (object _)
                {
                    Exception ex = null;
                    try { StopIR(null); }
                    catch (Exception x) { ex = x; }
                    finally { callback.Invoke(ex); }
                })) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Checks laser output at each configured test wavenumber that the reference background
        /// also covers. It re-homes the IR motors and retests any wavenumber below
        /// MinimumHealthyLaserPower, then reports the ratios if the lowest one is still under the
        /// threshold.
        /// </summary>
        void PerformLaserHealthTest()
        {
            var bkg = IRBackground.Deserialize(Program.FilePath("Reference.irb"));
            var wns = rtDirector.NanoIR.IR6455Config.LaserTestWavenumbers;
            {
                // A missing background file or a missing wavenumber list becomes an empty array.
                // Duplicates are removed, and only wavenumbers the background contains are kept.
                wns = (null == bkg || null == wns) ? new double[] { } :
                    wns.Distinct().Where(bkg.Contains).ToArray();
            }
            // This throw comes before the try, so the caller receives it directly and no message
            // window is shown.
            if (0 >= wns.Count())
            {
                throw new Exception("No wavenumbers available to test.");
            }
            var threshold = rtDirector.NanoIR.IR6455Config.MinimumHealthyLaserPower;
            var ratios = new Dictionary<double, double>();
            try
            {
                Program.TheMainForm.ShowMessageWindow("Testing IR Laser...");
                var wn = wns.First();
                var ratio = rtDirector.NanoIR.TestLaserHealth(wn, bkg, cxEvent);
                #region Laser Not On
                // A low first reading is taken to mean the shutter may be closed. For example,
                // with a threshold of 0.5 and a ratio of 0.3, the operator is asked to open the
                // shutter before the test continues.
                if (ratio < threshold)
                {
                    var msg = @"Performing automatic laser test.
Please make sure laser shutter is open and click ""OK"" to continue.";
                    var title = "Laser Health";
                    var buttons = MessageBoxButtons.OKCancel;
                    var icon = MessageBoxIcon.Exclamation;
                    var result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                        this, msg, title, buttons, icon, MessageBoxDefaultButton.Button1);

                    if (DialogResult.OK != result)
                    {
                        // The finally block still runs on this return, so the message window is
                        // hidden.
                        return;  // operator does not want to perform laser test
                    }
                }
                #endregion // Laser Not On
                else
                {
                    // Only a passing first ratio is stored; a failing one is left out so the loop
                    // below measures it again after the operator confirms.
                    ratios[wn] = ratio;
                }
                foreach (var x in wns)
                {
                    if (ratios.ContainsKey(x)) continue;
                    // Once cancellation is signalled, the remaining wavenumbers are skipped rather
                    // than breaking out, and the ratios collected so far are still evaluated.
                    if (cxEvent.WaitOne(0)) continue;
                    {
                        Program.TheMainForm.ShowMessageWindow("Testing IR Laser...");
                        ratios[x] = rtDirector.NanoIR.TestLaserHealth(x, bkg, cxEvent);
                    }
                }
                var bad = ratios.Keys.Where(w => ratios[w] < threshold).ToArray();
                #region LOW LASER POWER
                if (0 < bad.Count())
                {
                    // The motors are reinitialised, sent to their initial positions and given up
                    // to 5 seconds to settle before the failing wavenumbers are measured again.
                    rtDirector.Actuators.IRMotorTestAndReinit();
                    rtDirector.Actuators.IRMotorGoToInitialPositions();
                    rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5));
                    // Removing only the failing entries makes the loop below retest exactly those
                    // wavenumbers and keep the passing results.
                    foreach (var x in bad) ratios.Remove(x);
                    foreach (var x in wns)
                    {
                        if (ratios.ContainsKey(x)) continue;
                        if (cxEvent.WaitOne(0))
                            continue;
                        {
                            ratios[x] = rtDirector.NanoIR.TestLaserHealth(x, bkg, cxEvent);
                        }
                    }
                    // The lowest remaining ratio decides whether a warning is shown.
                    var low = ratios.Values.OrderBy(x => x).First();
                    if (low < threshold)
                    {
                        var msg = "Laser power low!";
                        foreach (var x in ratios.Keys)
                        {
                            // Each line shows the wavenumber in cm⁻¹ and the ratio as a whole
                            // percentage; for example, 1600 with a ratio of 0.427 becomes "1600
                            // cm⁻¹  43 %".
                            msg += string.Format("\n{0} cm\u207b\u00b9  {1:0} %", x, ratios[x] * 100);
                        }
                        msg += "\nPlease contact Garvodor for support.";
                        Program.ShowErrorMessage(
                            msg,
                            "Laser Power Low");
                    }
                    
                }
                #endregion // LOW LASER POWER
            } catch (Exception ex)
            {
                // Errors raised while the IR laser is shutting down are swallowed without a
                // dialog.
                if (!rtDirector.NanoIR.IsIRLaserShuttingDown)
                {
                    Program.ShowErrorMessage(
                        ex,
                        "Error Testing IR Laser");
                }
            }
            finally
            {
                Program.TheMainForm.HideMessageWindow();
            }
        }

        void InitializeMeterThread()
        {
            // The meter thread exists only in Mirage mode.
            if (!Settings.IsMirage) return;

            // Resetting first stops a Set left over from an earlier KillThreads from ending the
            // new thread at once.
            killthreads.Reset();

            // Make this thread
            meterThread = new Thread(new ThreadStart(MeterThreadProc));
            // As a background thread, it does not keep the process alive on exit.
            meterThread.IsBackground = true;
            meterThread.Name = "Mirage signal monitor";
            meterThread.Start();
        }

        /// <summary>
        /// Polls the two meter channels while the IR laser is on and posts meter and strip-chart
        /// updates to the UI thread. It exits when killthreads is signalled or the thread is
        /// interrupted.
        /// </summary>
        void MeterThreadProc()
        {
            try
            {
                if (!Settings.IsMirage)
                {
                    return;
                }
                #region Wait for main window to be ready
                // BeginInvoke needs a window handle, so the thread polls every 50 ms until the
                // handle exists or a stop is requested.
                while (!IsHandleCreated && !killthreads.WaitOne(TimeSpan.FromMilliseconds(50)))
                {
                    // Wait here until window has handle and/or we're asked to stop.
                }
                #endregion // Wait for main window to be ready

                IAsyncResult invokeResult = null;
                // The timed wait sets the polling period at 50 ms and also serves as the stop
                // check.
                while (!killthreads.WaitOne(TimeSpan.FromMilliseconds(50)))
                {
                    try
                    {
                        // While the previous UI update is still pending, no new sample is taken,
                        // so posted updates cannot pile up on a busy UI thread; the loop still
                        // waits 50 ms before checking again.
                        if (null != invokeResult && !invokeResult.IsCompleted) continue;

                        var irLaserOn = rtDirector.NanoIR.IRLaserOn;
                        double valueBlue = 0;
                        double valueRed = 0;
                        bool resetBlue = true;
                        bool resetRed = true;
                        // With the laser off, both reset flags stay true, so the meters are
                        // cleared instead of updated.
                        if (irLaserOn)
                        {
                            // Sampling happens inside the lock, so code that replaces the channels
                            // under channelSyncObject cannot swap one in the middle of a read.
                            lock (channelSyncObject)
                            {
                                // Capture other producer-consumer thread data into this context.
                                var chBlue = channelBlue;
                                var chRed = channelRed;
                                if (null != chBlue)
                                {
                                    valueBlue = rtDirector.AFM.SampleChannel(chBlue);
                                    resetBlue = false;
                                }
                                if (null != chRed)
                                {
                                    valueRed = rtDirector.AFM.SampleChannel(chRed);
                                    resetRed = false;
                                }
                            }
                        }
                        // The closure captures this iteration's locals, so the UI thread gets
                        // values that later samples cannot overwrite.
                        invokeResult = BeginInvoke(new Action(() =>
                        {
                            if (resetBlue) { meterBlue.Reset(); }
                            else
                            {
                                meterBlue.Value = valueBlue;
                                var ch = dataChannelBlue;
                                if (null != ch && ch.Enabled && stripChart.ContainsTarget(ch))
                                {
                                    // The value is converted from the channel's prefix to centi,
                                    // the same conversion UpdateMeterRange uses for the chart's Y
                                    // axis, so data and axis stay on the same scale.
                                    stripChart.AddData(ch, DataValue.Convert(valueBlue, ch.Prefix, Prefix.Centi));
                                }
                            }
                            if (resetRed) { meterRed.Reset(); }
                            else
                            {
                                meterRed.Value = valueRed;
                                var ch = dataChannelRed;
                                if (null != ch && ch.Enabled && stripChart.ContainsTarget(ch))
                                {
                                    stripChart.AddData(ch, DataValue.Convert(valueRed, ch.Prefix, Prefix.Centi));
                                }
                            }
                        }));
                        // When nothing was sampled, the thread waits an extra second, which can be
                        // cut short by killthreads, so an idle panel polls less often.
                        if (resetBlue && resetRed)
                        {
                            // Slow down new channel polling
                            killthreads.WaitOne(TimeSpan.FromSeconds(1));
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is ThreadInterruptedException) break; // exit the while
                        // An error during or after disposal ends the thread quietly instead of
                        // showing a dialog.
                        if (IsDisposed || Disposing || !IsHandleCreated) return;
                        Program.ShowErrorMessage(new Exception("Meter threading error.", ex), "Error");
                        // Clearing both channels makes the following iterations reset the meters
                        // until new channels are assigned.
                        channelBlue = null;
                        channelRed = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Interruption is a normal way to stop, so it is not reported.
                if (ex is ThreadInterruptedException) return;
                Program.ShowErrorMessage(new Exception("Meter threading error. Please restart Analysis Studio.", ex), "Serious Error");
            }
        }

        /// <summary>
        /// Stops the meter thread and releases the meter channels after the base class stops its
        /// own threads.
        /// </summary>
        public override void KillThreads()
        {
            base.KillThreads();

            rangeUpdateWorker.Dispose();
            // Setting the event ends both the handle-wait loop and the polling loop in
            // MeterThreadProc.
            killthreads.Set(); // Signal the meter threads to exit, and wait for them to finish
            if (null != meterThread && meterThread.IsAlive)
            {
                // If the thread does not exit within TimeOutThreadJoin, it is aborted and given
                // half a second to unwind.
                if (!meterThread.Join(TimeOutThreadJoin))
                {
                    meterThread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                }
            }

            // Remove references
            {
                var d = (channelBlue as IDisposable);
                channelBlue = null; // first so don't need lock
                if (null != d) d.Dispose();
                d = (channelRed as IDisposable);
                channelRed = null; // first so don't need lock
                if (null != d) d.Dispose();
            }

        }

        /// <summary>
        /// Get the laser power values from the laser hardware and build the drop-down list
        /// </summary>
        void BuildDiscretePowerList()
        {
            // The list is always cleared, so it stays empty when the mesh attenuator is disabled
            // or reports no powers.
            cbLaserPowerDiscrete.Items.Clear();

            var powerArray = rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
            if (null != powerArray && rtDirector.Actuators.IRMeshAttenuatorEnabled)
            {
                var cbDiscLaserItems = cbLaserPowerDiscrete.Items;
                {
                    // Each hardware power value is wrapped in a DiscretePower item for the combo
                    // box.
                    var items = Enumerable.ToArray(Enumerable.Select(powerArray, (p) => new AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower(p)));
                    cbDiscLaserItems.AddRange(items);
                }

                // Choose the starting value that is closest to _irPower
                var found = Enumerable.OrderBy(
                    Enumerable.Cast<AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower>(cbLaserPowerDiscrete.Items),
                    (dp) => Math.Abs(dp.Value - _irPower)
                ).FirstOrDefault();
                if (null == found)
                {
                    cbLaserPowerDiscrete.SelectedIndex = 0;
                }
                else
                {
                    cbLaserPowerDiscrete.SelectedItem = found;
                }
            }
        }

        void BuildBackgroundOptionList()
        {
            cbBackgroundOption.Items.Clear();
            var cbBkgItems = cbBackgroundOption.Items;
            {
                var bkgOptions = Lorvovia.Config.ConfigFileNanoIR.BackgroundType.Items;
                // The items are added before BkgOption is assigned from the NanoIR config.
                cbBkgItems.AddRange(bkgOptions);
            }

            BkgOption = ConfigFile<ConfigFileNanoIR>.Config.backgroundOption;
        }

        void BuildProbeLaserPowerList()
        {
            // Without a probe attenuator, the method returns before clearing, so any existing
            // items stay.
            if (rtDirector.Actuators.ProbeAttenuator == null) return;

            cbProbePowerDiscrete.Items.Clear();
            var comp = rtDirector.Actuators.ProbeAttenuator
                as AnalysisStudio.NanoIR.CompoundAttenuator2;
            if (null != comp)
            {
                var cbDiscProbeItems = cbProbePowerDiscrete.Items;
                {
                    var items = comp.Positions;
                    cbDiscProbeItems.AddRange(items);
                }
            }
            else
            {
                // By this point the list has already been cleared, so a failed build leaves it
                // empty.
                throw new Exception("Probe laser attenuation controller only supports the 'CompoundAttenuator2' type at this time.");
            }
        }

        void BuildDetectorGainList()
        {
            // Only the first detector's valid gains are listed.
            if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1) return;
            cbDetectorGain.Items.Clear();
            var gainCtrl = rtDirector.NanoIR.IRDetector[0] as AnalysisStudio.NanoIR.IRDetectorControl;
            if (null != gainCtrl)
            {
                var cbGainItems = cbDetectorGain.Items;
                {
                    var items = gainCtrl.ValidGains;
                    cbGainItems.AddRange(items);
                }
            }
            else
            {
                throw new Exception("Detector gain controller object is of an unsupported type.");
            }
        }

        void SafeSetTrackbarValue(TrackBar trk, int value)
        {
            // Invoke is synchronous, so the trackbar has been updated by the time a call from
            // another thread returns.
            if (InvokeRequired)
            {
                Invoke(new Action<TrackBar, int>(SafeSetTrackbarValue), trk, value);
            }
            else
            {
                // The value is clamped to the trackbar's range; with Minimum 0 and Maximum 100, a
                // value of 150 becomes 100.
                value = Math.Min(trk.Maximum, Math.Max(trk.Minimum, value));
                trk.Value = value;
            }
        }

        /// <summary>
        /// Move value “up” along the 1, 2, 5 × 10^n sequence.
        /// </summary>
        public static double Up125(double value)
        {
            // Negative inputs are mirrored: Up125(-5) returns -Dn125(5), which is -2.
            if (0 > value)
            {
                return (-1.0 * Dn125(Math.Abs(value)));
            }
            else if (0 == value)
            {
                // Zero steps up to the smallest positive double.
                return (Double.Epsilon);
            }

            var @val = value;
            // Doubling and then snapping gives the next step: 1 becomes 2, 2 becomes 5 and 5
            // becomes 10.
            @val *= 2.0;
            var pwr = 1.0;

            // Determine exponent
            if (@val < 1.0)
            {
                // For values below 1, pwr shrinks by tenths until val/pwr is at least 1, leaving
                // the leading digit scaled into the range 1 to 10. For example, 0.4 gives pwr 0.1
                // and a digit of 4.
                for (; (@val / pwr) < 1.0; pwr = pwr / 10) ;
            }
            else if (@val > 1.0)
            {
                // For values above 1, pwr grows by tens while pwr*10 is below val, so val/pwr
                // lands in (1, 10]. For example, 10 keeps pwr at 1 and gives a digit of 10.
                for (; (pwr * 10) < @val; pwr = pwr * 10) ;
            }

            var @dn = @val / pwr;
            // Digits strictly between 2.5 and 7.5 snap to 5 and digits of 7.5 or more snap to 10.
            // Anything else is rounded, so 2.4 becomes 2 and 2.5 rounds half to even, also to 2.
            if (@dn > 2.5 && @dn < 7.5)
            {
                @dn = 5.0;
            }
            else if (@dn >= 7.5)
            {
                @dn = 10.0;
            }

            // Results land on the 1-2-5 grid even when the input is not on it; for example, 3
            // doubles to 6, which snaps to 5.
            @val = Math.Round(@dn) * pwr;

            return (@val);
        }

        /// <summary>
        /// Move value “down” along the 1, 2, 5 × 10^n sequence.
        /// </summary>
        public static double Dn125(double value)
        {
            if (0 > value)
            {
                // Negative inputs are mirrored: Dn125(-2) returns -Up125(2), which is -5.
                return (-1.0 * Up125(Math.Abs(value)));
            }
            else if (0 == value)
            {
                return (0.0);
            }
            else if (value.Equals(Double.Epsilon))
            {
                // Zero and the smallest positive double both step down to zero.
                return (0.0);
            }
            else if (value <= 9.98360786337E-324)
            {
                // Inputs at or below this tiny bound, other than Epsilon itself, return
                // Double.Epsilon.
                return (Double.Epsilon);
            }

            var @val = value;
            // Halving and then snapping gives the previous step: 10 becomes 5, 2 becomes 1 and 1
            // becomes 0.5. Halving 5 gives 2.5, which is not above 2.5 and rounds half to even to
            // 2.
            @val /= 2.0;
            var pwr = 1.0;

            // Determine exponent
            if (@val < 1.0)
            {
                for (; (@val / pwr) < 1.0; pwr = pwr / 10) ;
            }
            else if (@val > 1.0)
            {
                for (; (pwr * 10) < @val; pwr = pwr * 10) ;
            }

            var @dn = @val / pwr;
            if (@dn > 2.5 && @dn < 7.5)
            {
                @dn = 5.0;
            }
            else if (@dn >= 7.5)
            {
                @dn = 10.0;
            }

            @val = Math.Round(@dn) * pwr;

            return (@val);
        }

        /// <summary>
        /// Pushes the configured min and max of each meter into its gauge, its label and the strip
        /// chart's fixed Y axis, and shows any exception in a "Range Error" dialog.
        /// </summary>
        void UpdateMeterRange()
        {
            try
            {
                if (null != configBlue)
                {
                    var maxValue = configBlue.range.Max;
                    // If max is not above min, max is set to min plus Single.Epsilon so the gauge
                    // never gets an empty or inverted range.
                    if (maxValue.Value <= configBlue.range.Min.Value)
                    {
                        maxValue.Value = configBlue.range.Min.Value + Single.Epsilon;
                    }

                    // The label shows the maximum with an automatic unit prefix, or "-" when the
                    // channel is disabled.
                    lblMeterBlue.Text = dataChannelBlue.Enabled ? maxValue.AutoPrefixString : "-";
                    meterBlue.Maximum = maxValue.Value;
                    meterBlue.Minimum = configBlue.range.Min.Value;
                    // The peak marker is reset because the scale it was recorded against has
                    // changed.
                    meterBlue.ResetPeak();
                }

                if (null != configRed)
                {
                    var maxValue = configRed.range.Max;
                    if (maxValue.Value <= configRed.range.Min.Value)
                    {
                        maxValue.Value = configRed.range.Min.Value + Single.Epsilon;
                    }

                    lblMeterRed.Text = dataChannelRed.Enabled ? maxValue.AutoPrefixString : "-";
                    meterRed.Maximum = maxValue.Value;
                    meterRed.Minimum = configRed.range.Min.Value;
                    meterRed.ResetPeak();
                }

                // The chart axis is set from the meter limits just assigned, converted from the
                // channel's prefix to centi in the same way as the plotted data.
                if (null != dataChannelBlue
                    && dataChannelBlue.Enabled
                    && stripChart.ContainsTarget(dataChannelBlue))
                {
                    stripChart.SetYAxisRange(dataChannelBlue, AxisMode.Fixed,
                        new Range(
                            DataValue.Convert(this.meterBlue.Minimum, dataChannelBlue.Prefix, Prefix.Centi),
                            DataValue.Convert(this.meterBlue.Maximum, dataChannelBlue.Prefix, Prefix.Centi)
                            ));
                }


                if (null != dataChannelRed
                    && dataChannelRed.Enabled
                    && stripChart.ContainsTarget(dataChannelRed))
                {
                    stripChart.SetYAxisRange(dataChannelRed, AxisMode.Fixed,
                        new Range(
                            DataValue.Convert(this.meterRed.Minimum, dataChannelRed.Prefix, Prefix.Centi),
                            DataValue.Convert(this.meterRed.Maximum, dataChannelRed.Prefix, Prefix.Centi)
                            ));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Range Error");
            }
        }

        /// <summary>
        /// Sets how focus offsets are keyed and supplies the current power and polarization before
        /// FocusOffsets is read. It returns true if offsets exist or the user chooses to continue
        /// without them.
        /// </summary>
        bool CheckOptimize()
        {
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled;
            // Attenuation keying requires both the rotary polarizer and the wire-grid polarizer;
            // polarization keying requires only the rotary polarizer.
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = rtDirector.Actuators.IRRotaryPolarizerEnabled && rtDirector.Actuators.IsWireGridPolarizerEnabled;
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = this.IRPower;
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = rtDirector.NanoIR.RotaryPolarization;
            if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Count < 1)
            {
                string msg;
                // The prompt names whichever keys are active, so the user knows which combination
                // has no optimize points.
                if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation &&
                    rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization)
                {
                    msg = @"There are no optimize points for this combination of Power and Polarization.
Are you sure you want to continue?";
                }
                else if (
                    rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation)
                {
                    msg = @"There are no optimize points for this Power Level.
Are you sure you want to continue?";
                }
                else if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization)
                {
                    msg = @"There are no optimize points for this Polarization.
Are you sure you want to continue?";
                }
                else
                {
                    msg = @"There are no optimize points for this session.
Are you sure you want to continue?";
                }

                return (
                    DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    msg, "Continue without optimizing?", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1)
                    );
            }
            return (true);
        }

        bool CheckPreacquire()
        {
            // The event is copied to a local first so that an unsubscribe between the null check
            // and the call cannot leave a null delegate.
            var eh = PreAcquire;
            if (null != eh)
            {
                // Handlers always run on the UI thread and finish before this continues, because
                // Invoke blocks.
                if (this.InvokeRequired)
                    this.Invoke(eh);
                else eh();

                // If cancellation was signalled by the time the handlers finished, acquisition
                // must not proceed.
                if (cxEvent.WaitOne(0)) return (false);
            }
            return (true);
        }

        /// <summary>
        /// Compares the loaded background calibration with a spectra configuration, which defaults
        /// to the panel's current one. It returns false if the file is missing or the user declines
        /// any of the mismatch prompts, which are shown in order.
        /// </summary>
        bool CheckBackground(NanoIR.SpectraConfiguration spectraConfig = null)
        {
            spectraConfig = spectraConfig ?? this.Configuration;
            if (null == rtDirector.NanoIR.IRBackground)
            {
                Program.ShowErrorMessage("The background calibration file is missing.", "Error", this);
                return false;
            }

            // Check for appropriate background calibration file
            bool newStyle = rtDirector.NanoIR.IRBackground.fastIRSweepResolution.HasValue
                && rtDirector.NanoIR.IRBackground.fastIRSweepSpeed.HasValue;
            String msg = null;
            var caption = "Continue with mismatched background calibration?";
            var btns = MessageBoxButtons.YesNo;
            var icon = MessageBoxIcon.Question;

            if (newStyle)
            {
                if (
                   Math.Round(rtDirector.NanoIR.IRBackground.fastIRSweepResolution.Value, 3) != Math.Round(spectraConfig.PointResolution, 3)
                || rtDirector.NanoIR.IRBackground.fastIRSweepSpeed != LaserSweepRate
                )
                {
                    msg = @"The background calibration file you have loaded does
not match the current laser sweep parameters.

Would you like to continue anyway?";
                    if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                        this, msg, caption, btns, icon, MessageBoxDefaultButton.Button1)
                        == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // A calibration without both fast-sweep fields always triggers this prompt.
                msg = @"The background calibration file you have loaded is not
a fast-spectra type.

Would you like to continue anyway?";
                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    this, msg, caption, btns, icon, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return false;
                }
            }

            // Check spectra ranges in the background window: (Compared to Acq spectral range)
            //  - If the background spectrum DOES NOT cover, signal the user.
            double minCalibration = Math.Round(Math.Min(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);
            double maxCalibration = Math.Round(Math.Max(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);

            double minSpectraWn = Math.Round(Math.Min(spectraConfig.Min, spectraConfig.Max), 3);
            double maxSpectraWn = Math.Round(Math.Max(spectraConfig.Min, spectraConfig.Max), 3);

            if (minSpectraWn < minCalibration || maxSpectraWn > maxCalibration)
            {
                msg = @"The background calibration file you have loaded has a
smaller spectral range than the specified acquisition range.

Would you like to continue anyway?";
                caption = "Continue with partial background calibration?";
                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    this, msg, caption, btns, icon, MessageBoxDefaultButton.Button1)
                    == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion // Local methods

        #region INanoIRConsumer Members

        /// <summary>
        /// Call or raise this event before beginning acquisition.
        /// </summary>
        public event NanoIR.PreAcquireHandler PreAcquire;

        /// <summary>
        /// Returns the current spectra configuration as shown in this control panel.
        /// </summary>
        public NanoIR.SpectraConfiguration Configuration
        {
            get
            {
                // Each read builds a new configuration from the current UI values.
                var spectraConfig = new NanoIR.SpectraSweepConfig()
                {
                    sweepRate = LaserSweepRate,
                    timeConstant = SweepTimeConstant,
                };

                spectraConfig.spectraCount = SpectraCount;
                spectraConfig.useSpectraCoaveraging = UseSpectraCoaveraging;

                // FOR FULL FAST-SWEEP CONTROLS:
				UpdateSpectraResolutionParameters(); // serious miscalc without this
                spectraConfig.PointResolution = tbSpectraPointRes.ValueCenti;
                // Pulse rate and duty cycle are sent together when the laser supports either one,
                // and pulse width only when the laser supports it.
                if (rtDirector.NanoIR.IRSupportsPulseRate || rtDirector.NanoIR.IRSupportsDutyCycle)
                {
                    spectraConfig.PulseRate = PulseRate_kHz;
                    spectraConfig.DutyCycle = DutyCyclePercent;
                }
                if (rtDirector.NanoIR.IRSupportsPulseWidth)
                {
                    spectraConfig.PulseWidth = PulseWidth_ns;
                }
                spectraConfig.DutyCyclePrimacy = DutyCyclePrimacy;
                spectraConfig.PreferSizePrimacy = SpectraPointResPrimacy;
                {
                    var wn1 = WavenumberStart;
                    // WavenumberEnd only sets the sweep direction; the end actually used comes
                    // from SpectraSize and the point resolution.
                    var wn2 = (WavenumberEnd >= WavenumberStart) ? 1 : -1;
                    // For example, start 1000, size 401 and resolution 2 give an end of 1800; with
                    // WavenumberEnd below the start, the same values give an end of 1000.
                    var wne = 
                        Math.Round(wn1 + wn2 * (SpectraSize - 1) * tbSpectraPointRes.ValueCenti, 6);
                    spectraConfig.SingleSegment(wn1, wne, IRPower);
                }

                return spectraConfig;
            }
        }

        public void CancelACQ()
        {
            // The cancel event is set before the sweep is stopped, so any code polling cxEvent
            // sees the cancellation.
            cxEvent.Set();

            rtDirector.NanoIR.StopIRSweep();
        }

        public void SetLockinIdleTimeConstant()
        {
            if (!Settings.IsMirage) return;

            // Nothing changes unless a Mirage idle time constant is configured and enabled.
            if (ConfigFile<ConfigFileMirage>.Config.Settings == null ||
                ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst == null ||
                !ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst.IsEnabled) return;

            var tc = ConfigFile<ConfigFileMirage>.Config.Settings.idleTimeConst.DataValue.Value;
            // Channels used both for acquisition and for the meters are updated only once.
            var channels = Settings.AcqChannels.Concat(Settings.MirageMeterChannels).Distinct();
            rtDirector.Hardware.UpdateLockinTimeConstant(channels, tc);
        }

        public void SetIRPower(double value)
        {
            // The range 0 to 1 is inclusive at both ends.
            if (0.0 > value || value > 1.0)
                throw new ArgumentOutOfRangeException(
                    "IR Power expected to be between 0 and 1.");

            // This has an effect only with the mesh attenuator, where the nearest discrete power
            // is selected; an empty list sets SelectedItem to null.
            if (rtDirector.Actuators.IRMeshAttenuatorEnabled)
            {
                cbLaserPowerDiscrete.SelectedItem = cbLaserPowerDiscrete.Items
                    .Cast<AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower>()
                    .OrderBy((p) => Math.Abs(value - p.Value)).FirstOrDefault();
            }
        }

        public AnalysisStudioMirageRT.PulseParams GetPulseParams()
        {
            // Callers get the object produced by Clone, not the IRPulseParameters instance itself;
            // the as cast yields null if Clone returns another type.
            return (IRPulseParameters.Clone() as AnalysisStudioMirageRT.PulseParams);
        }

        public void SetPulseParams(double kHz, double width_ns, double dutyCycle)
        {
            NanoIR.ManagerRealTimeNanoIR.PulseParams currParams = this.IRPulseParameters;

            currParams.PulseRate_kHz = kHz;
            currParams.PulseWidth_ns = width_ns;
            currParams.DutyCycle_Percent = dutyCycle;
            // The values are written into the object returned by IRPulseParameters, and whatever
            // SetPulseParameters returns is passed to UpdatePulseParameters.
            UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(currParams));
        }

        #endregion //// INanoIRConsumer Members
    }
}
