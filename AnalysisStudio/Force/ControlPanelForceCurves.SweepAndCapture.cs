/*
 * Runs the force-curve sweep panel. Toolbar handlers start, stop and capture sweeps through
 * m_rtManager. Text-box handlers clamp the Z limit, Z range, rate and resolution against each
 * other, then call UpdateSweepParameters, which aborts a continuous sweep and restarts it from the
 * ScanComplete event. GetSweepParameters turns those boxes into the SweepParameters that
 * CaptureData hands on. The channel and display handlers keep the combo boxes, center and range
 * boxes and plot axes in step with m_controlPanelSettings, with m_bNoUpdate, bPropagate and
 * acqChannelSuppressUpdate guarding against re-entry, and acquisition callbacks are marshalled to
 * the UI thread with Invoke or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.Stage;
using Lorvovia.AFMAutomation;
using AnalysisStudio.Sweep;
using NationalInstruments.UI;
using System.Linq;
using System.Drawing;

namespace AnalysisStudio.Force
{
    public partial class ControlPanelForceCurves : ControlPanel, IRealtimeComponent, IRegistryPersistence, IForceDistanceConsumer, IArrayController
    {
        /// <summary>
        /// Fits channel ch's vertical axis around its stored center so that both trace and retrace
        /// data fit. The center is converted from the channel's prefix to base units and the
        /// largest distance from it to any sample is doubled into a symmetric range. Example:
        /// center 1.0 with data from 0.7 to 1.2 gives 2*max(0.3,0.2)=0.6, so the axis runs from 0.7
        /// to 1.3. Any exception is shown in an error dialog instead of being thrown.
        /// </summary>
        private void AutoVerticalRange(int ch)
        {
            try
            {
                Lorvovia.Metric.Prefix prefix = this.m_controlPanelSettings.GetSelectedAcqChannels()[ch].Prefix;
                double valCenter = Lorvovia.Metric.DataValue.Convert(this.m_controlPanelSettings.GetChannelCenter(ch), prefix, Lorvovia.Metric.Prefix.Unit); ;
                // Compute the minimum and maximum range of the new data
                double dmin = double.PositiveInfinity, dmax = double.NegativeInfinity;

                foreach (double y in m_tracePlot[ch].GetYData())
                {
                    if (y < dmin) dmin = y;
                    if (y > dmax) dmax = y;
                }

                foreach (double y in m_retracePlot[ch].GetYData())
                {
                    if (y < dmin) dmin = y;
                    if (y > dmax) dmax = y;
                }


                // Return if min and max values were not initialized to real values
                if (double.IsInfinity(dmin) || double.IsInfinity(dmax)) return;

                double newRange = 2 * Math.Max(Math.Abs(valCenter - dmin), Math.Abs(valCenter - dmax));
                double nRange = Lorvovia.Metric.DataValue.Convert(newRange, Lorvovia.Metric.Prefix.Unit, prefix);
                double rangeMin = valCenter - 0.5 * newRange;
                double rangeMax = valCenter + 0.5 * newRange;
                // If every sample equals the center, the range is zero, so the axes and the stored
                // settings are left unchanged.
                if (rangeMin != rangeMax)
                {
                    m_tracePlot[ch].YAxis.Range = m_retracePlot[ch].YAxis.Range = new Range(rangeMin, rangeMax);
                    // Settings and the range box hold the range in the channel's own prefix, hence
                    // nRange and not newRange.
                    this.m_controlPanelSettings.SetChannelRange(ch, nRange);
                    this.m_tbDisplayRange[ch].Value = nRange;
                }



            }
            catch (System.Exception unknown)
            {
                Program.ShowErrorMessage(unknown, "Auto Range Error");
            }
        }

        #region CONTROL PANEL EVENT HANDLERS
        /// <summary>
        /// Unsubscribes itself first so that later ScanComplete events do not restart again. It
        /// then queues SweepStart(true) on the UI thread with BeginInvoke, which returns without
        /// waiting.
        /// </summary>
        private void Restart()
        {
            m_rtManager.ScanComplete -= new ScanCompleteHandler(Restart);
            //need to use a delegate, as Restart() may have being called from a different thread
            this.BeginInvoke(new Action(delegate()
            {
                SweepStart(true);
            }));
        }

        /// <summary>
        /// Applies changed settings to a continuous sweep by aborting it and letting Restart start
        /// a new sweep once the abort raises ScanComplete. Restart is subscribed before Abort so
        /// the completion event cannot be missed. When no continuous sweep is running, nothing is
        /// done here. Failures are wrapped and shown in a dialog.
        /// </summary>
        private void UpdateSweepParameters()
        {
            try
            {
                if (IsSweepingContinuously)
                {
                    m_rtManager.ScanComplete += Restart;
                    m_rtManager.Abort();
                    // The flag is cleared right after Abort; Restart calls SweepStart(true) once
                    // the scan completes.
                    IsSweepingContinuously = false;
                }
            }
            catch (Exception ex)
            {
                var message = new Exception("Unable to restart the force curve.", ex);
                Program.ShowErrorMessage(message, "Force Curve Error");
            }
        }

        #region FORCE LIMITS SETTERS

        /// <summary>
        /// The trigger signal is whichever channel the AFM manager uses as its feedback input.
        /// </summary>
        private DataChannel TriggerChannel => m_rtManagerAFM.FeedbackInputChannel;

        private ForceLimitMode TriggerMode => LimitMode;

        /// <summary>
        /// Signals whose lower-cased name contains "amplitude" or "ampinst" get Negative polarity;
        /// all others get Positive.
        /// </summary>
        private ForceLimitPolarity TriggerPolarity => TriggerChannel.DataSignal.ToLower().Contains("amplitude") ||
                                                      TriggerChannel.DataSignal.ToLower().Contains("ampinst")
            ? ForceLimitPolarity.Negative
            : ForceLimitPolarity.Positive;

        /// <summary>
        /// Picks the threshold box that matches polarity and mode. Positive uses the deflection
        /// boxes and Negative the amplitude boxes; ABSOLUTE reads the max-deflection or
        /// min-amplitude box, RELATIVE the delta box, and DISABLED returns 0. Any other mode throws
        /// NotSupportedException, which reaches CaptureSettings.
        /// </summary>
        private double TriggerValue
        {
            get
            {
                if (ForceLimitPolarity.Positive == TriggerPolarity)
                {
                    switch (TriggerMode)
                    {
                        case ForceLimitMode.DISABLED:
                            return 0d;
                        case ForceLimitMode.ABSOLUTE:
                            return m_tbMaxDeflection.Value;
                        case ForceLimitMode.RELATIVE:
                            return m_tbDeflectionDelta.Value;
                        default:
                            throw new NotSupportedException("Unsupported force-curve trigger mode encountered.");
                    }
                }
                else
                {
                    switch (TriggerMode)
                    {
                        case ForceLimitMode.DISABLED:
                            return 0d;
                        case ForceLimitMode.ABSOLUTE:
                            return m_tbMinAmplitude.Value;
                        case ForceLimitMode.RELATIVE:
                            return m_tbAmplitudeDelta.Value;
                        default:
                            throw new NotSupportedException("Unsupported force-curve trigger mode encountered.");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Z limit box from any thread; on a worker thread it re-invokes itself
        /// synchronously on the box's UI thread. m_bNoUpdate is raised during the write so that
        /// m_tbZLimit_ValueUpdated, if raised, skips its clamp and restart. The flag is then
        /// restored to its previous value, not forced to false, so a caller that already holds the
        /// guard keeps it.
        /// </summary>
        private void SetZLimit(double zlim)
        {
            if (m_tbZLimit.InvokeRequired)
            {
                m_tbZLimit.Invoke(new Action<double>(SetZLimit), zlim);
                return;
            }

            var original_no_update = m_bNoUpdate;
            try
            {
                m_bNoUpdate = true;
                m_tbZLimit.Value = zlim;
            }
            finally
            {
                m_bNoUpdate = original_no_update;
            }
        }

        /// <summary>
        /// Sets channel 0's display range from any thread, then redraws the vertical scale on the
        /// UI thread.
        /// </summary>
        private void SetYAxisRange(double range)
        {
            if (m_tbDisplayRange0.InvokeRequired)
            {
                m_tbDisplayRange0.Invoke(new Action<double>(SetYAxisRange), range);
                return;
            }

            m_tbDisplayRange0.Value = range;
            UpdateVerticalScale();
        }

        #endregion

        /// <summary>
        /// Channels with the same label and units share one Y axis, found by caption. When no axis
        /// matches, a new visible axis with a fixed range is created and added to the graph.
        /// </summary>
        YAxis ObtainYAxis(DataChannel dataChannel)
        {
            string txt = this.DSLabel(dataChannel);
            foreach (YAxis ya in m_graph.YAxes)
            {
                if (ya.Caption == txt)
                {
                    return ya;
                }
            }
            YAxis yAxis = new YAxis();
            yAxis.Caption = txt;
            yAxis.Visible = true;
            yAxis.Mode = AxisMode.Fixed;
            m_graph.YAxes.Add(yAxis);	
            return yAxis;
        }

        /// <summary>
        /// Builds the caption used to match axes; for example, label Deflection and units V give
        /// "Deflection (V)".
        /// </summary>
        string DSLabel(DataChannel dataChannel)
        {
            return string.Format("{0} ({1})", dataChannel.Label, dataChannel.Units);
        }

        /// <summary>
        /// Before starting, the setpoint box and cursor are refreshed from the AFM setpoint through
        /// the feedback channel's scale and offset; for example, setpoint 0.5 with scale 2 and
        /// offset 0.1 shows 1.1. When engaged, the Z limit is reset on the first sweep since
        /// engaging, and again whenever feedback is on with a force limit active. Channels
        /// recording the feedback signal without auto-center are then centered on that setpoint. On
        /// failure the error is shown and the stop handler aborts the acquisition.
        /// </summary>
        private void m_toolStripButtonStart_Click(object sender, EventArgs e)
        {
            try
            {
                DataChannel fc = this.m_rtManagerAFM.FeedbackInputChannel;
                this.m_tbSetpoint.Value = this.m_rtManagerAFM.Setpoint * (double)fc.Scale + fc.Offset;
                this.m_setpointCursor.YPosition = this.m_tbSetpoint.Value;
                if (this.m_rtManagerAFM.IsEngaged)
                {
                    if (!HasAcquiredSinceEngaged ||
                        (m_rtManagerAFM.Controller.FeedbackIsEnabled && LimitMode != ForceLimitMode.DISABLED))
                    {
                        double maxSetting = PiezoVoltageToHeight(m_rtManagerAFM.Controller.Height);
                        double minimum = PiezoVoltageToHeight(-10d);

                        // The limit becomes the height at -10 minus the Z range, but never above
                        // the current piezo height.
                        m_tbZLimit.Value = Math.Min(minimum - m_tbZRange.Value, maxSetting);

                        HasAcquiredSinceEngaged = true;
                    }

                    DataChannel[] chan = m_controlPanelSettings.GetSelectedAcqChannels();
                    for (int ch = 0; ch < chan.Length; ch++)
                    {
                        // Only a channel showing the same signal as the feedback input is
                        // re-centered, and only when its auto-center box is off.
                        if (!m_chkAutoCenter[ch].Checked && fc.DataSignal == chan[ch].DataSignal)
                        {
                            m_controlPanelSettings.SetChannelCenter(ch, this.m_rtManagerAFM.Setpoint * fc.Scale + fc.Offset);
                            m_tbDisplayCenter[ch].Value = this.m_rtManagerAFM.Setpoint * fc.Scale + fc.Offset;
                            UpdateVerticalScale(ch);
                        }
                    }
                }

                SweepStart(true);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to sweep");
                m_toolStripButtonStop_Click(null, null);
            }
        }

        /// <summary>
        /// Also used as the error path of the start handler, which calls it with null arguments.
        /// </summary>
        private void m_toolStripButtonStop_Click(object sender, EventArgs e)
        {
            AcquireAbort();
        }

        /// <summary>
        /// While a sweep runs, the capture is deferred. CaptureNow is hooked to both
        /// IterationComplete and ScanComplete so that whichever fires first captures the data, and
        /// the acquire and capture buttons stay disabled until then. With no sweep running, the
        /// plotted data are captured at once.
        /// </summary>
        private void m_toolStripButtonCapture_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_rtManager.IsRunning)
                {
                    //disable the start button so the user doesn't reset the sweep after the capture
                    m_btnAcquire.Enabled = false;
                    m_toolStripButtonCapture.Enabled = false;

                    m_rtManager.IterationComplete += CaptureNow;
                    m_rtManager.ScanComplete += CaptureNow;
                }
                else
                {
                    CaptureData();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Force Curve Error");
            }
        }

        /// <summary>
        /// Show(this) makes this panel the owner only when the window is hidden; a visible window
        /// gets the plain Show() call.
        /// </summary>
        private void m_toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_controlPanelSettings.Visible)
                {
                    m_controlPanelSettings.Show();
                }
                else
                {
                    m_controlPanelSettings.Show(this);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Force Curve Settings Error");
            }
        }

        /// <summary>
        /// Unhooks itself from both events first, so when the second event fires it finds no
        /// handler and the capture happens once. The button reset and the capture then run on the
        /// UI thread, synchronously through Invoke when called from another thread.
        /// </summary>
        private void CaptureNow()
        {
            m_rtManager.IterationComplete -= CaptureNow;
            m_rtManager.ScanComplete -= CaptureNow;

            Action captureForces = new Action(() =>
            {
                //reset to original states
                m_btnAcquire.Enabled = true;
                m_toolStripButtonCapture.Enabled = true;

                CaptureData();
            });

            if (InvokeRequired)
                this.Invoke(captureForces);
            else
                captureForces();
        }

        /// <summary>
        /// Clamps the Z limit so that the sweep start, Z limit plus Z range, never exceeds the
        /// box's maximum. For example, RangeMax 10 with Z range 3 caps the limit at 7, and values
        /// below RangeMin are raised to it. m_bNoUpdate keeps the clamping writes from re-entering
        /// this handler and the other sweep handlers; the new setting is then pushed to a
        /// continuous sweep.
        /// </summary>
        private void m_tbZLimit_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    double min = m_tbZLimit.RangeMin;
                    double max = m_tbZLimit.RangeMax - m_tbZRange.Value;
                    if (m_tbZLimit.Value > max) m_tbZLimit.Value = max;
                    else if (m_tbZLimit.Value < min) m_tbZLimit.Value = min;
                    UpdateSweepParameters();
                }
                finally { m_bNoUpdate = false; }
            }
        }

        /// <summary>
        /// Mirrors the Z-limit clamp: the range may be at most RangeMax minus the limit (RangeMax
        /// 10 and limit 7 allow at most 3) and no less than 0.000000001.
        /// </summary>
        private void m_tbZRange_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    double min = (double)0.000000001;
                    double max = m_tbZLimit.RangeMax - m_tbZLimit.Value;
                    if (m_tbZRange.Value > max) m_tbZRange.Value = max;
                    else if (m_tbZRange.Value < min) m_tbZRange.Value = min;
                    UpdateSweepParameters();
                }
                finally { m_bNoUpdate = false; }
            }
        }

        /// <summary>
        /// Rate and resolution are capped together so that 2 × rate × resolution stays at or below
        /// 20000; for example, resolution 500 allows a rate of at most 20. A zero resolution gives
        /// an infinite cap, so nothing is clamped.
        /// </summary>
        private void m_tbRate_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    double resolution = m_tbResolution.Value;
                    double max = (20000) / (2 * resolution);
                    if (m_tbRate.Value > max) m_tbRate.Value = max;
                    UpdateSweepParameters();
                }
                finally { m_bNoUpdate = false; }
            }
        }

        /// <summary>
        /// Applies the same product cap from the resolution side; for example, rate 10 allows at
        /// most 1000 points.
        /// </summary>
        private void m_tbResolution_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    double rate = m_tbRate.Value;
                    double max = (20000) / (2 * rate);
                    if (m_tbResolution.Value > max) m_tbResolution.Value = max;
                    UpdateSweepParameters();
                }
                finally { m_bNoUpdate = false; }
            }
        }

        /// <summary>
        /// Selects, in combo box index, the first item whose DataSignal matches the channel's, and
        /// falls back to the first item when none matches. acqChannelSuppressUpdate is held for the
        /// whole call, including the early return, so the combo box handlers do not write the
        /// selection back to settings.
        /// </summary>
        private void SetAcqChannel(int index, DataChannel channel)
        {
            acqChannelSuppressUpdate = true;
            try
            {
                foreach (object item in m_cbChannel[index].Items)
                {
                    if ((item is DataChannel) && ((item as DataChannel).DataSignal == channel.DataSignal))
                    {
                        m_cbChannel[index].SelectedItem = item;
                        return;
                    }
                }

                m_cbChannel[index].SelectedIndex = 0;
            }
            finally { acqChannelSuppressUpdate = false; }
        }

        /// <summary>
        /// Second half of a channel change made during a run: it was subscribed to ScanComplete
        /// before the abort and unsubscribes itself first. On the UI thread it refreshes every
        /// selected channel's combo box, text-box formats and plot from settings, then restarts the
        /// sweep. All channels are refreshed, since this handler receives no channel index.
        /// </summary>
        private void ScaryUpdate()
        {
            m_rtManager.ScanComplete -= ScaryUpdate;
            this.BeginInvoke(new Action(() =>
            {
                var chan = m_controlPanelSettings.GetSelectedAcqChannels();
                for (int ch = 0; ch < chan.Length; ch++)
                {
                    SetAcqChannel(ch, chan[ch]);
                    ControlPanelForceSettings.SetTextBoxDataType(ref m_tbDisplayCenter[ch], chan[ch]);
                    ControlPanelForceSettings.SetTextBoxDataType(ref m_tbDisplayRange[ch], chan[ch]);
                    UpdatePlotGUI(ch, chan[ch]);
                }

                UpdateSignalsGUI();
                SweepStart(true);
            }
                ));
        }

        /// <summary>
        /// While a sweep runs, the GUI change waits for the abort to finish through ScaryUpdate.
        /// Otherwise the combo box, text-box formats, signal list and plot for channel ch are
        /// updated at once.
        /// </summary>
        private void m_controlPanelSettings_OnChannelUpdated(int ch, DataChannel dataChannel)
        {
            try
            {
                if (m_rtManager.IsRunning)
                {
                    m_rtManager.ScanComplete += ScaryUpdate;
                    m_rtManager.Abort();
                    return;
                }

                SetAcqChannel(ch, dataChannel);
                ControlPanelForceSettings.SetTextBoxDataType(ref m_tbDisplayCenter[ch], dataChannel);
                ControlPanelForceSettings.SetTextBoxDataType(ref m_tbDisplayRange[ch], dataChannel);
                UpdateSignalsGUI();
                UpdatePlotGUI(ch, dataChannel);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Force Curve Error");
            }
        }

        /// <summary>
        /// A range change from the settings window goes into the matching box and redraws that
        /// channel's scale.
        /// </summary>
        private void m_controlPanelSettings_OnRangeUpdated(int ch, double value)
        {
            m_tbDisplayRange[ch].Value = value;
            UpdateVerticalScale(ch);
        }

        /// <summary>
        /// A center change from the settings window is handled the same way as a range change.
        /// </summary>
        private void m_controlPanelSettings_OnCenterUpdated(int ch, double value)
        {
            m_tbDisplayCenter[ch].Value = value;
            UpdateVerticalScale(ch);
        }

        /// <summary>
        /// The retrace colour is the RGB inverse of the trace colour. A near-white inverse is
        /// replaced with grey; for example, a black trace gives (255,255,255), which becomes
        /// (205,205,205).
        /// </summary>
        private void UpdatePlotGUI(int ch, DataChannel dataChannel)
        {
            Color cUp = dataChannel.LineColor;
            Color cDown = System.Drawing.Color.FromArgb(cUp.A, 255 - cUp.R, 255 - cUp.G, 255 - cUp.B);
            if ((cDown.R > 205) && (cDown.G > 205) && (cDown.B > 205))
                cDown = System.Drawing.Color.FromArgb(cUp.A, 205, 205, 205);

            // The old axis is removed unless another selected channel's label still matches its
            // caption, because ObtainYAxis shares axes between channels.
            YAxis oldYAxis = m_tracePlot[ch].YAxis;
            if (null != oldYAxis)
            {
                bool found = false;
                DataChannel[] chan = m_controlPanelSettings.GetSelectedAcqChannels();
                for (int i = 0; i < chan.Length; i++)
                {
                    if ((i != ch) && (oldYAxis.Caption == DSLabel(chan[i])))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    m_graph.YAxes.Remove(oldYAxis);
                }
            }

            if (dataChannel.Enabled)
            {
                m_retracePlot[ch].YAxis = m_tracePlot[ch].YAxis = ObtainYAxis(dataChannel);
                // The down label takes the trace colour and the up label takes the retrace colour.
                labelDn[ch].ForeColor = m_tracePlot[ch].LineColor = cUp;
                labelUp[ch].ForeColor = m_retracePlot[ch].LineColor = cDown;
                labelUp[ch].Visible = labelDn[ch].Visible = true;
                m_tracePlot[ch].YAxis.CaptionForeColor = cUp;
                m_tracePlot[ch].Visible = m_retracePlot[ch].Visible = true;
            }
            else
            {
                labelUp[ch].Visible = labelDn[ch].Visible = false;
                m_tracePlot[ch].Visible = m_retracePlot[ch].Visible = false;
            }

            // Only a channel 0 change refreshes feedback-channel visibility.
            if (ch == 0)
                UpdateFeedbackChannelVisibility();
            UpdateVerticalScale(ch);
        }

        /// <summary>
        /// Pairs each acquisition channel with its plotted curves by position: the down plot
        /// always, and the up plot when the sweep is bidirectional, which GetSweepParameters always
        /// sets. Invalid sweep parameters throw before anything is captured.
        /// </summary>
        private void CaptureData()
        {
            var settings = GetSweepParameters();
            var down = new List<SweepData>();
            var up = new List<SweepData>();

            int ch = 0;
            foreach (var dataChannel in settings.AcqChannels)
            {
                WaveformPlot plot = DnPlot(ch);
                down.Add(new SweepData(settings.SweepChannel, dataChannel, plot));

                if (settings.IsBiDirectional)
                {
                    plot = UpPlot(ch);
                    up.Add(new SweepData(settings.SweepChannel, dataChannel, plot));
                }
                ch++;
            }
            rtDirector.Sweep.CaptureData(settings, down, up);
        }
        #endregion

        /// <summary>
        /// Describes the height channel from the data-channel config, looked up by case-insensitive
        /// name. Its limits are the inputs -10 and 10 passed through its scale and offset, and they
        /// are swapped when a negative scale leaves max below min.
        /// </summary>
        private ChannelDefinition SweepChannel
        {
            get
            {
                DataChannel height = Lorvovia.Config.ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
                double min = height.ScaleAndOffset(-10d, Lorvovia.Metric.Prefix.Unit);
                double max = height.ScaleAndOffset(10d, Lorvovia.Metric.Prefix.Unit);
                if (max < min)
                {
                    double swap = min;
                    min = max;
                    max = swap;
                }
                return new ChannelDefinition(height.Label, height.DataSignal, height.Units, min, max);
            }
        }

        /// <summary>
        /// Builds the sweep from the text boxes converted to base units. The start is Z limit plus
        /// Z range and the end is the Z limit, so with the range clamped positive the start lies
        /// above the end. Duration is half a period at the rate; for example, rate 2 gives 0.25 s.
        /// It throws when start and end are within 1e-6 of each other, when there are fewer than 2
        /// points, or when the duration is under 1 ms.
        /// </summary>
        internal SweepParameters GetSweepParameters()
        {
            SweepParameters settings = new SweepParameters();
            settings.SweepChannel = SweepChannel;
            settings.Start = Lorvovia.Metric.DataValue.Convert(m_tbZLimit.Value + m_tbZRange.Value, m_tbZLimit.Units.Prefix, Lorvovia.Metric.Prefix.Unit);
            settings.End = Lorvovia.Metric.DataValue.Convert(m_tbZLimit.Value, m_tbZLimit.Units.Prefix, Lorvovia.Metric.Prefix.Unit);
            settings.Duration = TimeSpan.FromSeconds(Math.Abs(0.5 / m_tbRate.Value));
            settings.AcqChannels = m_controlPanelSettings.AcqChannels;
            // The point count is made positive and rounded; for example, 99.6 becomes 100.
            settings.Resolution = (int)Math.Round(Math.Abs(m_tbResolution.Value));
            settings.IsBiDirectional = true;
            settings.NumIterations = 1;
            settings.TimeStamp = DateTime.Now;
            if (Math.Abs(settings.Start - settings.End) < 1e-6 ||
                settings.Resolution < 2 ||
                settings.Duration < System.TimeSpan.FromMilliseconds(1.0))
                throw new Exception("bad sweep parameters");
            return settings;
        }

        /// <summary>
        /// The Z limit can be edited by hand only while the force limit is disabled; in the other
        /// modes it is set through NotifyZLimitUpdate.
        /// </summary>
        private void m_cbForceLimitMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAFMModeGUI();

            if (LimitMode == ForceLimitMode.DISABLED)
                m_tbZLimit.Enabled = true;
            else
                m_tbZLimit.Enabled = false;

            UpdateSweepParameters();
        }

        /// <summary>
        /// Accepts a Z limit only while a force limit is active. It writes through SetZLimit, which
        /// marshals to the UI thread and skips the clamp and restart.
        /// </summary>
        private void NotifyZLimitUpdate(double z_limit)
        {
            if (LimitMode != ForceLimitMode.DISABLED)
                SetZLimit(z_limit);
        }

        /// <summary>
        /// Converts the displayed setpoint back to raw units as (value − offset) / scale; for
        /// example, 1.1 with offset 0.1 and scale 2 gives 0.5. It then notifies the AFM manager and
        /// moves the cursor. bPropagate keeps this handler and the cursor handler from re-entering
        /// each other, and errors are ignored.
        /// </summary>
        private void m_tbSetpoint_ValueUpdated()
        {
            if (bPropagate)
            {
                bPropagate = false;
                try
                {
                    DataChannel fc = m_rtManagerAFM.FeedbackInputChannel;
                    m_rtManagerAFM.Setpoint = (m_tbSetpoint.Value - fc.Offset) / fc.Scale;
                    m_rtManagerAFM.FeedbackSetpointUpdatedNotify();
                    m_setpointCursor.YPosition = m_tbSetpoint.Value;
                }
                catch { }
                finally { bPropagate = true; }
            }
        }

        /// <summary>
        /// The cursor reports base units, so the box gets the value converted to the feedback
        /// channel's prefix and the setpoint comes from InverseScaleAndOffset.
        /// </summary>
        private void m_setpointCursor_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (bPropagate)
            {
                bPropagate = false;
                try
                {
                    DataChannel fc = m_rtManagerAFM.FeedbackInputChannel;
                    m_tbSetpoint.Value = Lorvovia.Metric.DataValue.Convert(e.YPosition, Lorvovia.Metric.Prefix.Unit, fc.Prefix);
                    m_rtManagerAFM.Setpoint = fc.InverseScaleAndOffset(e.YPosition, fc.Prefix);
                    m_rtManagerAFM.FeedbackSetpointUpdatedNotify();
                }
                catch { }
                finally { bPropagate = true; }
            }
        }

        private void m_chkRestoreFeedbackOnStop_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region NanoIR

        private void m_btnStopLaser_Click(object sender, EventArgs e)
        {
            if (HasNanoIR)
                m_rtManagerIR.IRStopLaser();
        }

        /// <summary>
        /// Runs on a thread-pool thread, since it blocks. It configures the co-averager, triggering
        /// on HiRes1 when the configured pulse source is Trig2 and on External otherwise, sets the
        /// wavelength and starts the laser with a three-minute TimeSpan. If the laser is on, it
        /// waits without a timeout for the emission change to complete before arming the
        /// co-averager. Errors are shown from that worker thread.
        /// </summary>
        private void m_btnStartLaser_Click(object sender, EventArgs e)
        {
            if (HasNanoIR)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        bool trig2 = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LaserPulseSource.Equals(Lorvovia.Config.ConfigFileIR6455.LaserPulse.Trig2);
                        m_rtManagerIR.IRConfigureHSCoAvg(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.HSSampleRate,
                            m_rtManagerIR.CoaveragesLog2, NanoIR.CoAvgReArm.Automatic,
                            trig2 ? NanoIR.CoAvgTrigger.HiRes1 : NanoIR.CoAvgTrigger.External,
                            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.Delay);

                        m_rtManagerIR.IRSetWavelength();
                        m_rtManagerIR.IRStartLaser(TimeSpan.FromMinutes(3));

                        if (m_rtManagerIR.IRLaserOn)
                        {
                            if (m_rtManagerIR.IRLaserEmitChangeComplete.WaitOne())
                                m_rtManagerIR.IR6455.ArmCoAverager();
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error Starting Laser");
                    }
                });
            }
        }

        /// <summary>
        /// Swaps the start and stop buttons so that only the stop button is visible.
        /// </summary>
        private void NanoIR_IRLaserStarted()
        {
            this.m_btnStartLaser.Visible = false;
            this.m_btnStopLaser.Visible = true;
        }

        private void NanoIR_IRLaserStopped()
        {
            this.m_btnStartLaser.Visible = true;
            this.m_btnStopLaser.Visible = false;
        }

        /// <summary>
        /// A laser error aborts the acquisition.
        /// </summary>
        private void NanoIR_IRLaserErrorDetected(object sender, Lorvovia.IRLaserCtrl.IRLaserErrorEventArgs e)
        {
            AcquireAbort();
        }

        /// <summary>
        /// The laser LED is off while the start button is visible; otherwise it toggles on each
        /// tick, so it blinks at the timer's interval.
        /// </summary>
        private void statusTimer_Tick(object sender, EventArgs e)
        {
            if(m_btnStartLaser.Visible == true)
            {
                m_ledLaser.Enabled = false;
            }
            else
            {
                m_ledLaser.Enabled = !m_ledLaser.Enabled;
            }
        }
        #endregion NanoIR

        #region IRegistryPersistence Members

        /// <summary>
        /// Stores the sweep boxes and the limit mode as displayed text, plus the trigger channel
        /// and computed threshold as strings, then lets the settings window add its own fields.
        /// </summary>
        public void CaptureSettings(ref AXDForceCurveSettings settings)
        {
            settings.zlimit = m_tbZLimit.Text;
            settings.zrange = m_tbZRange.Text;
            settings.rate = m_tbRate.Text;
            settings.resolution = m_tbResolution.Text;
            settings.limitMode = m_cbForceLimitMode.Text;
            settings.triggerSignal = TriggerChannel.ToString();
            settings.triggerValue = TriggerValue.ToString();
            m_controlPanelSettings.CaptureSettings(ref settings);
        }

        #endregion

        #region Advanced Button

        /// <summary>
        /// Toggles the advanced view and rebuilds the signal controls.
        /// </summary>
        private void linkLabelAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowAdvanced = !ShowAdvanced;
            UpdateSignalsGUI();
        }

        #endregion

        /// <summary>
        /// Each combo box handler forwards the selection to settings unless SetAcqChannel is the
        /// one changing it; an item that is not a DataChannel is passed as null.
        /// </summary>
        private void m_cbChannel0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!acqChannelSuppressUpdate)
                m_controlPanelSettings.SetAcqChannel(0, m_cbChannel[0].SelectedItem as DataChannel);
        }

        private void m_cbChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!acqChannelSuppressUpdate)
                m_controlPanelSettings.SetAcqChannel(1, m_cbChannel[1].SelectedItem as DataChannel);
        }

        private void m_cbChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!acqChannelSuppressUpdate)
                m_controlPanelSettings.SetAcqChannel(2, m_cbChannel[2].SelectedItem as DataChannel);
        }

        private void m_cbChannel3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!acqChannelSuppressUpdate)
                m_controlPanelSettings.SetAcqChannel(3, m_cbChannel[3].SelectedItem as DataChannel);
        }

        /// <summary>
        /// Each center and range box stores its value for that channel in settings and redraws the
        /// channel's scale.
        /// </summary>
        private void m_tbDisplayCenter0_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelCenter(0, m_tbDisplayCenter0.Value);
            UpdateVerticalScale(0);
        }

        private void m_tbDisplayRange0_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelRange(0, m_tbDisplayRange0.Value);
            UpdateVerticalScale(0);
        }

        private void m_tbDisplayCenter1_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelCenter(1, m_tbDisplayCenter1.Value);
            UpdateVerticalScale(1);
        }

        private void m_tbDisplayRange1_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelRange(1, m_tbDisplayRange1.Value);
            UpdateVerticalScale(1);
        }

        private void m_tbDisplayCenter2_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelCenter(2, m_tbDisplayCenter2.Value);
            UpdateVerticalScale(2);
        }

        private void m_tbDisplayRange2_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelRange(2, m_tbDisplayRange2.Value);
            UpdateVerticalScale(2);
        }

        private void m_tbDisplayCenter3_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelCenter(3, m_tbDisplayCenter3.Value);
            UpdateVerticalScale(3);
        }

        private void m_tbDisplayRange3_ValueUpdated()
        {
            m_controlPanelSettings.SetChannelRange(3, m_tbDisplayRange3.Value);
            UpdateVerticalScale(3);
        }

        /// <summary>
        /// Auto-center disables the manual center box here and in the settings window. If the
        /// channel is enabled, it recenters, then either fits the range automatically or redraws
        /// with the manual range. Centering comes first because AutoVerticalRange builds its range
        /// around the stored center.
        /// </summary>
        private void m_chkAutoCenter0_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayCenter0.Enabled = !m_chkAutoCenter0.Checked;
                m_controlPanelSettings.EnableCenterControls(0, m_tbDisplayCenter0.Enabled);
                if (m_controlPanelSettings.GetSelectedAcqChannels()[0].Enabled)
                {
                    if (m_chkAutoCenter0.Checked)
                        AutoVerticalCenter(0);
                    if (m_chkAutoRange0.Checked)
                        AutoVerticalRange(0);
                    else
                        UpdateVerticalScale(0);
                }
            }
            catch (Exception ex)
            {
                var message = new Exception("'Auto Center' failed.", ex);
                Program.ShowErrorMessage(message, "Force Curve Error");
            }
        }

        /// <summary>
        /// Follows the auto-center pattern for auto-range, without re-centering.
        /// </summary>
        private void m_chkAutoRange0_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayRange0.Enabled = !m_chkAutoRange0.Checked;
                m_controlPanelSettings.EnableRangeControls(0, m_tbDisplayRange0.Enabled);
                if (m_controlPanelSettings.GetSelectedAcqChannels()[0].Enabled)
                {
                    if (m_chkAutoRange0.Checked)
                        AutoVerticalRange(0);
                    else
                        UpdateVerticalScale(0);
                }
            }
            catch (Exception ex)
            {
                var message = new Exception("'Auto Range' failed.", ex);
                Program.ShowErrorMessage(message, "Force Curve Error");
            }
        }

        /// <summary>
        /// Channel 1 version of the auto-center handler.
        /// </summary>
        private void m_chkAutoCenter1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_tbDisplayCenter1.Enabled = !m_chkAutoCenter1.Checked;
                m_controlPanelSettings.EnableCenterControls(1, m_tbDisplayCenter1.Enabled);
                if (m_controlPanelSettings.GetSelectedAcqChannels()[1].Enabled)
                {
                    if (m_chkAutoCenter1.Checked)
                        AutoVerticalCenter(1);
                    if (m_chkAutoRange1.Checked)
                        AutoVerticalRange(1);
                    else
                        UpdateVerticalScale(1);
                }
            }
            catch (Exception ex)
            {
                var message = new Exception("'Auto Center' failed.", ex);
                Program.ShowErrorMessage(message, "Force Curve Error");
            }
        }

    }
}
