/*
 * Collects averaged mirage background spectra from a lock-in channel, then draws, checks, saves
 * and exports them. AcquireBackgrounds sizes the plots and buffers through SetUpAveraging and
 * starts a fast hardware sweep. The sweep's data delegate feeds each sample to RxLockinData, which
 * stores it in m_backgrounds at m_curBackground and m_curPt, and then wakes the plot worker.
 * UpdateLockinPlot averages the stored runs and refreshes the progress bar. The completion
 * delegate stops the laser, may run TestLaserHealth against m_refBackground, and signals the
 * caller. SaveBackground and ExportToCSV read back the plotted average and the per-run lists.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using Microsoft.Win32;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace AnalysisStudio.Mirage
{
    public partial class UtilityCollectMirageBackground : Form, IRegistryPersistence
    {
        private void UpdateLockinTimeConstant()
        {
            // Reads LockinChannel once into a local, so the null check and the hardware call see
            // the same channel; with no channel nothing is sent.
            DataChannel channel = LockinChannel;
            if (channel == null)
                return;
            rtDirector.Hardware.UpdateLockinTimeConstant(channel, LockinTimeConstantSec);
        }

        /// <summary>
        /// Stores one lock-in sample at m_curPt of the current run, scaled by the beamsplitter
        /// calibration when one is loaded. The caller must pass the same point index it tracks in
        /// m_curPt; any mismatch throws.
        /// </summary>
        private void RxLockinData(DataChannel channel, int curPt, double data, double wavenumber, double irPower)
        {
            if (curPt != m_curPt)
                throw new Exception("Bookeeping error.");
            // Once every run in m_backgrounds has been started, extra samples are dropped rather
            // than indexed past the list.
            if (m_curBackground >= m_backgrounds.Count())
                return;
            double scaledData = data;
            if (HasBSCal)
            {
                var cal = GetBSCal();
                // The calibration factor depends on the sample's wavenumber; a null calibration
                // leaves the value unscaled.
                if (cal != null)
                    scaledData *= cal.Scale(wavenumber);
            }
            m_backgrounds[m_curBackground].Add(scaledData);

            // Attenuator power is only recorded while the point index fits the array that
            // AcquireBackgrounds sized to the spectrum length.
            if ((m_attenPower != null) && (curPt < m_attenPower.Length))
                m_attenPower[curPt] = irPower;

            NotifyUpdateLockinPlot();
        }

        /// <summary>
        /// Compares the measured average background with the reference background at the configured
        /// laser test wavenumbers, and warns when the weakest of them falls below the healthy
        /// fraction. Any error during the check is shown to the user instead of being thrown.
        /// </summary>
        private void TestLaserHealth(double[] avgBackground)
        {
            try
            {
                SpectraConfiguration config = Configuration;
                double[] testPts = rtDirector.NanoIR.IR6455Config.LaserTestWavenumbers;
                double minLaserPower = rtDirector.NanoIR.IR6455Config.MinimumHealthyLaserPower;

                if (m_refBackground == null || testPts == null) return;

                List<double> testedPts = new List<double>();

                // Only test wavenumbers that the reference covers and that the current spectrum
                // includes are checked; if none remain, the test is skipped.
                foreach (var wavenumber in testPts)
                {
                    if (!m_refBackground.Contains(wavenumber) || !config.IsWavenumberIncluded(wavenumber))
                        continue;
                    testedPts.Add(wavenumber);
                }

                if (testedPts.Count < 1) return;
                testPts = testedPts.ToArray();

                // The configured start power is converted from raw power-meter units before it is
                // used as the expected power.
                double testPower = rtDirector.NanoIR.IR6455Config.PowerMeter.RawToUnits(config.StartPower);

                double minTestLaserPower = double.PositiveInfinity;
                double testLaserPt = -1;

                for (int index = 0; index < avgBackground.Length; index++)
                {
                    // Index i of the averaged background is matched to its wavenumber through the
                    // configuration, so only samples at the retained test points count.
                    double wavenumber = config.GetWavenumberByIndex(index);
                    if (!testedPts.Contains(wavenumber))
                        continue;

                    double scale = m_refBackground.Scale(wavenumber);
                    // The expected power at this wavenumber is testPower / scale, and laserPower
                    // is the measured-to-expected ratio. For example, scale 2, testPower 10 and a
                    // measured value of 4 give an expected 5 and a ratio of 0.8.
                    double modifiedtestPower = 1 / scale * testPower;
                    double laserPower = avgBackground[index] / modifiedtestPower;

                    if (laserPower < minTestLaserPower)
                    {
                        minTestLaserPower = laserPower;
                        testLaserPt = wavenumber;
                    }

                }

                // The minimum is a fraction, while the message shows it as a whole percent, so a
                // ratio of 0.8 is reported as 80 %.
                if (minTestLaserPower < minLaserPower)
                {
                    Program.ShowErrorMessage(
                        string.Format("Laser power at {0} cm⁻¹ is {1} % of expected value.", (int)testLaserPt, (int)(minTestLaserPower * 100))
                        + "\n" + "This may indicate a problem with your laser." + "\n\n" + "Please contact Garvodor for support.",
                        "Low Laser Power");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Reference Background Error");
            }
        }

        /// <summary>
        /// Copies a spectrum configuration into m_cachedConfiguration and pushes its values into
        /// the form's text boxes and radio buttons. If any step throws, the form's saved registry
        /// state is restored instead.
        /// </summary>
        private void UpdateConfiguration(SpectraConfiguration config, bool bUpdateSegmentPower = true)
        {
            try
            {
                // With bUpdateSegmentPower false, segments that already existed keep their old
                // power. Only newly added segments read the power saved in the registry, and they
                // default to 1 when no value is stored.
                if (!bUpdateSegmentPower)
                {
                    var oldConfig = m_cachedConfiguration.Duplicate();
                    m_cachedConfiguration = config.Duplicate();
                    for (int Segment = 0; Segment < m_cachedConfiguration.Segments.Count; Segment++)
                    {
                        if (oldConfig.Segments.Count > Segment)
                        {
                            m_cachedConfiguration.Segments[Segment].Power = oldConfig.Segments[Segment].Power;
                            continue;
                        }
                        try
                        {
                            // Reading the registry is best-effort: a missing key leaves the
                            // duplicated power, and any exception is swallowed for that segment
                            // only.
                            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(Program.RegKeyString + "\\Mirage\\CollectBackground");
                            if (registryKey != null)
                            {
                                m_cachedConfiguration.Segments[Segment].Power = Program.RegGetDouble(registryKey, string.Format("SegmentPower{0}", Segment), 1d);
                                registryKey.Close();
                            }
                        }
                        catch { }
                    }
                }
                else
                    m_cachedConfiguration = config.Duplicate();

                tbSpectraSize.Value = m_cachedConfiguration.Size;
                tbSpectraPointRes.ValueCenti = m_cachedConfiguration.PointResolution;
                tbStartWavenumber.ValueCenti = m_cachedConfiguration.Start;
                tbEndWavenumber.ValueCenti = m_cachedConfiguration.End;

                // Pulse-parameter updates are suppressed while the duty cycle, rate and width
                // boxes are set one by one. The earlier flag is restored afterwards and one full
                // pulse update is applied from IRPulseParameters.
                bool tmpSuspend = suspendPulseParamUpdate;
                suspendPulseParamUpdate = true;
                try
                {
                    if (m_cachedConfiguration.DutyCycle.HasValue)
                        tbDutyCycle.Value = m_cachedConfiguration.DutyCycle.Value;
                    if (m_cachedConfiguration.PulseRate.HasValue)
                        tbPulseRate.ValueKilo = m_cachedConfiguration.PulseRate.Value;
                    if (m_cachedConfiguration.PulseWidth.HasValue)
                        tbPulseWidth.ValueNano = m_cachedConfiguration.PulseWidth.Value;
                    if (m_cachedConfiguration.DutyCyclePrimacy.HasValue)
                        this.DutyCyclePrimacy = m_cachedConfiguration.DutyCyclePrimacy.Value;
                }
                finally
                {
                    suspendPulseParamUpdate = tmpSuspend;
                    UpdatePulseParameters(IRPulseParameters);
                }


                // rbResPt and rbSpectraPointRes are set as opposites, so exactly one of size or
                // point resolution drives the other.
                if (m_cachedConfiguration.PreferSizePrimacy.HasValue)
                {
                    rbResPt.Checked = m_cachedConfiguration.PreferSizePrimacy.Value;
                    rbSpectraPointRes.Checked = !m_cachedConfiguration.PreferSizePrimacy.Value;
                }

            }
            catch
            {
                RegistryRestoreState();
            }
        }

        /// <summary>
        /// Derives point resolution from size, or size from point resolution, depending on which
        /// radio button is checked. A call made while one is already running returns at once.
        /// </summary>
        private void UpdateSpectraResolutionParameters()
        {
            if (usrp_ignore || this.DesignMode)
                return;

            try
            {
                usrp_ignore = true;
                if (rbResPt.Checked)
                {
                    // Example: start 1000, end 1800 and size 401 give span 800 and resolution 800
                    // / 400 = 2. Intermediate values are rounded to six decimals so that tiny
                    // floating-point errors do not leak into the boxes.
                    double size = Math.Floor(tbSpectraSize.Value);
                    double start = Math.Round(tbStartWavenumber.Value, 6);
                    double end = Math.Round(tbEndWavenumber.Value, 6);
                    double span = Math.Round(Math.Abs(start - end), 6);
                    tbSpectraPointRes.Value = Math.Round(span / (size - 1), 6);
                }
                else
                {
                    double start = Math.Round(tbStartWavenumber.Value, 6);
                    double end = Math.Round(tbEndWavenumber.Value, 6);
                    double span = Math.Round(Math.Abs(start - end), 6);
                    double pointRes = Math.Abs(tbSpectraPointRes.Value);
                    // Example: span 800 with resolution 2 gives 1 + floor(400) = 401 points.
                    // Rounding before Floor keeps a quotient such as 399.9999999 from dropping a
                    // point.
                    tbSpectraSize.Value = 1 + Math.Floor(Math.Round(span / pointRes, 6));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error updating spectra resolution parameters.", ex);
            }
            finally
            {
                usrp_ignore = false;
            }
        }

        /// <summary>
        /// Shows a set of pulse parameters in the form and fixes which field the user may edit. The
        /// isLoading flag makes a nested call return at once.
        /// </summary>
        private void UpdatePulseParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
        {
            if (isLoading)
                return;

            isLoading = true;

            try
            {
                rbDutyCycle.Checked = pulseParams.DutyCyclePrimacy;

                tbDutyCycle.RangeMin = 0;
                tbDutyCycle.RangeMax = 100;
                tbPulseWidth.RangeMin = 0;
                tbPulseWidth.RangeMax = double.PositiveInfinity;

                // The read-only choice follows the DutyCyclePrimacy property, which is read after
                // rbDutyCycle has been set from the parameters. With duty-cycle primacy only the
                // duty cycle is editable; otherwise only the pulse width is editable.
                if (DutyCyclePrimacy)
                {
                    tbPulseWidth.ReadOnly = true;
                    tbDutyCycle.ReadOnly = false;
                }
                else
                {
                    tbPulseWidth.ReadOnly = false;
                    tbDutyCycle.ReadOnly = true;
                }

                tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
                tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
                tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
            }
            finally
            {
                isLoading = false;
            }
        }

        private void UpdatePulseParameters()
        {
            UpdatePulseParameters(IRPulseParameters);
        }

        private void UpdateLaserParams()
        {
            // Re-runs on the UI thread when called from another thread, because it writes to form
            // controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateLaserParams));
                return;
            }

            try
            {
                // Sends the form's pulse settings to the laser and then displays whatever
                // parameters the hardware returns, which may differ from those requested.
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
            }
            catch (Exception ex)
            {
                throw new Exception("Error updating laser parameters.", ex);
            }
        }



        /// <summary>
        /// Plots the expected background from m_refBackground, but only when admin mode or the
        /// display setting allows it. The plot stays hidden unless chkShowReference is also
        /// checked.
        /// </summary>
        private void DrawReferencePlot()
        {
            var adminMode = ConfigFileHardware.Config.AdminMode;
            var f = ConfigFileNanoIR.Config.Display;
            var showReference = (f ?? new ConfigFileNanoIR.DisplaySettings()).ViewReferenceBackgroundEnable;
            if (m_refBackground == null || (adminMode | showReference) == false)
                return;

            //Draw the background we are trying to collect
            var config = Configuration;
            m_referencePlot.Visible = (chkShowReference.Checked && (adminMode | showReference));
            m_referencePlot.DefaultStart = config.Start;
            m_referencePlot.DefaultIncrement = config.Increment;
            // The history buffer holds twice the spectrum size, and the powers array is sized to
            // match.
            m_referencePlot.HistoryCapacity = (config.Size * 2); //Twice as big so we can just update either reference or target data and not reinit both
            double[] powers = new double[config.Size * 2];
            int iPow = 0;

            // Converts a raw reference value into display units as offset + scale·y. Each plotted
            // raw value is 1 / Scale(w), so a scale of 0.5 plots a raw value of 2.
            Func<double, double> rawToUnits = (double y) => m_refBackground.UnitOffset + m_refBackground.UnitScale * y;
            // The loop runs until both conditions fail: Size points have been written and w has
            // passed End in the direction of the increment.
            for (double w = config.Start; iPow < config.Size || (m_referencePlot.DefaultIncrement > 0 ? w <= config.End : w >= config.End); ++iPow, w += m_referencePlot.DefaultIncrement)
                powers[iPow] = rawToUnits(1.0 / m_refBackground.Scale(w));

            m_referencePlot.PlotY(powers, 0, iPow, m_referencePlot.DefaultStart, m_referencePlot.DefaultIncrement);
        }

        /// <summary>
        /// Sets the progress bar to the number of points collected so far across all runs. When
        /// called off the UI thread it runs there, and any exception is rethrown on the calling
        /// thread.
        /// </summary>
        private void UpdateStatusBar()
        {
            if (this.InvokeRequired)
            {
                Exception syncEx = null;
                this.Invoke(new Action(() =>
                {
                    try { UpdateStatusBar(); }
                    catch (Exception ex) { syncEx = ex; }
                }));

                if (syncEx != null)
                    throw syncEx;
                return;
            }

            try
            {
                // Example: with 3 runs finished, 200 points per run and m_curPt at 50, the value
                // is 650, clamped to the bar's range.
                int PtsCollected = NumBackgroundsAcquired * m_nPtsPerBackground + m_curPt;
                int newVal = Math.Max(pbComplete.Minimum, Math.Min(pbComplete.Maximum, PtsCollected));
                pbComplete.Value = newVal;
            }
            catch (Exception ex)
            {
                throw new ArgumentOutOfRangeException("The current background iteration was out of range.", ex);
            }
        }

        /// <summary>
        /// Caches the first row's original height and size type on the first call, so the row can
        /// be restored later. In lock-in mode that row is collapsed to 0 %; otherwise it goes back
        /// to the cached style, or 45 % if none was cached.
        /// </summary>
        private void UpdatePowerPlotLayout()
        {
            if (cachedPowerPlotHeight == null)
                cachedPowerPlotHeight = tableLayoutPanel11.RowStyles[0].Height;

            if (cachedPowerPlotSizeType == null)
                cachedPowerPlotSizeType = tableLayoutPanel11.RowStyles[0].SizeType;

            if (UseLockin)
                tableLayoutPanel11.RowStyles[0] = new RowStyle(SizeType.Percent, 0);
            else 
                tableLayoutPanel11.RowStyles[0] = new RowStyle((SizeType)(cachedPowerPlotSizeType ?? SizeType.Percent), cachedPowerPlotHeight ?? 45.0f);
        }

        /// <summary>
        /// Redraws the power plot on the UI thread and then updates the progress bar. Errors are
        /// shown to the user rather than thrown.
        /// </summary>
        private void UpdateLockinPlot()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateLockinPlot));
                return;
            }

            try
            {
                int curBackground = m_curBackground;

                double[] srUpdateArray = null;

                // Once at least one run has advanced, each point is averaged over only the runs
                // that already hold that index. For example, runs [1,2,3] and [3,4] give [2,3,3].
                // Before that, the first run is plotted as collected.
                if (m_curBackground > 0)
                {
                    List<double> yData = new List<double>();

                    int maxPoints = m_backgrounds.Max((List<double> item) => item.Count());
                    for (int index = 0; index < maxPoints; index++)
                    {
                        double value = 0.0;
                        int count = 0;

                        foreach (var background in m_backgrounds)
                        {
                            if (index >= background.Count())
                                continue;

                            value += background[index]; 
                            count++;
                        }

                        yData.Add(count > 0 ? (value / count) : double.NaN);
                    }

                    if (yData.Count() > 0)
                        srUpdateArray = yData.ToArray();
                }
                else
                    srUpdateArray = m_backgrounds[curBackground].ToArray();


                // BeginUpdate and EndUpdate wrap the redraw in try/finally, so a plotting error
                // cannot leave the graph suspended.
                graph.BeginUpdate();
                try
                {
                    if (srUpdateArray == null)
                        m_powerPlot.ClearData();
                    else
                        m_powerPlot.PlotY(srUpdateArray);

                }
                finally
                {
                    graph.EndUpdate();
                }
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unusual Error");
            }

        }

        private void NotifyUpdateLockinPlot()
        {
            // Copies updateWorker to a local first, so the field being cleared between the check
            // and the call cannot cause a null dereference.
            var worker = updateWorker;
            if (worker == null)
                return;
            worker.NotifyUpdate();
        }

        /// <summary>
        /// Resets the run and point counters, creates one empty list per run and sizes the progress
        /// bar to runs × points. It must run on the UI thread and marshals itself there when
        /// needed.
        /// </summary>
        private void SetUpAveraging(int NumBackgrounds, int pts)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<int, int>(SetUpAveraging), NumBackgrounds, pts);
                    return;
                }

                m_nBackgroundsToAcquire = NumBackgrounds;
                m_nPtsPerBackground = pts;

                m_curBackground = 0;
                m_curPt = 0;

                // The list is built from an array of NumBackgrounds nulls, so that each slot can
                // then be replaced by its own empty list.
                m_backgrounds = new List<List<double>>(new List<double>[NumBackgrounds]);
                for (int i = 0; i < NumBackgrounds; i++)
                    m_backgrounds[i] = new List<double>();

                pbComplete.Value = 0;
                pbComplete.Minimum = 0;
                pbComplete.Maximum = (NumBackgrounds * pts);
                pbComplete.Enabled = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to set up averager.", ex);
            }
        }

        /// <summary>
        /// Starts a lock-in background sweep with the form's current settings. If callback is null,
        /// the method blocks until the sweep ends and rethrows any error; otherwise it returns and
        /// reports the outcome through callback.
        /// </summary>
        private void AcquireBackgrounds(Action<Exception> callback)
        {
            // Brings size and point resolution into agreement before the configuration is read.
            UpdateSpectraResolutionParameters();
            SpectraConfiguration config = Configuration;

            m_powerPlot.ClearData();
            if (UseLockin)
                yAxis1.Caption = LockinChannel.GetLabel(true);
            else
                yAxis1.Caption = string.Format("Power ({0})", (rtDirector.NanoIR.IR6455Config.PowerMeter.Units));

            m_powerPlot.DefaultStart = config.Start;
            // The plot increment takes the sign of End − Start, so a descending range plots with a
            // negative step.
            m_powerPlot.DefaultIncrement = ((Math.Sign(config.End - config.Start) >= 0) ? 1 : -1) * config.PointResolution;
            m_powerPlot.HistoryCapacity = (config.Size * 2); //Twice as big so we can just update either reference or target data and not reinit both
            DrawReferencePlot();
            SetUpAveraging((int)tbAverages.Value, config.Size);

            m_attenPower = new double[config.Size];

            var stoppingMethod = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.IR_POWER;

            double speedInCmPerSec = this.FastSweepRate;

            m_curPt = 0;
            uint curBackground = 0;

            const double SampleDelay = 0;

            Exception syncEx = null;
            ManualResetEvent rtmComplete = new ManualResetEvent(false);
            // Completion handler for the sweep. On success it moves to the next run and resets the
            // point index. Whatever happens, it stops the laser, calls the caller's callback and
            // sets rtmComplete, so a blocking caller is always released.
            Action<Exception> m_callback = delegate (Exception ex)
            {
                try
                {
                    syncEx = ex;
                    if (ex == null)
                    {
                        m_curPt = 0;
                        m_curBackground++;
                    }

                    var currentBackground = this.AveragedBackground;

                    if (this.NumBackgroundsAcquired > 1)
                    {
                        NotifyUpdateLockinPlot();
                        // The health test runs only after a successful run that was not cancelled
                        // through cxEvent. It also needs a reference background, the test enabled
                        // in configuration, and a non-sample background.
                        if (ex == null && cxEvent.WaitOne(0) == false && m_refBackground != null && rtDirector.NanoIR.IR6455Config.LaserHealthTestEnabled && !IsSampleBackground)
                            TestLaserHealth(currentBackground);
                    }
                }
                catch (Exception ex2)
                {
                    Program.ShowErrorMessage(new Exception("There was an error in post-processing of the background.", ex2), "Error");
                }
                finally
                {
                    try { rtDirector.NanoIR.IRStopLaser(); } catch (Exception ex2) { Program.ShowErrorMessage(ex2, "Laser Error"); }
                    try { if (callback != null) callback(ex); rtmComplete.Set(); } catch (Exception ex2) { Program.ShowErrorMessage(ex2, "Inner Error"); }
                    finally { try { rtmComplete.Set(); } catch (Exception ex2) { Program.ShowErrorMessage(ex2, "Obscure Error"); } }
                }
            };


            if (UseLockin)
            {
                DataChannel lockinChannel = LockinChannel;
                if (lockinChannel == null) throw new Exception("No lockin channel is specified.");

                var baselineNoise = new Dictionary<DataChannel, double>();
                var baselineNoiseData = new Dictionary<DataChannel, List<double>>();

                // Marks the lock-in channel for baseline correction only if its signal type
                // requires a zero offset.
                var baselineApply = new DataChannel[] { lockinChannel }.ToDictionary(c => c, c => DataChannels.IR.ChannelRequiresZeroOffset(c.DataSignal));

                
                Action<int, DataChannel, double[], double[], double[]> onData = delegate (int index, DataChannel channel, double[] lsData, double[] wavenumber, double[] power)
                {
                    try
                    {
                        // A negative index carries baseline samples rather than spectrum data.
                        // They are pooled per channel, and baselineNoise holds the running mean of
                        // every baseline sample received so far.
                        if (index < 0) //If not committing any data, use the baseline noise
                        {
                            if (baselineApply.ContainsKey(channel) && baselineApply[channel])
                            {
                                if(baselineNoiseData.ContainsKey(channel))
                                    baselineNoiseData[channel].AddRange(lsData);
                                else
                                    baselineNoiseData[channel] = lsData.ToList();

                                if (baselineNoiseData[channel].Any())
                                    baselineNoise[channel] = baselineNoiseData[channel].Average();
                            }
                            return;
                        }

                        // A change of sweep index starts a new run, so the point counter restarts
                        // at zero.
                        if (curBackground != index)
                        {
                            m_curPt = 0;
                            ++m_curBackground;
                        }
                        for (int i = 0; i < lsData.Length; ++i)
                        {
                            // Subtracts the baseline mean when one exists and floors the result at
                            // double.Epsilon, the smallest positive double, so corrected values
                            // stay above zero.
                            var lsVal = baselineNoise.ContainsKey(channel) ? Math.Max(double.Epsilon, lsData[i] - baselineNoise[channel] + 0) : lsData[i];
                            RxLockinData(channel, m_curPt, lsVal, wavenumber[i], power[i]);
                            ++m_curPt;
                            hasUnsavedData = true;
                        }
                        curBackground = Convert.ToUInt32(index);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Background acquisition error.", ex);
                    }
                };

                int baselineAverages;
                var baselineNoiseCorrectionSetting = (ConfigFileMirage.Config.Background ?? new ConfigFileMirage.MirageBackgroundSettings()).baselineNoiseCorrection;
                // Baseline averaging is turned off (0) when the setting is missing or disabled,
                // when no channel needs correction, or when its text is not an integer.
                if (baselineNoiseCorrectionSetting == null || !baselineNoiseCorrectionSetting.IsEnabled || !baselineApply.Values.Any(v => v == true) || !int.TryParse(baselineNoiseCorrectionSetting.strValue, out baselineAverages))
                    baselineAverages = 0;

                rtDirector.NanoIR.FastCollectBackground(config, baselineAverages, speedInCmPerSec, LockinTimeConstantSec, SampleDelay, stoppingMethod, new DataChannel[] { lockinChannel }, new WaitHandle[] { cxEvent }, onData, m_callback, false, (int)tbAverages.Value);
            }
            else //A lockin is required to collect mirage backgrounds.
                throw new Exception("Mirage background must use lockin data channel.");

            // Synchronous path: waits for the completion handler and rethrows the error it
            // recorded.
            if (callback == null) //Note that this is a synchronous call
            {
                rtmComplete.WaitOne();
                if (syncEx != null)
                    throw syncEx;
            }
        }

        /// <summary>
        /// Builds an IRBackground from the averaged power plot plus the sweep metadata, and writes
        /// it to path. If anything fails, m_background is cleared and the exception is rethrown.
        /// </summary>
        private void SaveBackground(string path)
        {
            try
            {
                m_background = new IRBackground();

                if (UseLockin)
                {
                    m_background.Units = LockinChannel.Units;
                    m_background.UnitScale = LockinChannel.Scale;
                    m_background.UnitOffset = LockinChannel.Offset;
                    // Plotted values have no prefix, so each one is converted into the lock-in
                    // channel's prefix before it is stored.
                    m_background.Table = m_powerPlot.GetYData().Select(y => DataValue.Convert(y, Prefix.None, this.LockinChannel.Prefix)).ToArray();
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

                m_background.fastIRSweepResolution = tbSpectraPointRes.ValueCenti;
                m_background.fastIRSweepSpeed = this.FastSweepRate;
                if (UseLockin)
                {
                    m_background.fastIRTimeConstantSec = this.LockinTimeConstantSec;
                    m_background.fastIRSampleDelaySec = 0;
                }
                else //A lockin is required to collect mirage backgrounds
                    throw new Exception("Mirage background must use lockin channel.");

                SpectraConfiguration config = Configuration;
                double start = config.Start;
                double increment = config.Increment;
                int count = m_background.Table.Length;
                m_background.StartWavenumber = start;
                // The end wavenumber is derived from the stored point count: start 1000, increment
                // 2 and 401 points give 1000 + 400·2 = 1800.
                m_background.EndWavenumber = start + ((count - 1) * increment);

                m_background.FileName = path;
                m_background.Serialize(path);
            }
            catch (Exception ex)
            {
                m_background = null;
                throw ex;
            }
        }

        /// <summary>
        /// Writes one line per spectrum point: the wavenumber, then each run's value in G6 format,
        /// separated by separator and ended with CRLF. Every run must hold at least
        /// m_nPtsPerBackground values.
        /// </summary>
        private void ExportToCSV(TextWriter writer, Char separator)
        {
            int pts = m_nPtsPerBackground;
            SpectraConfiguration config = Configuration;
            double wavenumber = config.Start;
            double increment = config.Increment;

            for (int index = 0; index < pts; index++)
            {
                writer.Write(string.Format("{0}", wavenumber));
                foreach (var background in m_backgrounds)
                    writer.Write(string.Format("{0}{1:G6}", separator, background[index]));
                writer.Write("\r\n");

                wavenumber += increment;
            }
        }

        private void AutoSaveCSV()
        {
            try
            {
                // Files go to an AutoBackgrounds folder on the desktop, which is created if
                // missing and checked again after creation.
                string autoSavePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "AutoBackgrounds");

                if (!Directory.Exists(autoSavePath))
                    Directory.CreateDirectory(autoSavePath);

                if (!Directory.Exists(autoSavePath))
                    throw new Exception(string.Format("Failed to create directory, '{0}'", autoSavePath));

                // The timestamp in the file name keeps successive saves from overwriting one
                // another, except for saves made within the same second.
                string csvFile = string.Format("background_{0}.csv", DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
                using (StreamWriter writer = new StreamWriter(Path.Combine(autoSavePath, csvFile)))
                    ExportToCSV(writer, ',');
            }
            catch (Exception ex)
            {
                throw new Exception("Error writing file.", ex);
            }
        }

        /// <summary>
        /// Loads the beamsplitter calibrations that sit next to filename, keyed by temperature. The
        /// search pattern is the base name followed by three '?' wildcards with the same extension.
        /// A file named exactly like the base is stored under temperature 0; any other match must
        /// have a numeric suffix, which becomes its key.
        /// </summary>
        private Dictionary<double, DocumentFileBeamsplitterCal> LoadBSCal(string filename)
        {
            var results = new Dictionary<double, DocumentFileBeamsplitterCal>();

            try
            {
                string baseName = Path.GetFileNameWithoutExtension(filename);
                string dir = Path.GetDirectoryName(filename);
                string extension = Path.GetExtension(filename);
                foreach (string f in Directory.GetFiles(dir, string.Format("{0}???{1}", baseName, extension)))
                {
                    string name = Path.GetFileNameWithoutExtension(f);
                    if (string.Equals(name, baseName))
                    {
                        try
                        {
                            double temperature = 0;
                            // An exact base-name file is only loaded if temperature 0 has no entry
                            // yet.
                            if (!results.ContainsKey(temperature))
                            {
                                var file = DocumentFileBeamsplitterCal.Deserialize(f);
                                results[temperature] = file;
                            }
                            continue;
                        }
                        catch (Exception ex)
                        {
                            string msg = string.Empty;
                            try { msg = string.Format("Format error in '{0}'", f); }
                            catch { msg = "BS Calibration file error 01"; }

                            throw new Exception(msg, ex);
                        }
                    }

                    // The characters after the base name are parsed as the temperature, so a
                    // suffix of "25" gives key 25. A suffix that does not parse aborts the load
                    // with the file's name in the message.
                    string strTemp = name.Substring(baseName.Length);
                    try
                    {
                        double temperature = double.Parse(strTemp, NumberStyles.Number);

                        var file = DocumentFileBeamsplitterCal.Deserialize(f);

                        results[temperature] = file;
                    }
                    catch (Exception ex)
                    {
                        string msg = string.Empty;
                        try { msg = string.Format("Format error in file '{0}'", f); }
                        catch { msg = "BS Calibration file error 02"; }

                        throw new Exception(msg, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a directory that cannot be read, is wrapped in one
                // calibration-processing exception.
                throw new Exception("Error processing beamsplitter calibration file.", ex);
            }
            
            return results;
        }
    }

}
