/*
 * Turns live acquisition data into spectrum nodes and plots in the IR document, for four sources:
 * nanoIR spectra, SNOM narrowband point spectra, SNOM broadband interferograms and Opus FTIR
 * spectra. Each source follows a begin, receive, complete sequence. DataBegin builds a spectrum
 * node, adds it to the tree, keeps it in m_acqNode and disables the tree view. ReceiveData adds
 * data to that node's plots while graph updates and zoom/pan are suspended. DataComplete loads and
 * optionally renders the node, clears m_acqNode and m_acqSpectra, and re-enables the tree. Calls
 * from other threads are run on the UI thread through Invoke, and exceptions caught inside the
 * delegate are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using AnalysisStudio;
using AnalysisStudio.NanoIR;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Stage;
using AnalysisStudio.Actuators;
using Lorvovia.Plot;
using Lorvovia.Controls;
using WeifenLuo.WinFormsUI.Docking;

using AnalysisStudio.BroadbandFTIR;
using AnalysisStudio.SNOM;
using Lorvovia.PlugIns.Analysis;
using AXD = Lorvovia.AXD;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis.Math;

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
    {
        #region INanoIRConsumer Members

        /// <summary>
        /// Handles one chunk of nanoIR points for a channel. A negative sweepNumber carries
        /// zero-offset readings rather than spectrum points. Otherwise the chunk is scaled and
        /// either appended to the channel's plot or averaged into it. Both m_acqNode and
        /// m_acqSpectra must already be set for the acquisition.
        /// </summary>
        void INanoIRConsumer.ReceiveData(int sweepNumber, Lorvovia.Data.DataChannel acqChannel, double[] data, double[] wavenumber, double[] irPower)
        {
            // Null data or wavenumber arrays are dropped silently, but irPower is used without a
            // check.
            if (data == null || wavenumber == null)
                return;
            // The delegate catches its own exception into exErr, so the failure is rethrown here
            // on the calling thread after Invoke returns.
            if (InvokeRequired)
            {
                Exception exErr = null;
                Invoke(new Action<int, DataChannel, double[], double[], double[]>((a, b, c, d, e) => { try { ((INanoIRConsumer)this).ReceiveData(a, b, c, d, e); } catch (Exception ex) { exErr = ex; } }), sweepNumber, acqChannel, data, wavenumber, irPower);
                if (exErr != null) throw exErr;
                return;
            }
            // Zero-offset case: the mean of the readings becomes the channel's Zero. For example,
            // data {1, 2, 3} sets Zero to 2.
            if (sweepNumber < 0)
            {
                SpectrumChannelZero ch = m_acqSpectra.GenericZero.Find(ch0 => acqChannel.DataSignal == ch0.DataSignal);
                if (ch == null)
                    throw new Exception("Zero-offset data was encountered for which there is no channel definition.");
                // An empty zero-offset array has no mean, so it is rejected instead of storing a
                // value.
                if (data.Any())
                    ch.Zero = data.Average();
                else
                    throw new ArgumentOutOfRangeException("Bad data was passed to the IR document during acquisition.");
                return;
            }
            // Batches redraws and freezes zoom/pan while points are added; the finally block
            // restores both even when an exception is thrown.
            m_graphSpectra.BeginUpdate();
            m_graphSpectra.SuspendZoomPan = true;
            try
            {
                // The target plot is found under the acquisition node that matches this channel. A
                // missing plot is an error, not a reason to create one.
                TreeNode node = GetPlotNode(m_acqNode.Nodes, acqChannel);
                WaveformPlot plot = GetNodePlot(node);
                if (plot == null)
                    throw new Exception(String.Format("Unable to find document node for '{0}' data.", acqChannel.Label));

                // Register if this is the begining of a new coavg
                bool useCoAvgColor = m_acqSpectra.coavgSpectraCount > 1;

                // A higher sweep number starts a new co-average pass, so the channel's point
                // counter goes back to 0. The incoming chunk then lines up with index 0 of the
                // existing plot data.
                if (currentCoAvgIndex[acqChannel] < sweepNumber)
                {
                    pointsAcquired[acqChannel] = 0;
                    currentCoAvgIndex[acqChannel] = sweepNumber;
                }

                List<double> newBackgroundData = new List<double>();

                // ix is the absolute spectrum index of each point: the points already received in
                // this sweep plus the position inside the chunk.
                for (int i = 0; i < data.Length; ++i)
                {
                    int ix = pointsAcquired[acqChannel] + i;
                    // The wavenumber is rounded to 6 decimals and compared exactly with the one
                    // expected at index ix, so chunks that arrive out of order or get lost are
                    // caught here.
                    double cwn = Math.Round(wavenumber[i], 6);
                    if (cwn != m_acqSpectra.IndexToWavenum(ix))
                        throw new Exception(string.Format("Bad wavenumber recordkeeping: looking for {0}, received {1} for i = {2}.", cwn, m_acqSpectra.IndexToWavenum(ix), ix));
                    // Points beyond the Attenuation array are dropped, but pointsAcquired still
                    // advances by the full data.Length below.
                    if (ix >= m_acqSpectra.Attenuation.Length)
                        break;
                    // Digital gain is divided by the laser's gain scalar at this wavenumber to
                    // give the IR power scale for the point.
                    double irpScale = m_acqSpectra.DigitalGain / m_acqSpectra.laserDigitalGainScalar(cwn);
                    // The IR power must be stored before AttenuationScale runs, because that call
                    // reads the array at index ix.
                    m_acqSpectra.Attenuation[ix] = irPower[i];
                    double attScale = AttenuationScale(m_acqSpectra.Attenuation, ix);
                    // Background scaling is 1.0 when the configured background option is Off or
                    // the channel opts out; otherwise the IR background scale at this wavenumber
                    // is used.
                    double bkgScale = ((ConfigFileNanoIR.BackgroundOption.Off == ConfigFile<ConfigFileNanoIR>.Config.backgroundOption) || !acqChannel.DoScaleByBackground) ? 1.0
                        : m_rtDirector.NanoIR.IRBackground.Scale(cwn);
                    double zro = m_acqSpectra.GetZeroOffset(acqChannel.DataSignal, node);
                    // Combines the raw value with the gain, attenuation, background and
                    // zero-offset factors into one plotted value.
                    newBackgroundData.Add(ScaleDataValue(data[i], acqChannel, irpScale, attScale, bkgScale, zro));
                }
                // With more than one co-average per spectrum, every sweep after sweep 0 updates
                // the existing points in place. Sweep 0 appends them.
                if (useCoAvgColor && sweepNumber > 0)
                {
                    // averaging co-averaged data
                    double[] prevData = plot.GetYData();
                    int n = pointsAcquired[acqChannel];
                    int d = newBackgroundData.Count;
                    int nPrev = sweepNumber;
                    int nCurr = sweepNumber + 1;
                    for (int i = 0; i < d; i++)
                    {
                        int j = n + i;
                        // Running mean over sweeps 0..sweepNumber. Example: sweepNumber 2,
                        // previous value 4.0 and new value 7.0 give (4.0·2)/3 + 7.0/3 = 5.0.
                        // Points n..n+d−1 must already exist from sweep 0.
                        prevData[j] = ((prevData[j] * nPrev) / nCurr) + (newBackgroundData[i] / nCurr);
                    }
                    plot.PlotY(prevData);
                }
                else
                {
                    //append the data to the plot
                    plot.PlotYAppend(newBackgroundData.ToArray());
                }

                // Advances the per-channel position so the next chunk of this sweep continues
                // where this one ended.
                pointsAcquired[acqChannel] += data.Length;

                // On Mirage systems CoAverages records completed passes. With coavgSpectraCount 4,
                // sweep 2 gives 3, and sweep 4 stays at 4.
                if (m_rtDirector.NanoIR.IsMirage)
                    m_acqSpectra.CoAverages = (sweepNumber==m_acqSpectra.coavgSpectraCount) ? sweepNumber : sweepNumber + 1;

                plot.Visible = IsChannelVisible(acqChannel.DataSignal);
            }
            catch (Exception ex)
            { throw new Exception("Error receiving spectrum data.", ex); }
            finally
            {
                // Errors while restoring the graph are shown to the user instead of thrown, so
                // they cannot replace an exception already being raised from the try block.
                try
                {
                    m_graphSpectra.SuspendZoomPan = false;
                    m_graphSpectra.DoZoomPan();
                    m_graphSpectra.EndUpdate();
                    AutoScaleSpectraAxis();
                }
                catch (Exception ex) { Program.ShowErrorMessage(ex); }
            }
        }

        /// <summary>
        /// Finishes a nanoIR acquisition: finalizes the acquisition node, releases the acquisition
        /// state, refreshes the spectra list and autosaves.
        /// </summary>
        void INanoIRConsumer.DataComplete()
        {

            if (InvokeRequired)
            {
                Exception exObj = null;
                Invoke(new Action(() => { try { ((INanoIRConsumer)this).DataComplete(); } catch (Exception ex) { exObj = ex; } }));
                if (exObj != null) throw exObj;
                return;
            }

            Dirty = true;

            // The node-specific steps are skipped when no acquisition node exists, but the state
            // reset and reload below still run.
            if (m_acqNode != null)
            {
                // Minimum-offset recalculation has to run before LoadSpectrum so the loaded
                // spectrum reflects the adjusted values.
                if(ConfigFile<ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset)
                {
                    RecalculateWithMinOffset(m_acqNode);
                }

                LoadSpectrum(m_acqNode);
                // When raw data is kept, RenderSpectra is not called.
                if (!m_rtManagerNanoIR.IRKeepRawData)
                    RenderSpectra(m_acqNode);
                m_tvSpectra.SelectNode(m_acqNode);
            }
            // Clearing the acquisition state means any later ReceiveData call for this run has no
            // node to write to.
            m_acqNode = null;
            m_acqSpectra = null;

            m_tvSpectra.Enabled = true;

            ReloadSpectra();

            // ATTEMPT AUTOSAVE
            AutoSaveDocument();
        }

        #endregion

        #region IPointSpectraConsumer Members

        /// <summary>
        /// Starts a narrowband SNOM point-spectrum acquisition by creating a SNOMSpectra node that
        /// holds the sweep layout, interferogram settings, tip locations and hardware readings. All
        /// of this runs on the UI thread.
        /// </summary>
        void IPointSpectraConsumer.DataBegin(double wavenumberStart, double wavenumberIncr, int nPoints, InterferogramParameters interferogramParms, bool biDirectional, TipLocation queryPoint, TipLocation referencePoint, SpectrumRepresentation spectrumStyle)
        {
            Action action = () =>
            {
                try
                {
                    Dirty = true;

                    splitContainer1.Panel1Collapsed = false;
                    splitContainer2.Panel1Collapsed = false;

                    foreach (WaveformPlot plot in m_graphSpectra.Plots)
                        plot.Visible = false;
                    foreach (Axis yAxis in m_graphSpectra.YAxes)
                        yAxis.Visible = false;

                    // IsBroadband false marks a node whose points arrive one wavenumber at a time,
                    // described by start, increment and point count.
                    SNOMSpectra node = new SNOMSpectra();
                    node.IsBroadband = false;
                    node.DataPoints = nPoints;
                    node.WavenumberStartActual = wavenumberStart;
                    node.WavenumberIncrActual = wavenumberIncr;
                    // The node keeps the object returned by Clone rather than the caller's
                    // parameters instance.
                    node.InterferogramParams = interferogramParms.Clone() as InterferogramParameters;
                    node.InterferogramIsBiDirectional = biDirectional;

                    node.TestLocation = queryPoint;
                    node.ReferenceLocation = referencePoint;

                    // Each acquisition channel in the interferogram parameters is registered on
                    // the node.
                    foreach (DataChannel ch in node.InterferogramParams.AcquisitionChannels)
                        node.AddDataChannel(ch);

                    // The absolute location is the motor stage position plus the tip offset,
                    // rounded to 3 decimals; without a motor stage the stage counts as the origin.
                    // For example, stage x 10.0 and tip x 0.12345 give 10.123.
                    StagePosition position = m_rtDirector.AFM.Hardware.HasMotorStage
                        ? m_rtDirector.AFM.Stage.GetPosition()
                        : new StagePosition() { x = 0.0, y = 0.0 };

                    node.Location.X = Math.Round(position.x + queryPoint.X, 3);
                    node.Location.Y = Math.Round(position.y + queryPoint.Y, 3);

                    // Each hardware reading is null when the instrument lacks that feature, so a
                    // missing reading is kept apart from a reading of zero.
                    node.LaserPower = (m_rtManagerActuators.IRHasAttenuationControl) ? (double?)this.m_rtDirector.NanoIR.Power : null;
                    node.RefArmPower = (m_rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator) ? this.m_rtDirector.SNOM.HardwareInterface.RefArmAttenValue : null;
                    node.Polarization = (m_rtManagerActuators.IRRotaryPolarizerEnabled) ? (double?)this.m_rtDirector.NanoIR.RotaryPolarization : null;
                    node.OAPFocusPos = (m_rtManagerActuators.IRHasOAPFocus) ? (double?)this.m_rtManagerActuators.IROAPFocusGetDisplayValue() : null;

                    // The tree stays disabled during acquisition so the user cannot change the
                    // selection away from the node being filled.
                    m_acqNode = SpectraTreeAdd(node);
                    m_tvSpectra.SelectNode(m_acqNode);
                    ClearPropertyView();
                    m_tvSpectra.Enabled = false;
                }
                catch (Exception ex)
                {
                    // If setup fails, the acquisition state is reset and the list reloaded. Errors
                    // during this cleanup are ignored so that the original exception is the one
                    // rethrown.
                    try
                    {
                        m_acqNode = null;
                        m_acqSpectra = null;

                        m_tvSpectra.Enabled = true;

                        ReloadSpectra();
                    }
                    catch { }
                    throw ex;
                }
            };

            if (InvokeRequired)
            {
                Exception errEx = null;
                Invoke(new Action(() => { try { action(); } catch (Exception ex) { errEx = ex; } }));
                if (errEx != null)
                    throw errEx;
            }
            else
                action();
        }

        /// <summary>
        /// Receives one interferogram for a channel at one wavenumber and one tip location. When
        /// both the test and reference interferograms for that wavenumber are present, one
        /// amplitude and one phase point are appended.
        /// </summary>
        void IPointSpectraConsumer.ReceiveData(uint sweepNumber, TipLocation loc, DataChannel acqChannel, double[] data, double wavenumber)
        {
            Action action = () =>
            {
                m_graphSpectra.BeginUpdate();
                m_graphSpectra.SuspendZoomPan = true;
                try
                {
                    SNOMSpectra acqSpectra = m_acqNode.Tag as SNOMSpectra;
                    if (acqSpectra == null)
                        throw new Exception("Missing point-spectrum data acquisition information.");

                    // Amplitude and phase are stored under channels derived from the acquired
                    // signal; both plots must already exist on the node.
                    DataChannel ampCh = acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.SnomMagnitude));
                    DataChannel phaseCh = acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.SnomPhase));

                    WaveformPlot ampPlot = acqSpectra.AmplitudePlots.ContainsKey(ampCh) ? acqSpectra.AmplitudePlots[ampCh] : null;
                    WaveformPlot phasePlot = acqSpectra.PhasePlots.ContainsKey(phaseCh) ? acqSpectra.PhasePlots[phaseCh] : null;

                    if (ampPlot == null || phasePlot == null)
                        throw new Exception("Point-spectrum plots have gone missing.");

                    // For bidirectional sweeps only the trailing AcquisitionPointCount samples are
                    // kept, in reverse order. With 200 samples and a count of 100, samples 199
                    // down to 100 are used.
                    if (acqSpectra.InterferogramIsBiDirectional && data != null)
                        data = data.Skip(data.Length - acqSpectra.InterferogramParams.AcquisitionPointCount).Reverse().ToArray();  //Take the data reverse sweep portion

                    // Fits a sine to the test data and to the reference data, then derives the
                    // amplitude ratio, the phase difference and the summed RMS residual. Missing
                    // or empty input appends NaN points and a zero residual, so the plots still
                    // advance by one point.
                    Action<double[], double[]> ApplyCalculations = (a, b) =>
                    {
                        if ((a == null) || (b == null) || (a.Length == 0) || (b.Length == 0))
                        {
                            ampPlot.PlotYAppend(double.NaN);
                            phasePlot.PlotYAppend(double.NaN);
                            acqSpectra.AppendRmsResidual(acqChannel, 0.0);
                            return;
                        }                        

                        double? frequency = null;
                        // When overridden, the fit frequency is fixed at 4π·wn/10000. For 1000
                        // cm⁻¹ this is 0.4π ≈ 1.257.
                        if(acqSpectra.InterferogramParams.DoOverrideNBFrequencyFit)
                            frequency = 4.0 * Math.PI * wavenumber / 10000.0;

                        PlugInSineFitting.Coeffs testDataFit = PlugInSineFitting.Fit(acqSpectra.InterferogramParams.SweepStart, acqSpectra.InterferogramParams.SweepIncrement, a, frequency);
                        PlugInSineFitting.Coeffs refDataFit = PlugInSineFitting.Fit(acqSpectra.InterferogramParams.SweepStart, acqSpectra.InterferogramParams.SweepIncrement, b, frequency);

                        double testRms = PlugInSineFitting.RMSResidual(testDataFit, acqSpectra.InterferogramParams.SweepStart, acqSpectra.InterferogramParams.SweepIncrement, a);
                        double refRms = PlugInSineFitting.RMSResidual(refDataFit, acqSpectra.InterferogramParams.SweepStart, acqSpectra.InterferogramParams.SweepIncrement, b);
                        double amplitudeRatio = testDataFit.Amplitude / refDataFit.Amplitude;
                        double phaseShift = testDataFit.Phase - refDataFit.Phase;
                        double rmsResidual = testRms + refRms;

                        double twoPI = 2.0 * Math.PI;
                        // Brings the phase difference into the range −π to π before converting it
                        // to degrees. For example, 4.0 rad becomes about −2.283 rad, which is
                        // about −130.8°.
                        while (phaseShift < -Math.PI) { phaseShift += twoPI; }
                        while (phaseShift > Math.PI) { phaseShift -= twoPI; }
                        double phaseShiftDeg = (180.0 * phaseShift) / Math.PI;

                        ampPlot.PlotYAppend(amplitudeRatio);
                        phasePlot.PlotYAppend(phaseShiftDeg);
                        acqSpectra.AppendRmsResidual(acqChannel, rmsResidual);
                    };

                    // Data is paired by location and wavenumber, so the test and reference sets
                    // may arrive in either order. The calculation runs when the second of the pair
                    // arrives, and a repeated wavenumber for the same location throws.
                    if (loc.Equals(acqSpectra.TestLocation))
                    {
                        if (!acqSpectra.TestData.ContainsKey(acqChannel))
                            acqSpectra.TestData[acqChannel] = new Dictionary<double, double[]>();
                        if (acqSpectra.TestData[acqChannel].ContainsKey(wavenumber))
                            throw new Exception("Duplicate interferogram data received.");
                        acqSpectra.TestData[acqChannel][wavenumber] = data;
                        if (acqSpectra.ReferenceData.ContainsKey(acqChannel) && acqSpectra.ReferenceData[acqChannel].ContainsKey(wavenumber))
                            ApplyCalculations(acqSpectra.TestData[acqChannel][wavenumber], acqSpectra.ReferenceData[acqChannel][wavenumber]);
                    }
                    else if (loc.Equals(acqSpectra.ReferenceLocation))
                    {
                        if (!acqSpectra.ReferenceData.ContainsKey(acqChannel))
                            acqSpectra.ReferenceData[acqChannel] = new Dictionary<double, double[]>();
                        if (acqSpectra.ReferenceData[acqChannel].ContainsKey(wavenumber))
                            throw new Exception("Duplicate interferogram reference data received.");
                        acqSpectra.ReferenceData[acqChannel][wavenumber] = data;
                        if (acqSpectra.TestData.ContainsKey(acqChannel) && acqSpectra.TestData[acqChannel].ContainsKey(wavenumber))
                            ApplyCalculations(acqSpectra.TestData[acqChannel][wavenumber], acqSpectra.ReferenceData[acqChannel][wavenumber]);
                    }
                    else
                        throw new Exception("Unknown location data encountered.");

                    // Both plots follow the channel's current visibility setting.
                    ampPlot.Visible = IsChannelVisible(acqChannel.DataSignal);
                    phasePlot.Visible = IsChannelVisible(acqChannel.DataSignal);
                }
                catch (Exception ex)
                { throw new Exception("Error receiving point-spectrum data.", ex); }
                finally
                {
                    try
                    {
                        m_graphSpectra.SuspendZoomPan = false;
                        m_graphSpectra.DoZoomPan();
                        m_graphSpectra.EndUpdate();
                        AutoScaleSpectraAxis();
                    }
                    catch (Exception ex) { Program.ShowErrorMessage(ex); }
                }
            };

            if (InvokeRequired)
            {
                Exception errEx = null;
                Invoke(new Action(() => { try { action(); } catch (Exception ex) { errEx = ex; } }));
                if (errEx != null)
                    throw errEx;
            }
            else
                action();
        }

        /// <summary>
        /// Finishes a point-spectrum acquisition with the same steps as the nanoIR completion. Here
        /// KeepRawData comes from the SNOM configuration and m_acqNode is used without a null
        /// check.
        /// </summary>
        void IPointSpectraConsumer.DataComplete()
        {

            if (InvokeRequired)
            {
                // This Invoke does not capture exceptions in the delegate the way the other
                // handlers do.
                Invoke(new Action(((IPointSpectraConsumer)this).DataComplete));
                return;
            }
            Dirty = true;

            LoadSpectrum(m_acqNode);

            if (!ConfigFile<ConfigFileSNOM>.Config.KeepRawData)
                RenderSpectra(m_acqNode);
            m_tvSpectra.SelectNode(m_acqNode);
            m_acqNode = null;
            m_acqSpectra = null;

            m_tvSpectra.Enabled = true;

            ReloadSpectra();

            // ATTEMPT AUTOSAVE
            AutoSaveDocument();
        }

        #endregion

        /// <summary>
        /// Starts a broadband SNOM acquisition. The node covers the whole wavenumber range at a 1
        /// cm⁻¹ step, and a stored reference may be attached before any data arrives.
        /// </summary>
        void ISNOMBroadbandConsumer.DataBegin(InterferogramParameters interfParams, double minWavenumber, double maxWavenumber, TipLocation queryPoint, TipLocation referencePoint, bool showRawSpectra, SpectrumRepresentation spectrumStyle)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<InterferogramParameters, double, double, TipLocation, TipLocation, bool, SpectrumRepresentation>(((ISNOMBroadbandConsumer)this).DataBegin), interfParams, minWavenumber, maxWavenumber, queryPoint, referencePoint, showRawSpectra, spectrumStyle);
                    return;
                }                
                Dirty = true;

                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;

                foreach (WaveformPlot plot in m_graphSpectra.Plots)
                    plot.Visible = false;
                foreach (Axis yAxis in m_graphSpectra.YAxes)
                    yAxis.Visible = false;

                SNOMSpectra node = new SNOMSpectra();
                node.IsBroadband = true;
                node.ShowRawSpectra = showRawSpectra;
                node.SpectrumStyle = spectrumStyle; 
                node.WavenumberStartActual = minWavenumber;
                node.WavenumberIncrActual = 1.0;
                // One point per wavenumber, including both ends. A range of 700 to 2200 gives 1 +
                // 1500 = 1501 points.
                node.DataPoints = 1 + (int)Math.Round(Math.Abs(maxWavenumber - minWavenumber));
                node.ReferenceLocation = referencePoint;
                node.TestLocation = queryPoint;

                // The calculation parameters start from the current SNOM configuration, with the
                // range overridden by this acquisition's limits.
                node.SpectrumCalculationParameters = new ConfigFileSNOM.SnomSpectrumCalculationParameters(m_rtDirector.SNOM.Config.SpectrumCalculationParameters)
                {
                    WavenumberStart = minWavenumber,
                    WavenumberEnd = maxWavenumber
                };

                StagePosition position = m_rtDirector.AFM.Hardware.HasMotorStage
                    ? m_rtDirector.AFM.Stage.GetPosition()
                    : new StagePosition() { x = 0.0, y = 0.0 };

                node.Location.X = Math.Round(position.x + queryPoint.X, 3);
                node.Location.Y = Math.Round(position.y + queryPoint.Y, 3);

                node.LaserPower = (m_rtManagerActuators.IRHasAttenuationControl) ? (double?)this.m_rtDirector.NanoIR.Power : null;
                node.RefArmPower = (m_rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator) ? this.m_rtDirector.SNOM.HardwareInterface.RefArmAttenValue : null;
                node.Polarization = (m_rtManagerActuators.IRRotaryPolarizerEnabled) ? (double?)this.m_rtDirector.NanoIR.RotaryPolarization : null;
                node.OAPFocusPos = (m_rtManagerActuators.IRHasOAPFocus) ? (double?)this.m_rtManagerActuators.IROAPFocusGetDisplayValue() : null;

                node.InterferogramParams = interfParams.Clone() as InterferogramParameters;

                foreach (DataChannel ch in node.InterferogramParams.AcquisitionChannels)
                    node.AddDataChannel(ch);

                // Use permanent user-define background if enabled
                if (m_rtDirector.SNOM.BroadbandReference != null && referencePoint == null && ManagerRealTimeSNOM.Validate(node.InterferogramParams, m_rtDirector.SNOM.BroadbandReference.InterfParms))
                {
                    foreach (DataChannel refChannel in m_rtDirector.SNOM.BroadbandReference.Data.Keys)
                    {
                        if (!node.ReferenceData.ContainsKey(refChannel))
                            node.ReferenceData[refChannel] = new Dictionary<double, double[]>();
                        node.ReferenceData[refChannel][0.0] = m_rtDirector.SNOM.BroadbandReference.Data[refChannel];
                    }
                }

                // As in the point-spectrum setup, the node is added and selected, and the tree is
                // locked until completion.
                m_acqNode = SpectraTreeAdd(node);
                m_tvSpectra.SelectNode(m_acqNode);
                ClearPropertyView();
                m_tvSpectra.Enabled = false;
            }
            catch (Exception ex)
            {
                try
                {
                    m_acqNode = null;
                    m_acqSpectra = null;

                    m_tvSpectra.Enabled = true;

                    ReloadSpectra();
                }
                catch { }
                throw ex;
            }
        }

        /// <summary>
        /// Stores the single broadband interferogram for a channel at the test or reference
        /// location, and computes the spectrum once the inputs it needs are present.
        /// </summary>
        void ISNOMBroadbandConsumer.ReceiveData(uint lineNumber, TipLocation loc, DataChannel acqChannel, double[] data)
        {
            if (InvokeRequired)
            {
                Exception locEx = null;
                Invoke(new Action(() => { try { ((ISNOMBroadbandConsumer)this).ReceiveData(lineNumber, loc, acqChannel, data); } catch (Exception ex) { locEx = ex; } }));
                if (locEx != null)
                    throw locEx;
                return;
            }
            try
            {

                // A missing location cannot be matched to the test or reference position, so it is
                // rejected before any graph state is changed.
                if (loc == null)
                    throw new Exception("Interferogram X/Y coordinates are missing.");

                m_graphSpectra.BeginUpdate();
                m_graphSpectra.SuspendZoomPan = true;
                try
                {
                    SNOMSpectra acqSpectra = m_acqNode.Tag as SNOMSpectra;
                    if (acqSpectra == null)
                        throw new Exception("Missing spectrum data acquisition information.");

                    // Broadband data has one interferogram per location and channel, always stored
                    // under key 0.0, so a second one for the same key throws.
                    if (loc.Equals(acqSpectra.TestLocation))
                    {
                        if (!acqSpectra.TestData.ContainsKey(acqChannel))
                            acqSpectra.TestData[acqChannel] = new Dictionary<double, double[]>();
                        if (acqSpectra.TestData[acqChannel].ContainsKey(0.0))
                            throw new Exception("Duplicate interferogram data received.");
                        acqSpectra.TestData[acqChannel][0.0] = data;
                    }
                    else if (loc.Equals(acqSpectra.ReferenceLocation))
                    {
                        if (!acqSpectra.ReferenceData.ContainsKey(acqChannel))
                            acqSpectra.ReferenceData[acqChannel] = new Dictionary<double, double[]>();
                        if (acqSpectra.ReferenceData[acqChannel].ContainsKey(0.0))
                            throw new Exception("Duplicate interferogram reference data received.");
                        acqSpectra.ReferenceData[acqChannel][0.0] = data;
                    }
                    else
                        throw new Exception("Unknown location data encountered.");


                    bool testAvailable = acqSpectra.TestData.ContainsKey(acqChannel) && acqSpectra.TestData[acqChannel].ContainsKey(0.0);
                    bool refAvailable = acqSpectra.ReferenceData.ContainsKey(acqChannel) && acqSpectra.ReferenceData[acqChannel].ContainsKey(0.0);
                    double[] testdata = testAvailable ? acqSpectra.TestData[acqChannel][0.0] : null;
                    double[] refdata = refAvailable ? acqSpectra.ReferenceData[acqChannel][0.0] : null;

                    // The spectrum is calculated once test data exists and either reference data
                    // exists (live or stored) or no reference location was set. In the latter case
                    // refdata can be null.
                    if (testAvailable)
                        if (refAvailable || acqSpectra.ReferenceLocation == null)
                            CalculateBroadbandSpectraSNOM(acqSpectra, acqChannel, testdata, refdata);

                }
                catch (Exception ex)
                { throw new Exception("Unable to receive all the Snom Broadband data", ex); }
                finally
                {
                    try
                    {
                        m_graphSpectra.SuspendZoomPan = false;
                        m_graphSpectra.DoZoomPan();
                        m_graphSpectra.EndUpdate();
                        AutoScaleSpectraAxis();
                    }
                    catch (Exception ex) { Program.ShowErrorMessage(ex); }
                }
            }
            catch (Exception ex)
            { throw new Exception("IR Document error processing interferogram data.", ex); }
        }



        /// <summary>
        /// Finishes a broadband acquisition with the same teardown as the point-spectrum
        /// completion, without the autosave step.
        /// </summary>
        void ISNOMBroadbandConsumer.DataComplete()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(((ISNOMBroadbandConsumer)this).DataComplete));
                return;
            }
            Dirty = true;

            LoadSpectrum(m_acqNode);

            if (!ConfigFile<ConfigFileSNOM>.Config.KeepRawData)
                RenderSpectra(m_acqNode);
            m_tvSpectra.SelectNode(m_acqNode);

            m_acqNode = null;
            m_acqSpectra = null;
            m_tvSpectra.Enabled = true;
            ReloadSpectra();
        }


        #region IOPusDataConsumer Members

        /// <summary>
        /// Starts an Opus FTIR acquisition by creating a spectrum node that holds the range,
        /// resolution, laser settings and absolute tip position, then locking the tree as the other
        /// sources do.
        /// </summary>
        void IOpusDataConsumer.DataBegin(double wnStart, double wnEnd, double spectralResolution_Wn, double laserPulseRate_kHz, TipLocation tipLocation, double laserPower_Percent)
        {
            if (InvokeRequired)
            {
                Exception locEx = null;
                Invoke(new Action(() => { try { ((IOpusDataConsumer)this).DataBegin(wnStart, wnEnd, spectralResolution_Wn, laserPulseRate_kHz, tipLocation, laserPower_Percent); } catch (Exception ex) { locEx = ex; } }));
                if (locEx != null)
                    throw locEx;
                return;
            }
            try
            {
                Dirty = true;

                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;

                foreach (WaveformPlot plot in m_graphSpectra.Plots)
                    plot.Visible = false;

                foreach (Axis yAxis in m_graphSpectra.YAxes)
                    yAxis.Visible = false;


                OpusFtirSpectrum node = new OpusFtirSpectrum();
                node.WnStart = wnStart;
                node.WnEnd = wnEnd;
                node.SpectralResolution_Wn = spectralResolution_Wn;
                node.TipLocation = tipLocation;
                node.ExperimentSettings = new BroadbandFtirExperimentSettings()
                {
                    LaserPulseRate_kHz = laserPulseRate_kHz,
                    LaserPower_Percent = laserPower_Percent

                };

                StagePosition position = m_rtDirector.AFM.Hardware.HasMotorStage
                    ? m_rtDirector.AFM.Stage.GetPosition()
                    : new StagePosition() { x = 0.0, y = 0.0 };

                // The absolute position is the stage position plus the tip offset, rounded to 3
                // decimals, with z set to 0.0.
                node.AbsoluteLocation = new Lorvovia.AXD.Position(Math.Round(position.x + tipLocation.X, 3), Math.Round(position.y + tipLocation.Y, 3), 0.0);

                m_acqNode = SpectraTreeAdd(node);
                m_tvSpectra.SelectNode(m_acqNode);
                ClearPropertyView();
                m_tvSpectra.Enabled = false;
            }
            catch (Exception ex)
            {
                // On failure the acquisition state is reset and the exception is wrapped with
                // context before rethrowing.
                m_acqNode = null;
                m_acqSpectra = null;

                m_tvSpectra.Enabled = true;

                ReloadSpectra();

                throw new Exception("Error in DocIR IOpusDataConsumer.DataBegin", ex);
            }
        }
        #endregion
    }
}
