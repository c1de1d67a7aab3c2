/*
 * Saves the Mirage panel's spectra, pulse and chart settings into the Mirage and NanoIR
 * configuration files, and writes them back into the controls on restore. It also drives array
 * scans and hyperspectral acquisitions for the host, and tracks spectrum acquisition progress as a
 * NanoIR data consumer. An array run goes BeginArray, then StartScan once per index, then
 * EndArray. BeginArray leaves the controls disabled and ArrayMode set until EndArray undoes both.
 * The panel's own cxEvent is reset at the start of a run and checked during each scan. The nirc
 * fields are set in DataBegin, advanced in ReceiveData and cleared in DataComplete.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using AnalysisStudio.AFM;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.NanoIR;
using Lorvovia.Metric;

namespace AnalysisStudio.Mirage
{
    public partial class ControlPanelMirage : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2,
        IArrayControllerHyper, INanoIRConsumer
    {
        /// <summary>
        /// Settings are saved first, then the Mirage and NanoIR files in separate try blocks, so a
        /// failure writing one file is reported on its own and does not stop the other. The outer
        /// catch wraps anything else, such as a failure in Settings.RegistrySaveState, in a
        /// parameter error.
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                Settings.RegistrySaveState();

                try
                {
                    // When the file has no Spectra section yet, a new one is created, filled from
                    // the controls and stored back; otherwise the existing object is updated in
                    // place. Every value is stored as text.
                    var spectraSettings = ConfigFileMirage.Config.Spectra ?? new ConfigFileMirage.MirageSpectraSettings();
                    spectraSettings.strWnStart = tbStartWavenumber.Text;
                    spectraSettings.strWnEnd = tbEndWavenumber.Text;
                    spectraSettings.strCount = tbSpectraCount.Text.Trim();
                    spectraSettings.strSize = tbSpectraSize.Text;
                    spectraSettings.strRes = tbSpectraPointRes.Text;
                    // Primacy enums are stored as lowercase text, which the restore side reads
                    // back through PointResPrimacy and DutyCyclePrimacy.
                    spectraSettings.strPointPrimacy = this.SpectraPointResPrimacy.ToString().ToLower();
                    spectraSettings.strWn = tbWavenumber.Text;
                    spectraSettings.strIrPower = this.cbLaserPowerDiscrete.Text;
                    spectraSettings.strPulseRate = tbPulseRate.Text;
                    spectraSettings.strPulseWidth = tbPulseWidth.Text;
                    spectraSettings.strDutyCycle = this.tbDutyCycle.Text;
                    spectraSettings.strDutyCyclePrimacy = this.DutyCyclePrimacy.ToString().ToLower();
                    // The combo selections are stored as index text, so an empty selection is
                    // saved as -1.
                    spectraSettings.strProbePowerIndex = cbProbePowerDiscrete.SelectedIndex.ToString();
                    spectraSettings.strDetectorGainIndex = cbDetectorGain.SelectedIndex.ToString();
                    ConfigFileMirage.Config.Spectra = spectraSettings;

                    var controllerSettings = ConfigFileMirage.Config.Settings ?? new ConfigFileMirage.MirageGeneralSettings();
                    controllerSettings.strChartTimeSpan = tbTimeSpan.Text;
                    ConfigFileMirage.Config.Settings = controllerSettings;

                    // The Mirage file is written once, after both the Spectra and Settings
                    // sections are updated.
                    ConfigFileMirage.Serialize();
                }
                catch (Exception eMirage)
                {
                    Program.ShowErrorMessage(eMirage, "Configuration Save Error");
                }

                try
                {
                    // UseMinOffset belongs to the NanoIR configuration, so it is saved and
                    // serialized with that file rather than the Mirage one.
                    ConfigFileNanoIR.Config.SpectraOptions.UseMinOffset = chkUseMinOffset.Checked;
                    ConfigFileNanoIR.Serialize();
                }
                catch (Exception eNanoIR)
                {
                    Program.ShowErrorMessage(eNanoIR, "Configuration Save Error");
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(new Exception("Error saving Mirage parameters.", e), "Parameter Error");
            }
        }

        /// <summary>
        /// Controls are written while isLoading is true. Afterwards the flag goes back to its prior
        /// value instead of being cleared, so a restore nested in another load keeps the outer
        /// state.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                var isLoadingLocal = this.isLoading;
                try
                {
                    this.isLoading = true;

                    var spectraSettings = ConfigFileMirage.Config.Spectra;
                    // Each field is applied only when its stored text is non-blank, so a missing
                    // or blank entry leaves the control's current value. Numeric controls take the
                    // parsed properties (Count, Size, Res), while plain text boxes take the raw
                    // strings.
                    if (spectraSettings != null)
                    {
                        if (!string.IsNullOrWhiteSpace(spectraSettings.strWnStart))
                            tbStartWavenumber.Text = spectraSettings.strWnStart;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strWnEnd))
                            tbEndWavenumber.Text = spectraSettings.strWnEnd;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strCount))
                            tbSpectraCount.Value = spectraSettings.Count;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strSize))
                            tbSpectraSize.Value = spectraSettings.Size;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strRes))
                            tbSpectraPointRes.ValueCenti = spectraSettings.Res;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strPointPrimacy))
                            rbResPt.Checked = spectraSettings.PointResPrimacy;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strWn))
                            tbWavenumber.Text = spectraSettings.strWn;

                        // The IR power goes into the _irPower field, not into the combo box.
                        if (!string.IsNullOrWhiteSpace(spectraSettings.strIrPower))
                            _irPower = spectraSettings.IRPower;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strPulseRate))
                            tbPulseRate.Text = spectraSettings.strPulseRate;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strPulseWidth))
                            tbPulseWidth.Text = spectraSettings.strPulseWidth;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strDutyCycle))
                            tbDutyCycle.Value = spectraSettings.DutyCyclePercent;

                        // Both radio buttons are set explicitly, so exactly one of them reflects
                        // the stored primacy.
                        if (!string.IsNullOrWhiteSpace(spectraSettings.strDutyCyclePrimacy))
                        {
                            rbPulseWidth.Checked = !spectraSettings.DutyCyclePrimacy;
                            rbDutyCycle.Checked = spectraSettings.DutyCyclePrimacy;
                        }

                        // Probe power and detector gain indexes are kept in the last*Index fields
                        // rather than applied to their combos here.
                        if (!string.IsNullOrWhiteSpace(spectraSettings.strProbePowerIndex))
                            lastProbePowerIndex = spectraSettings.ProbePowerIndex;

                        if (!string.IsNullOrWhiteSpace(spectraSettings.strDetectorGainIndex))
                            lastDetectorGainIndex = spectraSettings.DetectorGainIndex;
                    }

                    var controllerSettings = ConfigFileMirage.Config.Settings;
                    if (controllerSettings != null && !string.IsNullOrWhiteSpace(controllerSettings.strChartTimeSpan))
                        tbTimeSpan.Text = controllerSettings.strChartTimeSpan;

                    chkUseMinOffset.Checked = ConfigFileNanoIR.Config.SpectraOptions.UseMinOffset;
                }
                finally
                {
                    this.isLoading = isLoadingLocal;
                }

                // Runs after isLoading is restored. Settings are restored, then the resolution,
                // pulse and wavenumber values are recomputed from the restored controls. The
                // wavenumber update overrides the acquisition mode only when NanoIR is in Mirage
                // mode.
                Settings.RegistryRestoreState();
                UpdateSpectraResolutionParameters();
                UpdatePulseParameters(IRPulseParameters);
                UpdateWavenumber(forceUpdate: false, overrideAcqMode: rtDirector.NanoIR.IsMirage);

                // Must follow the restore of tbTimeSpan, whose value is in seconds: a value of 30
                // gives a 30-second chart span.
                stripChart.DisplaySpan = TimeSpan.FromSeconds(tbTimeSpan.Value);
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(new Exception("Failed to load all Mirage parameters", e), "Parameter Error");
            }
        }

        /// <summary>
        /// Checks run in order and short-circuit, so the preacquire and background checks are
        /// skipped once optimize fails. On a failed check, controls are re-enabled and Abort is
        /// returned. On success, ArrayMode is set and controls stay disabled for the run.
        /// </summary>
        ArrayControllerResult IArrayController2.BeginArray()
        {
            cxEvent.Reset();
            rtDirector.DoDisableControls(this, true);
            try
            {
                if (!CheckOptimize() || !CheckPreacquire() || !CheckBackground(null))
                {
                    rtDirector.DoEnableControls();
                    return ArrayControllerResult.Abort;
                }

                rtDirector.NanoIR.ArrayMode = true;
                return ArrayControllerResult.Continue;
            }
            catch (Exception e)
            {
                // On an exception, ArrayMode is cleared and controls are re-enabled before
                // rethrowing. An error during that cleanup is shown, but the original exception is
                // still thrown.
                try
                {
                    rtDirector.NanoIR.ArrayMode = false;
                    rtDirector.DoEnableControls();
                }
                catch (Exception e2)
                {
                    Program.ShowErrorMessage(e2, "Error Restoring Array Controller");
                }

                throw e;
            }
        }

        /// <summary>
        /// In Mirage mode the wavenumber is reapplied with a forced update; otherwise the IR laser
        /// is stopped and any stop error arrives through the callback. The finally block clears
        /// ArrayMode and re-enables controls even if that step throws.
        /// </summary>
        void IArrayController2.EndArray()
        {
            try
            {
                if (rtDirector.NanoIR.IsMirage)
                    UpdateWavenumber(forceUpdate: true, overrideAcqMode: false);
                else
                    StopIR(ex =>
                    {
                        if (ex != null)
                            Program.ShowErrorMessage(ex, "IR Laser Error");
                    });
            }
            finally
            {
                try
                {
                    rtDirector.NanoIR.ArrayMode = false;
                    rtDirector.DoEnableControls();
                }
                catch (Exception e)
                {
                    Program.ShowErrorMessage(e, "EndArray Error");
                }
            }
        }

        /// <summary>
        /// With a null callback, the scan runs on the calling thread and returns Abort or Continue,
        /// or null when the caller's event was already set. With a callback, the method queues
        /// itself on the thread pool with a null callback and returns null at once; the result
        /// reaches the callback instead.
        /// </summary>
        ArrayControllerResult? IArrayController2.StartScan(
            int index,
            WaitHandle cxEvent,
            Action<ArrayControllerResult, Exception> callback)
        {
            if (callback == null)
            {
                // A missing caller event is replaced by one that is never set, so WaitAny always
                // has two handles.
                cxEvent = cxEvent ?? new ManualResetEvent(false);
                // A preset caller event returns null with no scan, while a preset panel event
                // returns Abort.
                if (cxEvent.WaitOne(0)) return null;
                if (this.cxEvent.WaitOne(0)) return ArrayControllerResult.Abort;

                // When a hot swap is required, the AFM is forced into Contact mode before the
                // sweep starts.
                if (rtDirector.AFM.IsHotSwapRequired) rtDirector.AFM.CoerceAFMMode(AFMMode.Contact);

                var sc = Configuration;
                var scanComplete = new ManualResetEvent(false);
                Action setEvent = () => scanComplete.Set();
                // scanComplete is set either by the NanoIR ScanComplete event or by the sweep's
                // error callback. The finally block can remove the handler with a new delegate
                // because delegates with the same target and method compare equal.
                rtDirector.NanoIR.ScanComplete += new ScanCompleteHandler(setEvent.Invoke);

                try
                {
                    // With alternate sweep direction on, odd indexes sweep reversed. For example,
                    // index 5 gives 1 & 5 = 1, so it alternates, while index 4 gives 0, so it does
                    // not.
                    var waveAlternate = Settings.AlternateSweepDirection && (1 & index) != 0;
                    var enabledSignalList = controlPanelSettings.AcqChannels.ToList();
                    // ToList makes a copy, so appending amplitude2 when no amplitude channel is
                    // enabled leaves the panel's channel settings unchanged.
                    if (enabledSignalList.FirstOrDefault(item => item.IsAmplitudeChannel) == null)
                    {
                        // Force an additional amplitude channel for the spectra
                        enabledSignalList.Add(ConfigFileDataChannels.Config.GetChannel("amplitude2",
                            StringComparison.InvariantCultureIgnoreCase));
                    }

                    rtDirector.NanoIR.StartIRSweep(sc, LaserSweepRate, SweepTimeConstant, 0.0,
                        waveAlternate, enabledSignalList, err =>
                        {
                            scanComplete.Set();
                            if (err != null) Program.ShowErrorMessage(err, "Error");
                        });

                    // Returns 0 when the scan finishes first and 1 when the caller's cancel event
                    // fires first.
                    switch (WaitHandle.WaitAny(new WaitHandle[] {scanComplete, cxEvent}))
                    {
                        case 0:
                            // A scan that finished while the panel's own cancel event was set
                            // still counts as Abort.
                            return this.cxEvent.WaitOne(0)
                                ? ArrayControllerResult.Abort
                                : ArrayControllerResult.Continue;

                        case 1:
                            // After cancelling, the wait for scanComplete keeps the handler
                            // attached until the sweep has actually ended.
                            CancelACQ();

                            scanComplete.WaitOne();

                            // Reset the cause of exit from a user abort
                            if (!ReferenceEquals(cxEvent, this.cxEvent)) this.cxEvent.Reset();
                            break;
                    }
                }
                finally
                {
                    rtDirector.NanoIR.ScanComplete -= new ScanCompleteHandler(setEvent.Invoke);
                }

                // Reached only after a caller cancel, which the method reports as Continue.
                return ArrayControllerResult.Continue;
            }

            // QueueUserWorkItem returning false means the work was not queued, so the callback
            // would never run; that case throws instead.
            if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception err = null;
                    var result = ArrayControllerResult.Abort;
                    try
                    {
                        // A null result here, from a caller event that was already set, is turned
                        // into an exception with Abort. Because of the finally block, the callback
                        // runs exactly once either way.
                        var r = ((IArrayController2) this).StartScan(index, cxEvent, null);
                        if (!r.HasValue)
                            throw new Exception("'StartScan' did not return a result code as expected.");

                        result = r.Value;
                    }
                    catch (Exception e)
                    {
                        err = e;
                        result = ArrayControllerResult.Abort;
                    }
                    finally
                    {
                        callback(result, err);
                    }
                }))
                throw new Exception("Insufficient system resources.");

            return null;
        }

        /// <summary>
        /// Each access builds a new Mirage wrapper when the system is configured as Mirage;
        /// otherwise it returns the NanoIR manager itself. Enabled and Acquire therefore each work
        /// on their own wrapper instance.
        /// </summary>
        private IHyperProvider HyperController
        {
            get
            {
                var ic = rtDirector.HardwareConfig.System;
                if (ic == SystemConfig.Mirage)
                    return new ManagerRealTimeNanoIR.ManagerRealTimeMirage(rtDirector.NanoIR);
                return rtDirector.NanoIR;
            }
        }

        bool IArrayControllerHyper.Enabled
        {
            // Yields false when the provider is disabled or null.
            get { return HyperController?.Enabled == true; }
        }

        /// <summary>
        /// The enabled check and document creation happen before controls are disabled, so those
        /// failures leave the controls untouched.
        /// </summary>
        ArrayControllerResult? IArrayControllerHyper.Acquire(
            SampledRange xRange, SampledRange yRange,
            Pattern pattern, WaitHandle cxEvent,
            Action<int, double> progress, Action<ArrayControllerResult, Exception> callback)
        {
            this.cxEvent.Reset();
            if (((IArrayControllerHyper) this).Enabled == false)
                throw new Exception("Hyperspectral array hardware is not available.");

            var hsc = Program.TheMainForm.CreateNewHyperspectral();
            if (hsc == null)
                throw new Exception("Document can not accept hyperspectral data.");

            rtDirector.DoDisableControls(this, true);
            try
            {
                // The increment takes the sign of the range. For example, start 1800 and end 900
                // give direction -1, so a point resolution of 2 steps down by 2 from 1800.
                var wavenumberDirection = WavenumberEnd >= WavenumberStart ? 1 : -1;

                var wnStart = WavenumberStart;
                var wnIncrement = wavenumberDirection * tbSpectraPointRes.ValueCenti;
                var spectraPoints = SpectraSize;
                var coavgSpectra = SpectraCount;

                // Both the panel's cancel event and the caller's event are passed, so either one
                // stops the acquisition. With a callback, controls are re-enabled by the wrapper
                // after the callback runs; without one, they are re-enabled right after Acquire
                // returns.
                var result = HyperController.Acquire(
                    xRange, yRange,
                    new SampledRange
                    {
                        Start = wnStart,
                        Increment = wnIncrement,
                        NumPoints = spectraPoints,
                        Units = "cm-1"
                    },
                    pattern,
                    IRPower,
                    coavgSpectra,
                    Settings.AcqChannels,
                    new IHyperConsumer[] {hsc},
                    new WaitHandle[] {this.cxEvent, cxEvent ?? new ManualResetEvent(false)},
                    progress,
                    callback != null
                        ? new Action<ScanResult, Exception>((sr, err) =>
                        {
                            try
                            {
                                var ar = ArrayControllerResult.Abort;
                                // Only ScanResult.Success maps to Continue; every other result
                                // reports Abort, together with the error.
                                if (sr == ScanResult.Success) ar = ArrayControllerResult.Continue;

                                callback(ar, err);
                            }
                            catch (Exception cbe)
                            {
                                Program.ShowErrorMessage(cbe, "Hyperspectral callback error");
                            }
                            finally
                            {
                                try
                                {
                                    rtDirector.DoEnableControls();
                                }
                                catch (Exception e)
                                {
                                    Program.ShowErrorMessage(e, "Error enabling controls");
                                }
                            }
                        })
                        : null);
                if (callback == null) rtDirector.DoEnableControls();
                // A null result from the provider is passed back as null.
                if (result == null) return null;

                if (result != ScanResult.Success)
                    return ArrayControllerResult.Abort;

                return ArrayControllerResult.Continue;
            }
            catch (Exception e)
            {
                // If re-enabling controls also fails, both exceptions are thrown together as an
                // AggregateException.
                try
                {
                    rtDirector.DoEnableControls();
                }
                catch (Exception e2)
                {
                    throw new AggregateException(e, e2);
                }

                throw e;
            }
        }

        void INanoIRConsumer.DataBegin(
            double wnStart, double wnEnd, int nPoints, int coavgSpectraCount, double irPower,
            IEnumerable<DataChannel> acqChannels)
        {
            // The first channel that is not disabled becomes the reference for progress counting;
            // First throws when every channel is disabled.
            nircRefChan = acqChannels.First(ch => !ch.IsDisabled);
            nircNumSpectraPoints = nPoints;
            nircCoAvgSpectraCount = coavgSpectraCount;

            // A fresh queue and a zero count start each acquisition's progress from scratch.
            nircCountQueue = new ConcurrentQueue<Tuple<int, double>>();
            nircAcqCount = 0;

            // Do not use Control::Invoke in this context. This callback might be executed in the 
            // context of the main thread proper. If we watch it try and Invoke a control method
            // it will hang because the Controls.Invoke back to the main will be held up by the
            // very method that called this callback (this). The result is a hang.
            this.BeginInvoke(new Action(() =>
            {
                spectraProgressBar.Message = string.Empty;
                spectraProgressBar.Value = 0;
                paramSpectraProgress.Visible = true;
            }));
        }

        void INanoIRConsumer.ReceiveData(
            int sweepNumber, DataChannel acqChannel, double[] data, double[] wavenumber, double[] irPower)
        {
            // the point of this is to update the nomal progress indicator...
            if (sweepNumber >= 0
                && string.Equals(acqChannel.DataSignal, this.nircRefChan.DataSignal,
                    StringComparison.InvariantCultureIgnoreCase))
            {
                // Only non-negative sweeps on the reference channel are counted, so each point is
                // counted once rather than once per channel. For example, 200 points with 4
                // co-averages give 800 in total, and 300 received points show as 37.5%, displayed
                // as 37.
                this.nircAcqCount += data.Length;
                var percent = Math.Max(0,
                    Math.Min(100, 100.0 * this.nircAcqCount / (this.nircNumSpectraPoints * this.nircCoAvgSpectraCount)));

                this.nircCountQueue.Enqueue(Tuple.Create(sweepNumber, percent));
                // At most one UI update is pending at a time. The queued action reads the newest
                // queue entry, so intermediate percentages are skipped rather than replayed.
                if (this.nircAsyncResult == null || this.nircAsyncResult.IsCompleted)
                {
                    this.nircAsyncResult = BeginInvoke(new Action(() =>
                    {

                        var cq = nircCountQueue;
                        if (cq == null) return;

                        // An empty queue yields null, which leaves the progress bar unchanged.
                        var cqi = cq.LastOrDefault();
                        if (cqi != null)
                        {
                            var swn = cqi.Item1;
                            var per = cqi.Item2;

                            var s = string.Format("{0} Complete", swn);
                            var p = Convert.ToInt32(Math.Floor(per));

                            spectraProgressBar.Value = p;
                            spectraProgressBar.Message = s;
                        }
                    }));
                }
            }
        }

        void INanoIRConsumer.ReceiveHSCaptureData(
            int sweepNumber, HSCaptureChannel acqChannel, double[] data, double wavenumber, double irPower)
        {
            // the progress counts spectrum points only; high-speed capture traces don't advance it
        }

        /// <summary>
        /// The reset runs on the UI thread. Replacing the queue with an empty one means any update
        /// still pending finds no entry and does nothing.
        /// </summary>
        void INanoIRConsumer.DataComplete()
        {
            // Do not use Control::Invoke in this context. This callback might be executed in the 
            // context of the main thread proper. If we watch it try and Invoke a control method
            // it will hang because the Controls.Invoke back to the main will be held up by the
            // very method that called this callback (this). The result is a hang.
            this.BeginInvoke(new Action(() =>
            {
                nircRefChan = null;
                nircNumSpectraPoints = 0;
                nircCoAvgSpectraCount = 0;
                nircCountQueue = new ConcurrentQueue<Tuple<int, double>>();

                // hide partagress cnotrol
                paramSpectraProgress.Visible = false;
                spectraProgressBar.Message = string.Empty;
                spectraProgressBar.Value = 0;
            }));
        }

        /// <summary>
        /// Disposes the designer components container, if present, before the base control's
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
