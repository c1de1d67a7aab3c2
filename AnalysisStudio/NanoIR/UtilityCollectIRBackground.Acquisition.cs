/*
 * Acquires averaged IR background spectra and then plots, saves, exports and auto-saves them.
 * AcquireBackgrounds sets up the plots and sizes storage through SetUpAveraging. It then starts
 * one of six collection modes: lock-in, oscillator or plain power meter, each either fast-swept or
 * stepped. Their callbacks pass each point to RxLockinData or RxHSData, and one shared completion
 * callback stops the laser, may run a laser health test and releases a blocking caller.
 * UpdateHSData turns the raw records in rawHSData into one value per point, appends each value to
 * its background's list in m_backgrounds and redraws both graphs on the form's thread.
 * SaveBackground and ExportToCSV read back the plotted data and those lists.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using AnalysisStudio.Document.Calibration;
using Lorvovia.Exceptions;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        #region Private Methods

        /// <summary>
        /// Handles records from lastProcessedHSData up to a count taken once at entry. Records that
        /// arrive while it runs wait for the next call. Each record's samples may be smoothed, are
        /// reduced to one number by CalcOption, converted to power-meter units and scaled by the
        /// beamsplitter calibration at the record's wavenumber.
        /// </summary>
        private void UpdateHSData()
        {
            try
            {
                // Taking rawHSDataCount once fixes the loop's end even while new records keep
                // arriving.
                int curAvailable = rawHSDataCount;
                HSDataObject data = null;
                int ndxBackground = 0;
                int ndxPt = 0;
                // lastProcessedHSData is a field, so each call resumes at the first record the
                // previous call did not finish.
                while (lastProcessedHSData < curAvailable)
                {
                    try
                    {
                        if (lastProcessedHSData > rawHSData.Length)
                        {
                            throw new Exception("Buffer overrun of raw HSData storage.");
                        }
                        data = rawHSData[lastProcessedHSData];
                        double value;
                        // A record with no samples still fills its point slot, but with NaN
                        // instead of a measured value.
                        if (data != null && data.data != null && data.data.Length > 0)
                        {
                            if (UseSmoothing)
                            {
                                // A new smoother is made for each record. Its output replaces
                                // data.data in place, so the raw-capture graph later shows the
                                // smoothed samples.
                                PlugInSmooth smoother = new PlugInSmooth();
                                smoother.Input.Clear();
                                smoother.Input.Add(new PlugInData1D(data.data));
                                smoother.Intensity = SmoothingIntensity;
                                smoother.Do();
                                // When the smoother gives no output, the unsmoothed samples are
                                // kept.
                                if (smoother.Output.Count > 0)
                                {
                                    data.data = ((PlugInData1D)smoother.Output[0]).Data;
                                }
                            }

                            double calcResult = 0.0;
                            // Worked example for samples {-1, 3, 2}: PeakToPeak gives 4, Peak
                            // gives 3 and RMS gives sqrt(14/3), about 2.16.
                            switch (CalcOption)
                            {
                                case PowerCalculation.PeakToPeak:

                                    calcResult = CalculatePeakToPeakAmplitude(data.data);
                                    break;

                                case PowerCalculation.Peak:

                                    calcResult = CalculatePeak(data.data);
                                    break;

                                case PowerCalculation.RMS:

                                    calcResult = CalculateRMS(data.data);
                                    break;

                                default:
                                    // An unknown option aborts the whole call; the catch below
                                    // wraps it as an inner loop error.
                                    throw new ArgumentOutOfRangeException("CalcOption");
                            }
                            // The raw reduction is turned into power-meter units first, so the
                            // beamsplitter factor below multiplies unit values.
                            value = rtDirector.NanoIR.IR6455Config.PowerMeter.RawToUnits(calcResult);
                            if (HasBSCal)
                            {
                                // GetBSCal may return null, and the value then stays unscaled.
                                DocumentFileBeamsplitterCal cal = GetBSCal();
                                if (cal != null)
                                {
                                    value *= cal.Scale(data.wavenumber);
                                }
                            }
                        }
                        else
                        {
                            value = double.NaN;
                        }
                        // The record's own index picks the background list. Convert.ToInt16 throws
                        // OverflowException for an index above 32767.
                        ndxBackground = Convert.ToInt16(data.index);
                        // The point's position within its background comes from the overall record
                        // count modulo the points per background. With 100 points per background,
                        // record 250 lands on point 50. This relies on records arriving in order,
                        // one full background after another.
                        ndxPt = lastProcessedHSData % m_nPtsPerBackground;
                        // Validate our mod assumption.
                        if (ndxBackground > m_backgrounds.Count())
                        {
                            throw new Exception(string.Format("Not enough background storage: asking {0}, found {1}.", ndxBackground, m_backgrounds.Count()));
                        }
                        if (ndxPt > m_attenPower.Length)
                        {
                            throw new Exception(string.Format("Not enough attenuation storage: asking {0}, found {1}.", ndxPt, m_attenPower.Length));
                        }
                        // Values are appended, so a background list follows arrival order and is
                        // not indexed by ndxPt.
                        m_backgrounds[ndxBackground].Add(value);
                        // Each sweep overwrites the attenuator slot for its point, so m_attenPower
                        // ends up holding the most recent sweep's readings.
                        m_attenPower[ndxPt] = data.power;
                    }
                    catch (Exception ex)
                    {
                        // The counter is only advanced after this block, so a record that throws
                        // is tried again on the next call.
                        throw new Exception("Inner loop error.", ex);
                    }
                    lastProcessedHSData++;
                }

                double[] hsData = null;
                double[] bkData = null;
                try
                {
                    // The graphs show the last record handled in this call. When no new record
                    // arrived, data is null and the raw-capture plot is cleared.
                    hsData = data == null ? null : data.data;
                    // Once every raw slot has been consumed, the finished average is shown; until
                    // then the list of the background being filled is shown.
                    bkData = lastProcessedHSData == rawHSData.Length ? AveragedBackground :
                                                data == null ? null : m_backgrounds[Convert.ToInt16(data.index)].ToArray();
                    if (bkData != null && lastProcessedHSData != rawHSData.Length)
                    {
                        // ndxPt of zero means the last record began a new background, whose list
                        // holds only one value, so that curve is hidden.
                        if (ndxPt == 0)
                        {
                            bkData = null; // It's not ready, so don't show speckle.
                        }
                        else if (ndxPt != bkData.Length)
                        {
                            bkData = m_backgrounds[ndxBackground].ToArray();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Array counting problem.", ex);
                }

                // Holds any exception raised inside the form-thread delegate so it can be rethrown
                // on this thread after Invoke returns.
                Exception threadexstorage = null;

                // Invoke runs the delegate on the form's thread and waits for it, so
                // threadexstorage is settled before it is checked below.
                Invoke(new Action(delegate()
                {
                    try
                    {
                        // The EndUpdate calls in finally keep each graph from being left in update
                        // mode when plotting throws.
                        m_graph.BeginUpdate();
                        try
                        {
                            // Clear the background plot before power plot is done so the reference line will never be cleared.
                            if (bkData == null || bkData.Length == 0)
                            {
                                m_powerPlot.ClearData();
                            }
                            else
                            {
                                m_powerPlot.PlotY(bkData);
                            }
                        }
                        finally
                        {
                            m_graph.EndUpdate();
                        }

                        m_graphPower.BeginUpdate();
                        try
                        {
                            if (hsData == null || hsData.Length == 0)
                            {
                                m_graphPower.Plots[0].ClearData();
                            }
                            else
                            {
                                m_graphPower.Plots[0].PlotY(hsData);
                            }
                        }
                        finally
                        {
                            m_graphPower.EndUpdate();
                        }

                        UpdateStatusBar();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions that break out here will never be displayed in AcquireBackground().
                        // While it's generally a bad idea to store exceptions like this one, it's necessary
                        // in order for the experiment to end gracefully instead of crashing.
                        threadexstorage = ex;
                    }
                }));
                // Rethrowing here makes a plotting failure reach the caller of UpdateHSData as an
                // ordinary exception.
                if (threadexstorage != null)
                {
                    throw new Exception("Plotting error.", threadexstorage);
                }
            }
            catch (Exception ex)
            {
                // Every failure leaves this method wrapped once more, with the method's name as
                // the outer message.
                throw new Exception("'UpdateHSData' error.", ex);
            }
        }

        /// <summary>
        /// Does nothing while no update worker exists, so calling it before the worker is created
        /// or after it is cleared has no effect.
        /// </summary>
        private void NotifyUpdateLockinPlot()
        {
            if (updateWorker == null)
                return;
            updateWorker.NotifyUpdate();
        }

        /// <summary>
        /// Like NotifyUpdateLockinPlot, but for the raw-capture worker; a null worker makes it a
        /// no-op.
        /// </summary>
        private void NotifyUpdateHSData()
        {
            if (hsDataUpdateWorker == null)
                return;
            hsDataUpdateWorker.NotifyUpdate();
        }

        /// <summary>
        /// Called before AcquireBackgrounds starts.
        /// This function sets everything up to get the averager running and ready for data.
        /// </summary>
        /// <param name="NumBackgrounds">The number of backgrounds to be aquired.</param>
        /// <param name="pts">The number of points per background.</param>
        private void SetUpAveraging(int NumBackgrounds, int pts)
        {
            try
            {
                // The progress bar belongs to the form's thread, so a call from any other thread
                // re-runs itself there. Invoke waits, so all fields are set before the caller goes
                // on.
                if (this.InvokeRequired)
                {
                    Invoke(new Action<int, int>(SetUpAveraging), new object[] { NumBackgrounds, pts });
                    return;
                }
                m_nBackgroundsToAcquire = NumBackgrounds;
                m_nPtsPerBackground = pts;
                m_curBackground = 0;
                m_curPt = 0;
                // The list is built from an array of nulls so that it already holds NumBackgrounds
                // entries the indexer can fill. A list created with only a capacity would have no
                // entries to assign.
                m_backgrounds = new List<List<double>>(new List<double>[NumBackgrounds]);
                for (int i = 0; i < NumBackgrounds; i++)
                {
                    m_backgrounds[i] = new List<double>();
                }
                m_pbComplete.Value = 0;
                m_pbComplete.Minimum = 0;
                // The progress maximum counts every point of every background; for example, 4
                // backgrounds of 200 points give 800.
                m_pbComplete.Maximum = NumBackgrounds * pts;
                m_pbComplete.Enabled = true;
                // There is one raw slot per point across all backgrounds. UpdateHSData compares
                // its counter with this length to know that acquisition is finished.
                rawHSData = new HSDataObject[pts * NumBackgrounds];
                // Resetting both counters makes UpdateHSData start again at slot 0 for the new
                // acquisition.
                rawHSDataCount = 0;
                lastProcessedHSData = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to set up averager.", ex);
            }
        }

        /// <summary>
        /// Assumes that we are in background spectra measurement mode, and acquires the data.
        /// </summary>
        /// <param name="callback">Called on completion; when null, the call blocks until the acquisition ends.</param>
        private void AcquireBackgrounds(Action<Exception> callback)
        {
            // Resolution parameters are refreshed first so that the cached Configuration below
            // reflects them.
            UpdateSpectraResolutionParameters();
            SpectraConfiguration spectraConfig = Configuration; // cache it, since we're going to do alot of stuff with
            // it that could be unintentionally changed by the user.
            m_powerPlot.ClearData();
            m_graphPower.Plots[0].ClearData();

            if (UseLockin)
            {
                // The y axis is labelled with the lock-in channel when lock-in is used, and with
                // the power meter's units otherwise.
                yAxis1.Caption = LockinChannel.GetLabel(true);
            }
            else
            {
                yAxis1.Caption = string.Format("Power ({0})", rtDirector.NanoIR.IR6455Config.PowerMeter.Units);
            }

            var bgSettings = ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings();
            // The background sample rate is read from the configuration; if the section is
            // missing, default settings are used.
            double sampleRateHz = bgSettings.sampleRate.Value;
            
            // The raw-capture graph's x spacing is the time between samples, 1 / sampleRateHz,
            // with the value read as milli and converted to base units.
            m_graphPower.Plots[0].DefaultIncrement = DataValue.Convert(1.0 / sampleRateHz, Prefix.Milli, Prefix.None);

            m_powerPlot.DefaultStart = spectraConfig.Start;
            // The plot's step follows the sweep direction. A start of 1800, an end of 900 and a
            // resolution of 2 give a step of -2.
            m_powerPlot.DefaultIncrement = (spectraConfig.End >= spectraConfig.Start ? 1 : -1) * spectraConfig.PointResolution;
            m_powerPlot.HistoryCapacity = spectraConfig.Size * 2;

            DrawReferencePlot();
            // Storage is sized from the averaging count and the spectrum size before any data
            // callback can arrive.
            SetUpAveraging((int)m_tbAverageNBackgrounds.Value, spectraConfig.Size);
            // Holds one attenuator reading per spectrum point and is stored with the saved
            // background.
            m_attenPower = new double[spectraConfig.Size];
            // The tip table checkbox decides whether the laser focus is on the cantilever or on
            // the surface.
            Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation loc = m_chkUseTipTable.Checked ? Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Cantilever : Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Surface;

            double sweepRate = FastSweepRate;
            m_curPt = 0;
            // The callbacks capture this local to remember the last index they saw. A different
            // index resets m_curPt and advances m_curBackground. Starting at 0 means the first
            // background's index 0 does not count as a change.
            uint curBackground = 0;
            Exception syncEx = null;
            // The event and syncEx let a blocking caller wait for the completion callback and
            // rethrow its error.
            ManualResetEvent rtmComplete = new ManualResetEvent(false);

            Action<uint, double, double[]> fastDataReceived = (index, wavenumber, hsData) =>
            {
                try
                {
                    if (index < 0)
                    {
                        throw new Exception("Baseline noise subtraction is not supported for HS capture based backgrounds.");
                    }
                    // A change of index marks the start of the next background.
                    if (curBackground != (uint)index)
                    {
                        m_curPt = 0;
                        m_curBackground++;
                    }
                    RxHSData(index, wavenumber, hsData);
                    m_curPt++;
                    curBackground = (uint)index;
                }
                catch (Exception ex)
                {
                    throw new Exception("Background acquisition error.", ex);
                }
            };

            // All six collection modes share this completion callback. A null ex means success,
            // and the finished last background is counted by advancing m_curBackground.
            Action<Exception> completeCallback = (ex) =>
            {
                try
                {
                    syncEx = ex;
                    if (ex == null)
                    {
                        m_curPt = 0;
                        m_curBackground++;
                    }

                    double[] curData = AveragedBackground;
                    // The lock-in plot refresh and the health test only run once more than one
                    // background has been acquired. cxEvent.WaitOne(0) checks the cancel event
                    // without blocking.
                    if (NumBackgroundsAcquired > 1)
                    {
                        NotifyUpdateLockinPlot();
                        // A test hasn't been performed yet, and it is enabled, and the laser controller is enabled, and it's not a sample background.
                        if (ex == null && !cxEvent.WaitOne(0) && m_refBackground != null && rtDirector.NanoIR.IR6455Config.LaserHealthTestEnabled && !IsSampleBackground)
                        {
                            TestLaserHealth(curData);
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Do not let these exceptions escape and crash the program.
                    Program.ShowErrorMessage(new Exception("There was an error in post-processing of the background.", ex2));
                }
                finally
                {
                    // Each cleanup step has its own try, so a failure to stop the laser still lets
                    // the caller's callback run and the waiting thread be released.
                    try
                    {
                        rtDirector.NanoIR.IRStopLaser(); // No matter what happens, stop the laser.
                    }
                    catch (Exception ex3)
                    {
                        Program.ShowErrorMessage(ex3, "Laser Error");
                    }
                    try
                    {
                        if (callback != null) // If provided a callback, use it.
                        {
                            callback(ex);
                        }
                        rtmComplete.Set(); // Always release a calling thread
                    }
                    catch (Exception ex3)
                    {
                        Program.ShowErrorMessage(ex3, "Inner Error");
                    }
                    try
                    {
                        // If the caller's callback throws, the Set above is skipped, and this
                        // second Set still releases a blocked caller. Setting an already signalled
                        // ManualResetEvent again has no further effect.
                        rtmComplete.Set(); // Always release a calling thread
                    }
                    catch (Exception ex3)
                    {
                        Program.ShowErrorMessage(ex3, "Obscure Error");
                    }
                }
            };
            
            if (UseLockin)
            {
                var lockinChannel = LockinChannel;

                if (lockinChannel == null)
                {
                    throw new Exception("No lockin channel is specified.");
                }

                // For each channel, baselineNoise holds the running average of all noise samples
                // collected so far, and baselineNoiseData holds the samples themselves.
                Dictionary<DataChannel, double> baselineNoise = new Dictionary<DataChannel, double>();
                Dictionary<DataChannel, List<double>> baselineNoiseData = new Dictionary<DataChannel, List<double>>();
                // Only the lock-in channel is listed, and it is marked for noise subtraction only
                // when its signal requires a zero offset.
                Dictionary<DataChannel, bool> baselineApply = (new DataChannel[] { lockinChannel })
                    .ToDictionary(c => c, c => DataChannels.IR.ChannelRequiresZeroOffset(c.DataSignal));

                Action<int, DataChannel, double[], double[], double[]> rxLSDataCallback = (index, channel, lsData, wavenumber, power) => {
                    try
                    {
                        // A negative index carries baseline noise samples instead of spectrum
                        // points. The average is recomputed after every chunk; chunks {1, 3} and
                        // then {5} give 3.
                        if (index < 0)
                        {
                            // Collect baseline noise data
                            if (baselineApply.ContainsKey(channel) && baselineApply[channel])
                            {
                                if (baselineNoiseData.ContainsKey(channel))
                                {
                                    baselineNoiseData[channel].AddRange(lsData);
                                }
                                else
                                {
                                    baselineNoiseData[channel] = lsData.ToList();
                                }
                                if (baselineNoiseData[channel].Any())
                                {
                                    baselineNoise[channel] = baselineNoiseData[channel].Average();
                                }
                            }
                            // Noise samples never reach the background data or the point counter.
                            return;
                        }
                        if (curBackground != index)
                        {
                            m_curPt = 0;
                            m_curBackground++;
                        }

                        // A fast-sweep chunk holds several consecutive points, so m_curPt advances
                        // once for each sample.
                        for (int i = 0; i < lsData.Length; i++)
                        {
                            // Finish calibration minus the noise floor.
                            double d = baselineNoise.ContainsKey(channel) ? Math.Max(double.Epsilon, lsData[i] - baselineNoise[channel]) : lsData[i];
                            // The stored value is the reading minus the channel's noise average,
                            // clamped to double.Epsilon so it stays positive. A reading of 0.8
                            // with a noise average of 1.0 becomes Epsilon, and channels without a
                            // noise average pass through unchanged.
                            RxLockinData(channel, m_curPt, d, wavenumber[i], power[i]);
                            m_curPt++;
                        }
                        // Negative indexes have already returned above, so the conversion to
                        // unsigned here only sees non-negative values.
                        curBackground = Convert.ToUInt32(index);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Background acquisition error.", ex);
                    }
                };

                if (UseFastBackground)
                {
                    var noiseSub = bgSettings.baselineNoiseCorrection;
                    int numPts;
                    // The number of noise points is parsed from the configuration text; for
                    // example, "50" gives 50. It falls back to 0 when the setting is missing,
                    // disabled, not needed by any channel or not an integer.
                    if (noiseSub == null || !noiseSub.IsEnabled || !baselineApply.Values.Any(v => v) || !int.TryParse(noiseSub.strValue, out numPts))
                    {
                        numPts = 0;
                    }
                    rtDirector.NanoIR.FastCollectBackground(spectraConfig, numPts, sweepRate, LockinTimeConstantSec, 0.0, loc, new DataChannel[] { lockinChannel }, new WaitHandle[] { cxEvent }, rxLSDataCallback, completeCallback, false, (int)m_tbAverageNBackgrounds.Value, (INanoIRProviderLS)null);
                }
                else
                {
                    // Stepped collection delivers one value per call. Wrapping each value in
                    // one-element arrays lets the same fast-sweep callback handle it.
                    rtDirector.NanoIR.CollectSteppedBackground(spectraConfig, LockinTimeConstantSec, loc, new DataChannel[] { lockinChannel }, new WaitHandle[] { cxEvent },
                        new Action<int, DataChannel, double, double, double>((index, channel, data, wavenumber, irpower) =>
                            rxLSDataCallback(index, channel, new double[] { data }, new double[] { wavenumber }, new double[] { irpower })),
                        completeCallback, iterations: (int)m_tbAverageNBackgrounds.Value);
                }
            }
            else if (UseOscillator)
            {
                if (UseFastBackground)
                {
                    // The measured seconds per point is stored before completion runs, because
                    // SaveBackground uses it for the oscillator time constant.
                    rtDirector.NanoIR.FastCollectBackground(spectraConfig, 0, sweepRate, loc, cxEvent, fastDataReceived, (ex, secPerPt) => { measuredSecondsPerPoint = secPerPt; completeCallback(ex); }, iterations: (int)m_tbAverageNBackgrounds.Value, osc: OscillatorActuator, oscFreq: OscillatorFrequency, oscAmp: OscillatorAmplitude);
                }
                else
                {
                    // The stepped oscillator path gets no seconds-per-point figure, so
                    // measuredSecondsPerPoint keeps its earlier value.
                    rtDirector.NanoIR.CollectSteppedBackground(spectraConfig, loc, cxEvent, fastDataReceived, completeCallback, iterations: (int)m_tbAverageNBackgrounds.Value, osc: OscillatorActuator, oscFreq: OscillatorFrequency, oscAmp: OscillatorAmplitude);
                }
            }
            else
            {
                if (UseFastBackground)
                {
                    // The plain power-meter path works like the oscillator paths but passes no
                    // oscillator settings.
                    rtDirector.NanoIR.FastCollectBackground(spectraConfig, 0, sweepRate, loc, cxEvent, fastDataReceived, (ex, secPerPt) => { measuredSecondsPerPoint = secPerPt; completeCallback(ex); }, iterations: (int)m_tbAverageNBackgrounds.Value);
                }
                else
                {
                    rtDirector.NanoIR.CollectSteppedBackground(spectraConfig, loc, cxEvent, fastDataReceived, completeCallback, iterations: (int)m_tbAverageNBackgrounds.Value);
                }
            }
            // With no callback, the call waits on the completion event and rethrows a collection
            // error on the calling thread. With a callback, it returns at once and the error goes
            // to the callback.
            if (callback == null) // If blocking, then wait for completion
            {
                rtmComplete.WaitOne();
                if (syncEx != null)
                {
                    throw syncEx;
                }
            }
        }

        /// <summary>
        /// Builds the background from the Y data currently on m_powerPlot. Lock-in values are
        /// converted to the channel's prefix, and power-meter values are converted back to raw with
        /// UnitsToRaw. The scale, offset and units are stored so a reader can map the table back to
        /// units.
        /// </summary>
        private void SaveBackground(string path)
        {
            m_background = new AnalysisStudio.Document.Calibration.IRBackground();
            if (UseLockin)
            {
                m_background.Units = LockinChannel.Units;
                m_background.UnitScale = LockinChannel.Scale;
                m_background.UnitOffset = LockinChannel.Offset;
                m_background.Table = m_powerPlot.GetYData().Select(y => DataValue.Convert(y, Prefix.None, LockinChannel.Prefix)).ToArray();
            }
            else
            {
                m_background.UnitScale = rtDirector.NanoIR.IR6455Config.PowerMeter.Scale;
                m_background.UnitOffset = rtDirector.NanoIR.IR6455Config.PowerMeter.Offset;
                m_background.Units = rtDirector.NanoIR.IR6455Config.PowerMeter.Units;
                m_background.Table = m_powerPlot.GetYData().Select(rtDirector.NanoIR.IR6455Config.PowerMeter.UnitsToRaw).ToArray();
            }
            m_background.EnergyRange = rtDirector.NanoIR.IR6455Config.PowerMeter.EnergyRange;
            m_background.AttenuatorPower = m_attenPower;
            // Fast backgrounds record their sweep settings together with a time constant and
            // sample delay that fit the acquisition mode. Stepped backgrounds leave the sweep
            // fields null.
            if (UseFastBackground)
            {
                m_background.fastIRSweepResolution = m_tbSpectraPointRes.ValueCenti;
                m_background.fastIRSweepSpeed = FastSweepRate;
                if (UseLockin)
                {
                    m_background.fastIRTimeConstantSec = LockinTimeConstantSec;
                    m_background.fastIRSampleDelaySec = 0.0;
                }
                else if (UseOscillator)
                {
                    var cfg = ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings();
                    double dSampleRate = cfg.sampleRate.Value;
                    int nSampleSize = cfg.sampleSize;
                    double dSampleDelay = cfg.delay.Value;
                    // The time constant is the longer of the measured time per point and the delay
                    // plus the capture span. A delay of 0.001, a sample size of 100 and a rate of
                    // 50000 give 0.001 + 99/50000 = 0.00298.
                    double dTimeConstant = Math.Max(measuredSecondsPerPoint, dSampleDelay + ((nSampleSize - 1) / dSampleRate));
                    m_background.fastIRTimeConstantSec = dTimeConstant;
                    // The sample delay is taken as half of that time constant.
                    m_background.fastIRSampleDelaySec = dTimeConstant / 2.0;
                }
                else
                {
                    // In plain power-meter mode, one value computed from the sweep resolution
                    // serves as both the time constant and the sample delay.
                    m_background.fastIRSampleDelaySec = m_background.fastIRTimeConstantSec = rtDirector.NanoIR.CalculateSweepIRTimeConstant(m_background.fastIRSweepResolution.Value);
                }
            }
            else
            {
                m_background.fastIRSweepResolution = null;
                m_background.fastIRSweepSpeed = null;
                m_background.fastIRSampleDelaySec = null;
                if (UseLockin)
                {
                    // A stepped lock-in background still records the lock-in time constant; a
                    // stepped power-meter background records none.
                    m_background.fastIRTimeConstantSec = LockinTimeConstantSec;
                }
                else
                {
                    m_background.fastIRTimeConstantSec = null;
                }
            }
            SpectraConfiguration config = Configuration;//cache the config.
            var start = config.Start;
            var increment = config.Increment;
            int count = m_background.Table.Length;
            double startWn = start;
            double deltaWn = increment;
            int nPts = count;
            // The end wavenumber comes from the table length, not from the configured size. A
            // start of 1800, a step of -2 and 451 points give 1800 + 450 × -2 = 900.
            double endWn = startWn + (nPts - 1) * deltaWn;
            m_background.StartWavenumber = startWn;
            m_background.EndWavenumber = endWn;
            m_background.FileName = path;
            m_background.Serialize(path);
        }

        /// <summary>
        /// Writes one row per spectrum point: the wavenumber first, then one column for each
        /// background in acquisition order. Every background list must hold at least
        /// m_nPtsPerBackground values, or bg[i] throws ArgumentOutOfRangeException.
        /// </summary>
        private void ExportToCSV(TextWriter writer, char separator)
        {
            int nPts = m_nPtsPerBackground;
            SpectraConfiguration config = Configuration;//cache the config.
            double x = config.Start;
            double inc = config.Increment;
            for (int i = 0; i < nPts; i++)
            {
                // The invariant culture always writes '.' as the decimal point, so the numbers
                // cannot clash with a comma separator under any locale.
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0}", x));
                foreach (List<double> bg in m_backgrounds)
                {
                    // G6 keeps six significant digits; for example, 0.000123456789 is written as
                    // 0.000123457.
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1:G6}", separator, bg[i]));
                }
                // CRLF is written explicitly, so line endings do not depend on the writer's
                // NewLine setting.
                writer.Write("\r\n");
                x += inc;
            }
        }

        private void AutoSaveCSV()
        {
            try
            {
                // Auto-saved files go into a folder on the current user's desktop, which is
                // created on first use.
                string autoSaveDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "AutoBackgrounds");
                if (!Directory.Exists(autoSaveDir))
                {
                    Directory.CreateDirectory(autoSaveDir);
                }
                // Checking again after creation turns a folder that still does not exist into a
                // clear error.
                if (!Directory.Exists(autoSaveDir))
                {
                    throw new Exception(string.Format("Failed to create directory, '{0}'", autoSaveDir));
                }
                // The name is stamped to the second. StreamWriter replaces an existing file of the
                // same name.
                string filename = string.Format("background_{0}.csv", DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));

                using (StreamWriter sw = new StreamWriter(Path.Combine(autoSaveDir, filename)))
                {
                    ExportToCSV(sw, ',');
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error writing file.", ex);
            }
        }

        /// <summary>
        /// Calculates the Peak to Peak Amplitude of a double[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private double CalculatePeakToPeakAmplitude(double[] data)
        {
            // A null or empty capture counts as zero signal.
            if (data == null || data.Length == 0)
            {
                return 0.0;
            }
            // For {2, -3, 1} this gives 2 - (-3) = 5.
            return Math.Abs(data.Max() - data.Min());
        }

        /// <summary>
        /// Calculates the Peak of a double[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private double CalculatePeak(double[] data)
        {
            if (data == null || data.Length == 0)
            {
                return 0.0;
            }
            // This is the largest signed sample, so captures that are entirely negative give a
            // negative peak; {-4, -1} gives -1.
            return data.Max();
        }

        /// <summary>
        /// Calculates the RMS of a double[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private double CalculateRMS(double[] data)
        {
            if (data == null || data.Length == 0)
            {
                return 0.0;
            }
            // The square root of the mean of the squares; {3, 4} gives sqrt(12.5), about 3.54.
            return Math.Sqrt(data.Average(x => x * x));
        }

        /// <summary>
        /// Returns dictionary of wavenumber offset and beamsplitter calibration.
        /// </summary>
        /// <param name="filename">The full path of the base file to load files for.</param>
        /// <returns></returns>
        private Dictionary<double, DocumentFileBeamsplitterCal> LoadBSCal(string filename)
        {
            // Keys are wavenumber offsets. The file named exactly like the base goes under key 0,
            // and each other file goes under the number after the base name.
            Dictionary<double, DocumentFileBeamsplitterCal> rtn = new Dictionary<double, DocumentFileBeamsplitterCal>();
            try
            {
                string basename = Path.GetFileNameWithoutExtension(filename);
                string directory = Path.GetDirectoryName(filename);
                string extension = Path.GetExtension(filename);
                // In Directory.GetFiles each '?' matches zero or one character, so the pattern
                // finds the base file itself plus files whose name adds up to three characters.
                string[] matchedFiles = Directory.GetFiles(directory, string.Format("{0}???{1}", basename, extension));
                foreach (string matched in matchedFiles)
                {
                    string matchedBase = Path.GetFileNameWithoutExtension(matched);
                    if (string.Equals(matchedBase, basename))
                    {
                        try
                        {
                            double offset = 0.0;
                            // Only the first exact-name file found is loaded under key 0.
                            if (!rtn.ContainsKey(offset))
                            {
                                DocumentFileBeamsplitterCal cal = DocumentFileBeamsplitterCal.Deserialize(matched);
                                rtn[offset] = cal;
                            }
                        }
                        catch (Exception ex)
                        {
                            string mismatch = string.Empty;
                            try
                            {
                                mismatch = string.Format("Format error in '{0}'", matched);
                            }
                            catch
                            {
                                mismatch = string.Format("BS Calibration file error {0}", "01");
                            }
                            throw new Exception(mismatch, ex);
                        }
                    }
                    else
                    {
                        // The extra characters are parsed with NumberStyles.Number in the current
                        // culture; for a base "bs", a file "bs-25" gives offset -25. A file whose
                        // suffix parses as 0 overwrites the key-0 entry.
                        string wnOffsetString = matchedBase.Substring(basename.Length);
                        try
                        {
                            double wnOffset = Double.Parse(wnOffsetString, NumberStyles.Number);
                            DocumentFileBeamsplitterCal cal = DocumentFileBeamsplitterCal.Deserialize(matched);
                            rtn[wnOffset] = cal;
                        }
                        catch (Exception ex)
                        {
                            string mismatch = string.Empty;
                            try
                            {
                                mismatch = string.Format("Format error in file '{0}'", matched);
                            }
                            catch
                            {
                                mismatch = string.Format("BS Calibration file error {0}", "02");
                            }
                            // Any unreadable file aborts the whole load instead of being skipped.
                            throw new Exception(mismatch, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error from any file is wrapped again here, so the caller sees one
                // beamsplitter calibration failure.
                throw new Exception("Error processing beamsplitter calibration file.", ex);
            }


            return rtn;
        }

        /// <summary>
        /// Returns null when no background position is configured, when IsMirage is false, or when
        /// the move is declined or cancelled. After a move that was not cancelled it returns the
        /// previous stage position and objective as a Tuple, so the caller can restore them.
        /// </summary>
        private object MoveToBackgroundLocation()
        {
            var cfg = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config;
            if (cfg.Background == null || null == cfg.Background.stagePosition)
            {
                return null;
            }

            // The configured position is cloned so that the focus offset below does not change the
            // stored configuration.
            StagePosition bgPos = cfg.Background.stagePosition.Clone() as StagePosition;
            if (rtDirector.NanoIR.IsMirage)
            {
                // Yes and any unlisted result go ahead with the move. No and Ignore skip it.
                // Cancel and Abort also set this form's DialogResult to Cancel, which closes the
                // form when it is shown modally.
                switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "The system is about to move the sample stage to the background position.\nPlease ensure there is nothing obstructing the objective.\n\nOk to move stage to background position?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Yes:
                    default:
                        break;
                    case DialogResult.No:
                    case DialogResult.Ignore:
                        return null;
                    case DialogResult.Cancel:
                    case DialogResult.Abort:
                        DialogResult = DialogResult.Cancel;
                        return null;
                }
                var objControl = Program.TheMainForm.TheMicroscope;
                var evt = new ManualResetEvent(false);
                CancelMessageBox box = new CancelMessageBox("Moving to background position...", "Moving Probe", evt);
                // The current stage position and objective are captured before the move so that
                // they can be restored.
                StagePosition oldPos = rtDirector.AFM.StagePosition.Clone() as StagePosition;
                var objLens = objControl.GetObjective();
                Tuple<StagePosition, ConfigFileVideo.ObjectiveLensDefinition> rewindInfo = new Tuple<StagePosition, ConfigFileVideo.ObjectiveLensDefinition>(oldPos, objLens);
                switch (box.ShowDialog(this, () =>
                {
                    // The focus offset is subtracted from z only when the laser is off and an
                    // offset is defined, and the value is taken in micro units.
                    if (!rtDirector.NanoIR.IRLaserOn && rtDirector.NanoIR.HasMirageFocusOffset)
                    {
                        double offset = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileMirage>.Config.Settings.signalFocusOffset.DataValue.ConvertValue(Prefix.Micro);
                        bgPos.z -= offset;
                    }
                    PerformAutomatedStageMove(bgPos, evt);
                }))
                {
                    case DialogResult.Abort:
                    case DialogResult.Cancel:
                    case DialogResult.No:
                        // Returning is offered only when at least one of the position or the
                        // objective was recorded.
                        if (!(oldPos == null && objLens == null))
                        {
                            if (DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Would you like to return to the previous position?", "Move Cancelled", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // The event is reset so it can signal again when the restore moves
                                // finish.
                                evt.Reset();
                                CancelMessageBox restore = new CancelMessageBox("Please wait...", "Restoring Position", evt);
                                restore.ShowDialog(this, () =>
                                {
                                    if (objLens != null)
                                    {
                                        objControl.SetObjective(objLens, evt);
                                    }
                                    if (oldPos != null)
                                    {
                                        PerformAutomatedStageMove(oldPos, evt);
                                    }
                                });
                            }
                        }
                        return null;

                    default:
                        return rewindInfo;
                }
            }
            return null;
        }

        #endregion Private Methods
    }
}
