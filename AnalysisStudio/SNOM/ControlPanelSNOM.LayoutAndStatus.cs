/*
 * Runs the SNOM panel's zero-path-difference (ZPD) search, draws and ages the interferogram plots,
 * sets which layout groups and buttons are visible or enabled from the SNOM and laser state, and
 * builds the sweep parameters used for acquisitions. A ZPD search disables the panel and switches
 * the reference mirror motor to coarse mode. It then starts the IR laser, and only the laser's
 * completion callback continues into the mirror sweep that writes the ZPD position back to the
 * settings. Cancellation is shared through cxEvent, which is reset at the start and tested before
 * any result is applied. Laser status changes go through SetLaserStatus, which moves to the UI
 * thread, sets the wavenumber ranges and button states, and ends by calling UpdateModeLayout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Lorvovia;
using Lorvovia.Data;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.PlugIns;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using AnalysisStudio.Actuators;
using AnalysisStudio.Sweep;


using Lorvovia.Logger;

namespace AnalysisStudio.SNOM
{
    public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, ISNOMInterferogramConsumer,
        ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        #region Event Handlers, Other UI

        #region ControlPanelSettings
        /// <summary>
        /// Handles the settings panel's ZPD request. The lambda is called at once on the caller's
        /// thread; the long-running part continues in the callback passed to IRStartLaser.
        /// </summary>
        private void controlPanelSettings_ZPDSearchRequested(object sender, EventArgs e)
        {
            Action obtainZPD = () =>
            {
                ActionFormMessage msgDlg = null;

                // Without a director there is nothing to drive, so this returns before any dialog
                // is shown or any control is disabled.
                if (rtDirector == null)
                    return;

                try
                {
                    var currRMMS = ReferenceMirrorMotorScale.Inactive;

                    // The busy dialog is shown and the panel disabled, but Abort and Cancel are
                    // re-enabled so the user can stop the search.
                    msgDlg = DisplayActionMessage("Searching...");
                    rtDirector.DoDisableControls(this, true);
                    toolStripButtonAbort.Enabled = true;
                    buttonCancel.Enabled = true;
                    // Clears any cancel signal left by an earlier action; otherwise OnZpdDone's
                    // cxEvent.WaitOne(0) check would discard this search's result.
                    cxEvent.Reset();

                    try
                    {
                        // The mirror motor is put in coarse mode only when a manager exists;
                        // otherwise the search runs in whatever mode the motor already has.
                        if (rtDirector != null && rtDirector.Actuators != null && rtDirector.Actuators.ReferenceMirrorMotorManager != null)
                        {
                            currRMMS = ReferenceMirrorMotorScale;
                            rtDirector.Actuators.ReferenceMirrorMotorManager.SetMode(ReferenceMirrorMotorScale.Coarse, cxEvent);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The dialog is a separate form, so it is closed through its own Invoke;
                        // as on every other exit path, OnAcqComplete is called before the error is
                        // shown.
                        if (msgDlg != null)
                            msgDlg.Invoke(new Action(() => msgDlg.Close()));
                        OnAcqComplete();
                        Program.ShowErrorMessage(ex, "ZPD search failed to prepare stage correctly."); return;
                    }

                    // The parameters, reference channel, sweep channel and direction are read
                    // here, before the laser starts, so the callback uses the values current at
                    // the time of the request.
                    var ip = this.GetInterferogramParameters();
                    var dc = ReferenceChannel;
                    var cd = rtDirector.SNOM.GetRefMirrorSweepChannelDef();
                    var biDirectional = controlPanelSettings.SweepBothWays;
                    // Completion callback for the laser start: a null exception means the laser is
                    // on and the sweep proceeds in OnZpdDone; any other value closes the dialog,
                    // completes the action and reports the error.
                    Action<Exception> result = ex =>
                    {
                        if (ex == null) { OnZpdDone(cd, ip, biDirectional, dc, msgDlg); return; }
                        if (msgDlg != null)
                            msgDlg.Invoke(new Action(() => msgDlg.Close()));
                        OnAcqComplete();
                        Program.ShowErrorMessage(ex, "ZPD Search Error");
                    };

                    // Returns before the search finishes; the remaining work, including closing
                    // msgDlg, happens in the callback above.
                    rtDirector.NanoIR.IRStartLaser(cxEvent, result);
                }
                catch (Exception ex)
                { 
                    // Catches failures from reading parameters or starting the laser; unlike the
                    // preparation catch, this passes the exception on to OnAcqComplete.
                    OnAcqComplete(ex);
                    if (msgDlg != null)
                        msgDlg.Invoke(new Action(() => msgDlg.Close()));                 
                    Program.ShowErrorMessage(ex, "ZPD Search Error");
                }
            };

            obtainZPD();
        }

        /// <summary>
        /// With the laser on, sweep the reference mirror, take the interferogram's peak as the ZPD position and show it in the settings.
        /// </summary>
        private void OnZpdDone(ChannelDefinition sweepChannel, InterferogramParameters interfParms, bool biDirectional, Lorvovia.Data.DataChannel acqChannel, ActionFormMessage msgDlg)
        {
            // err collects a failure so that cleanup in finally runs first and the message box is
            // shown only after the busy dialog has closed.
            Exception err = null;
            try
            {
                // Blocks until the reference mirror sweep is done and returns the peak position.
                double zpd = rtDirector.SNOM.SearchForZPDPosition(interfParms, acqChannel, sweepChannel, cxEvent, biDirectional);
                // WaitOne(0) tests the cancel event without waiting; a cancelled search leaves the
                // settings unchanged. The write uses Invoke because this method can run on the
                // laser callback's thread.
                if (!cxEvent.WaitOne(0))
                    this.Invoke(new Action(() => { controlPanelSettings.ZPDPosition = zpd; }));
            }
            catch (Exception ex)
            { err = ex; }
            finally
            {
                // Runs on success, failure and cancel alike; OnAcqComplete receives null on
                // success.
                if (msgDlg != null)
                    msgDlg.Invoke(new Action(() => msgDlg.Close()));
                OnAcqComplete(err);
            }
            if (err != null)
                Program.ShowErrorMessage(err, "ZPD Search Error");
        }

        /// <summary>
        /// Abort from the settings panel goes through CancelAcq; an exception is shown to the user
        /// instead of escaping the event handler.
        /// </summary>
        private void controlPanelSettings_AbortRequested(object sender, EventArgs e)
        {
            try
            {
                this.CancelAcq();
            }
            catch (Exception ex)
            { Program.ShowErrorMessage(ex, "Failed to abort action"); }
        }
        #endregion ControlPanelSettings

        #region Graph Interferogram
        /// <summary>
        /// Custom Paint handler for a group box: draws the caption, then a WhiteSmoke border with
        /// quarter-circle corners of radius supp and a gap in the top edge where the caption sits.
        /// </summary>
        private void PaintEmbeddedGroupBox(object sender, PaintEventArgs e)
        {
            var gb = (GroupBox)sender;
            Color normalColor = gb.ForeColor;
            Color hiddenColor = Color.WhiteSmoke;
            int supp = 3;
            int space1 = 2;

            Brush textBrush = new SolidBrush(normalColor);
            Pen borderPen = new Pen(new SolidBrush(hiddenColor));

            SizeF strSize = e.Graphics.MeasureString(gb.Text, gb.Font);
            // The top edge is moved down by half the text height so the border line passes through
            // the middle of the caption. One pixel is taken off width and height so the right and
            // bottom lines fall inside the client area. Example: client height 100 and text height
            // 14 give Y = 7 and height 100 − 7 − 1 = 92.
            Rectangle borderRect = new Rectangle(gb.ClientRectangle.X,
                                                 gb.ClientRectangle.Y + (int)(strSize.Height / 2),
                                                 gb.ClientRectangle.Width - 1,
                                                 gb.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

            //Clear the GroupBox Display Rectangle from any text or controls which might already be there.
            e.Graphics.Clear(gb.BackColor);
            //Draw the text of the GroupBox
            e.Graphics.DrawString(gb.Text, gb.Font, textBrush, space1 + supp, 0);

            // The left, right and bottom edges stop supp pixels short of each corner, leaving room
            // for the arcs drawn below.
            e.Graphics.DrawLine(borderPen, borderRect.X, borderRect.Y + supp, borderRect.X, borderRect.Y + borderRect.Height - supp);
            e.Graphics.DrawLine(borderPen, borderRect.X + borderRect.Width, borderRect.Y + supp, borderRect.X + borderRect.Width, borderRect.Y + borderRect.Height - supp);
            e.Graphics.DrawLine(borderPen, borderRect.X + supp, borderRect.Y + borderRect.Height, borderRect.X + borderRect.Width - supp, borderRect.Y + borderRect.Height);
            // The top edge is drawn in two pieces. The first runs from supp to supp + space1, and
            // the second starts after the caption, which is drawn at x = space1 + supp. Example: a
            // caption 40 px wide makes the second piece start at x = 45.
            e.Graphics.DrawLine(borderPen, borderRect.X + supp, borderRect.Y, borderRect.X + supp + space1, borderRect.Y);
            e.Graphics.DrawLine(borderPen, borderRect.X + space1 + supp + (int)strSize.Width, borderRect.Y, borderRect.X + borderRect.Width - supp, borderRect.Y);

            // Each corner is a 90° arc in a diam × diam box. GDI+ angles run clockwise from the
            // positive x axis, so 180 gives the top-left corner, −90 the top-right, 90 the
            // bottom-left and 0 the bottom-right.
            int diam = 2 * supp;
            e.Graphics.DrawArc(borderPen, new Rectangle(borderRect.X,
                                                        borderRect.Y,
                                                        diam,
                                                        diam), 180, 90);

            e.Graphics.DrawArc(borderPen, new Rectangle(borderRect.X + borderRect.Width - diam,
                                                        borderRect.Y,
                                                        diam,
                                                        diam), -90, 90);

            e.Graphics.DrawArc(borderPen, new Rectangle(borderRect.X,
                                                        borderRect.Y + borderRect.Height - diam,
                                                        diam,
                                                        diam), 90, 90);

            e.Graphics.DrawArc(borderPen, new Rectangle(borderRect.X + borderRect.Width - diam,
                                                        borderRect.Y + borderRect.Height - diam,
                                                        diam,
                                                        diam), 0, 90);
        }

        /// <summary>
        /// Sends the currently displayed traces to the sweep component. The last acquisition
        /// parameters are cloned so that changing the units here does not alter lastAcqParameters.
        /// The units are set to the X-axis unit the plots were last drawn in.
        /// </summary>
        private void CaptureData()
        {
            SweepParameters captureParameters = GetAcqParameters().Clone() as SweepParameters;
            captureParameters.SweepChannel.Units = this.PreviousXAxisDataUnit.String;


            List<SweepData> forwardData = new List<SweepData>();
            List<SweepData> reverseData = new List<SweepData>();

            // Channels without a stored trace plot are skipped. Retrace plots are collected only
            // for bi-directional sweeps, so reverseData stays empty for one-way sweeps.
            foreach (var ch in captureParameters.AcqChannels)
            {
                if (TracePlotStorage.ContainsKey(ch))
                {
                    WaveformPlot graphTrace = TracePlotStorage[ch];
                    forwardData.Add(new SweepData(captureParameters.SweepChannel, ch, graphTrace));
                }

                if (captureParameters.IsBiDirectional && RetracePlotStorage.ContainsKey(ch))
                {
                    WaveformPlot graphTrace = RetracePlotStorage[ch];
                    reverseData.Add(new SweepData(captureParameters.SweepChannel, ch, graphTrace));
                }
            }

            rtDirector.Sweep.CaptureData(captureParameters, forwardData, reverseData);
        }

        /// <summary>
        /// Empties every plot on the interferogram graph, aged copies included.
        /// BeginUpdate/EndUpdate batch the redraw, and finally ensures EndUpdate runs even if a
        /// plot fails.
        /// </summary>
        private void ClearData()
        {
            this.graphInterferogram.BeginUpdate();

            try
            {
                for (int i = 0; i < this.graphInterferogram.Plots.Count; ++i)
                    ((Plot)((WaveformPlot)this.graphInterferogram.Plots[i])).ClearData();
            }
            finally
            {
                this.graphInterferogram.EndUpdate();
            }
        }

        /// <summary>
        /// Moves each current trace and retrace into its matching aged plot, drawn lighter and at
        /// half the line width, then clears the source so the next sweep starts on an empty plot.
        /// </summary>
        private void AgeData()
        {
            this.graphInterferogram.BeginUpdate();

            try
            {
                foreach (var i in TracePlotStorage)
                {
                    var ch = i.Key;
                    var srcPlot = i.Value;
                    // Every trace channel must have an aged counterpart. A missing one throws and
                    // stops the loop, and plots already aged before the throw stay aged.
                    if (AgedTracePlotStorage.ContainsKey(ch))
                    {
                        var destPlot = AgedTracePlotStorage[ch];
                        CopyWaveform(srcPlot, destPlot);

                        destPlot.LineColor = Lighten(srcPlot.LineColor, 2);
                        destPlot.LineWidth = 0.5f * srcPlot.LineWidth;
                        srcPlot.ClearData();
                    }
                    else
                        throw new Exception("Interferogram plot record keeping Error 01");
                }

                foreach (var i in RetracePlotStorage)
                {
                    var ch = i.Key;
                    var srcPlot = i.Value;
                    if (AgedRetracePlotStorage.ContainsKey(ch))
                    {
                        var destPlot = AgedRetracePlotStorage[ch];
                        CopyWaveform(srcPlot, destPlot);

                        // Same treatment for retraces. Example: a source plot of width 2 gives an
                        // aged copy of width 1, with its color passed through Lighten with factor
                        // 2.
                        destPlot.LineColor = Lighten(srcPlot.LineColor, 2);
                        destPlot.LineWidth = 0.5f * srcPlot.LineWidth;
                        srcPlot.ClearData();
                    }
                    else
                        throw new Exception("Interferogram plot record keeping Error 01");
                }
            }
            catch (Exception ex)
            { throw new Exception("Error 'ageing' interferogram plot data.", ex); }
            finally
            { this.graphInterferogram.EndUpdate(); }
        }
        #endregion

        #region General UI Layout
        /// <summary>
        /// Recomputes visibility and enablement for the whole panel from the SNOM readiness flags.
        /// Does nothing while loading or while the director, SNOM or NanoIR is missing.
        /// </summary>
        private void UpdateModeLayout()
        {
            if (isLoading || rtDirector == null || rtDirector.SNOM == null || rtDirector.NanoIR == null)
                return;

            var snom = rtDirector.SNOM;

            //---
            bool isBb = snom.IsBroadband;
            bool isTbb = isBb && snom.IsTunableBroadband;
            bool isPs = snom.IsSpectraReady;
            bool isBs = snom.IsBroadbandSpectraReady;
            bool isPt = snom.IsPointSpectraReady;
            bool isIm = snom.IsImagingReady;
            bool isMlt = m_chkEnableMulti.Checked;

            // The spectra/imaging mode choice is shown only when the hardware supports both
            // broadband spectra and imaging.
            gbMode.Visible = snom.IsBroadbandSpectraSupported && snom.IsImagingSupported;

            rbSpectra.Checked = isBs;
            rbImaging.Checked = isIm;

            // Spectra controls need a ready laser and either spectra readiness or admin mode in
            // the hardware config; admin mode does not bypass the laser check.
            bool hasl = (isPs || ConfigFile<ConfigFileHardware>.Config.AdminMode) && IsLaserReady;
            gbSpectra  .Enabled  =
            buttonAcquireSpectra .Enabled =
            buttonSpectraArray   .Enabled =
            tbSpectrumCount      .Enabled =
            lblSpectrumCount   .Enabled = hasl;
            
            // Layout is suspended while many properties change, so the panel reflows once; finally
            // resumes it even if an update throws.
            layoutSpectra.SuspendLayout();
            try 
            {
                UpdateSpectraLayout();
                UpdateReferenceControls();
            }
            finally { layoutSpectra.ResumeLayout();    }

            flowLayoutPanel1.SuspendLayout();
            try
            {
                    // The single-wavenumber parameter is hidden only for broadband that is not
                    // tunable. Manual entry is allowed only when the laser controller reports a
                    // tunable laser.
                    paramWavenumber.Visible = !isBb || isTbb;
                    tbWavenumber .Enabled  = rtDirector.NanoIR.IRLaser.LaserCtrl.IsTunable;
                    UpdateImagingModeLayout();
            }
            finally { flowLayoutPanel1.ResumeLayout(); }
        }

        /// <summary>
        /// Shows the lock-in group only when the SNOM has a lock-in, and picks which phase-zero
        /// control appears from the config.
        /// </summary>
        private void UpdateLockInLayout()
        {
            bool showLockin = rtDirector.SNOM.Lockin != null;

            flowLayoutPanel2.SuspendLayout();
            try
            {
                gbLockin.Visible = showLockin;

                // HarmonicEditEnabled shows the harmonic editor with the first phase-zero control,
                // or hides both and shows the second; exactly one phase-zero control is visible.
                paramHarmonic     .Visible =  ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled;
                paramZeroLockinPhase .Visible =  ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled;
                paramZeroLockinPhase2.Visible = !ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled;

                // Keeps the group's height a fixed margin above its inner panel's. Example:
                // maximum heights 200 and 170 give diff 30, so an inner height of 120 sets the
                // group to 150.
                var diff = gbLockin .MaximumSize.Height - this.flowLayoutPanel4.MaximumSize.Height;
                gbLockin.Height = this.flowLayoutPanel4.Height + diff;

                // Hidden regardless of any setting.
                paramRefPos.Visible = false;
            }
            finally { this.flowLayoutPanel2.ResumeLayout(); }
        }

        /// <summary>
        /// Sets which spectra parameters are visible from the spectra mode and the multi checkbox.
        /// Start/end wavenumbers and the spectrum size are shown only when multi is off; the multi
        /// info rows need both spectra readiness and multi on.
        /// </summary>
        private void UpdateSpectraLayout()
        {
            if (isLoading || rtDirector == null || rtDirector.SNOM == null)
                return;

            var snom = rtDirector.SNOM;

            bool isSs = snom.IsSpectraReady;
            bool isBs = snom.IsBroadbandSpectraReady;
            bool isPs = snom.IsPointSpectraReady;
            bool isMlt = m_chkEnableMulti.Checked;

            gbSpectra.SuspendLayout();
            try
            {
                var spl = layoutSpectra;
                spl.SuspendLayout();
                try
                {
                    m_paramSpectraSize       .Visible = isPs && !isMlt;
                    m_paramSpectraPointRes   .Visible = isPs;
                    m_labelSpectraPointRes   .Visible = isMlt;
                    rbSpectraPointRes        .Visible = !isMlt;

                    m_paramStartWavenumber   .Visible = isSs && !isMlt;
                    m_paramEndWavenumber     .Visible = isSs && !isMlt;

                    m_paramEnableMulti       .Visible = isSs ;
                    m_paramMultiInfo1        .Visible = isSs & isMlt;
                    m_paramMultiInfo2        .Visible = isSs & isMlt;
                    m_paramMultiInfo3        .Visible = isSs & isMlt;
                    // The multi configuration button depends only on the checkbox, not on spectra
                    // readiness.
                    btnMultiConfig           .Visible = isMlt;

                    paramAverages            .Visible = isBs;
                }
                finally { spl.ResumeLayout(true); }
            }
            catch (Exception ex)
            { throw new Exception("There was a parameter layout problem. (1)", ex); }
            finally { gbSpectra.ResumeLayout(true); }
        }

        /// <summary>
        /// When called off the label's thread it re-invokes itself through the label; the second
        /// call takes the direct branch.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
                label.Invoke(new Action<Label, string>(this.UpdateLabel), label, text);
            else
                label.Text = text;
        }

        /// <summary>
        /// Shows the imaging group when imaging is ready. The two cursors follow the OPD option:
        /// the primary cursor for Absorption, the interleave cursor for Reflection, and neither for
        /// any other value.
        /// </summary>
        private void UpdateImagingModeLayout()
        {
            bool isIm = rtDirector.SNOM.IsImagingReady;
            gbImaging.Visible = isIm;
            cursorPrimary  .Visible = isIm && OPDOption == ConfigFileSNOM.GeneralSettings.ImagingMode.Absorption;
            cursorInterleave.Visible = isIm && OPDOption == ConfigFileSNOM.GeneralSettings.ImagingMode.Reflection;
        }

        /// <summary>
        /// Copies the reference mirror actuator's range into both reference-position boxes and the
        /// graph's X axis. It acts only when the manager exists, is initialized and implements
        /// IActuator.
        /// </summary>
        private void UpdateRefMirrorActuatorParams()
        {
            if (rtDirector.Actuators.ReferenceMirrorMotorManager!=null &&
                rtDirector.Actuators.ReferenceMirrorMotorManager.IsInitialized)
            {
                var refManager = rtDirector.Actuators.ReferenceMirrorMotorManager as IActuator;

                if (refManager != null)
                {
                    this.tbReferencePos.PrefixRange = null;
                    // A clone of RangeMin is the template for the box's value, which gives it the
                    // actuator's units and prefix. Its limits are then set to the actuator's range
                    // and the value reset to 0.
                    this.tbReferencePos.DataValue = (DataValue)refManager.RangeMin.Clone();
                    this.tbReferencePos.SignificantDigits = 3;
                    this.tbReferencePos.DataValue.RangeMin = refManager.RangeMin.Value;
                    this.tbReferencePos.DataValue.RangeMax = refManager.RangeMax.Value;
                    this.tbReferencePos.Value = 0;
                    this.tbReferencePos.UpdateValue();

                    this.tbReferenceInterleavePos.PrefixRange = null;
                    this.tbReferenceInterleavePos.DataValue = (DataValue)refManager.RangeMin.Clone();
                    this.tbReferenceInterleavePos.SignificantDigits = 3;
                    this.tbReferenceInterleavePos.DataValue.RangeMin = refManager.RangeMin.Value;
                    this.tbReferenceInterleavePos.DataValue.RangeMax = refManager.RangeMax.Value;
                    this.tbReferenceInterleavePos.Value = 0;
                    this.tbReferenceInterleavePos.UpdateValue();

                    // The axis caption uses the actuator's units, and the axis range is the
                    // actuator range converted from its own prefix to centi.
                    this.graphInterferogram.XAxes[0].Caption = string.Format("OPD ({0})", refManager.RangeMin.Units.ToString());
                    this.graphInterferogram.XAxes[0].Range = new Range(DataValue.Convert(refManager.RangeMin.Value, refManager.RangeMin.Prefix, Prefix.centi),
                                                                       DataValue.Convert(refManager.RangeMax.Value, refManager.RangeMax.Prefix, Prefix.centi));
                }
            }
        }

        #endregion

        #region '(Point) Spectra'


        /// <summary>
        /// Keeps spectrum size and point resolution consistent: rbResPt makes the size editable and
        /// derives the resolution, otherwise the resolution is edited and the size derived.
        /// </summary>
        private void UpdateSpectraResolutionParameters()
        {
            if (isLoading || this.DesignMode || usrp_ignore)
                return;

            // usrp_ignore blocks re-entry while this method writes the text boxes; finally clears
            // it even after an exception.
            usrp_ignore = true;
            try
            {
                tbSpectraSize     .ReadOnly = !rbResPt.Checked;
                tbSpectraPointRes .ReadOnly =  rbResPt.Checked;

                if (rbResPt.Checked)
                {
                    //Determine the pointRes
                    double size  = Math.Floor(tbSpectraSize.Value);
                    // Values are rounded to 6 decimals so floating-point noise does not change the
                    // result. Example: start 1000, end 1800 and size 401 give range 800 and
                    // resolution 800 / 400 = 2.
                    double range = Math.Round(Math.Abs(Math.Round(tbStartWavenumber.Value, 6) - Math.Round(tbEndWavenumber.Value, 6)), 6);
                    this.tbSpectraPointRes.Value = Math.Round(range / (size - 1), 6);
                }
                else
                {
                    // Size counts both endpoints, so it is 1 + floor(range / step). Example: range
                    // 800 and step 3 give 266.67, then 266, then 267. Rounding before Floor keeps
                    // a ratio like 399.9999999 from dropping to 399.
                    double range = Math.Round(Math.Abs(Math.Round(tbStartWavenumber.Value, 6) - Math.Round(tbEndWavenumber.Value, 6)), 6);
                    double step = Math.Abs(tbSpectraPointRes.Value);
                    this.tbSpectraSize.Value = 1 + Math.Floor(Math.Round(range / step, 6)); ;
                }
            }
            catch (Exception ex) { throw new Exception("Error updating spectra resolution parameters.", ex); }
            finally { usrp_ignore = false; }
        }
        #endregion

        #region Laser

        /// <summary>
        /// Applies the UI's laser settings without forcing them to hardware.
        /// </summary>
        private void UpdateWavenumber()
        {
            UpdateWavenumber(false);
        }

        /// <summary>
        /// Acts only in SNOM acquisition mode. If forced or the laser is on, wavenumber, power and
        /// polarization are sent to the laser with an empty callback, so its result is ignored.
        /// </summary>
        private void UpdateWavenumber(bool forceUpdate)
        {
            if (!rtDirector.AcquisitionMode.Equals(DirectorOfRealtimeManagement.AcqMode.SNOM))
                return;

            if (forceUpdate || rtDirector.NanoIR.IRLaserOn)
            {
                rtDirector.NanoIR.IRSetWavelength(Math.Round(tbWavenumber.ValueCenti,6),
                                                  tbLaserPower.ValueHecto,
                                                  tbPolarization.Value,
                                                  (a,b)=> { });
            }
            else
            {
                // With the laser off, values are only stored on NanoIR and the laser controller's
                // focus-offset settings. Attenuation keying needs both the rotary and the
                // wire-grid polarizer, and focus-offset polarization is 0 without the rotary
                // polarizer.
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = rtDirector.Actuators.IRRotaryPolarizerEnabled &&
                                                                                    rtDirector.Actuators.IsWireGridPolarizerEnabled;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = tbLaserPower.ValueHecto;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled ? tbPolarization.Value : 0;
                rtDirector.NanoIR.Wavenumber = Math.Round(tbWavenumber.ValueCenti, 6);
                rtDirector.NanoIR.Power = tbLaserPower.ValueHecto;
                rtDirector.NanoIR.RotaryPolarization = tbPolarization.Value;
            }
        }
       

        /// <summary>
        /// Sends the selected reference-arm attenuation only when the hardware has that attenuator,
        /// allowing 10 seconds; any failure is shown from the callback.
        /// </summary>
        private void  SetRefArmAtten()
        {
            if (rtDirector != null && rtDirector.SNOM != null && rtDirector.SNOM.HardwareInterface != null &&
                rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
                rtDirector.SNOM.HardwareInterface.SetRefArmAtten(this.RefArmAtten, TimeSpan.FromSeconds(10), ex => 
                {
                    if (ex != null)
                        Program.ShowErrorMessage(ex, "Ref-Arm Error");
                });
            // Raised with the selected item even when no attenuator hardware exists.
            this.RefArmAttenUpdated?.Invoke(this.cbRefArmAtten.SelectedItem);
        }
        #endregion

        #region 'Enable/Disable/Prepare for Action UI controls'
        /// <summary>
        /// Central enable/disable for the action controls. Actions needing the laser also require
        /// IsLaserReady, and those that move or acquire also require the AFM not to be scanning.
        /// </summary>
        private void SetControlsEnabled(bool enabled, bool isCancelPermitted, object sender = null)
        {
            bool isScanning = rtDirector.AFM.IsScanning;
            bool isReady = IsLaserReady;

            buttonAcquireSpectra.Enabled = enabled && isReady && !isScanning;
            tbSpectrumCount      .Enabled =
            lblSpectrumCount   .Enabled = enabled;
            // A new spectra array is blocked while an array form is already open.
            buttonSpectraArray   .Enabled = enabled && isReady && this.arrayForm == null;
            // Cancel is offered only while actions are disabled and the caller allows cancelling.
            buttonCancel         .Enabled = isCancelPermitted && !enabled;
            buttonStartLaser     .Enabled = enabled && isReady;
            buttonStopLaser      .Enabled = enabled;
            buttonOptimize       .Enabled = enabled && isReady && !isScanning;
            buttonOptimize2      .Enabled = enabled && isReady && !isScanning;
            buttonAlignInterferometer.Enabled = enabled && isReady;
            buttonTuneInterferometer .Enabled = enabled && isReady;

            gbSpectra.Enabled = enabled;
            gbGeneral.Enabled = enabled;

            paramIRFocus.Enabled = enabled;

            // The toolbar Abort is enabled while busy only if a sweep controller is connected and
            // the sweep is not in map mode.
            toolStripButtonAbort .Enabled = !enabled && rtDirector.Sweep.ControllerConnected() && !rtDirector.Sweep.MapMode;
            toolStripButtonSweep.Enabled = enabled && isReady && !isScanning;
            toolStripButtonContinuous.Enabled = enabled && isReady && !isScanning;
            // Capture needs a previous acquisition, because CaptureData works from
            // lastAcqParameters.
            toolStripButtonCapture.Enabled = enabled && (this.lastAcqParameters != null);

            rbSpectra.Enabled = enabled;
            rbImaging.Enabled = enabled;
        }
        #endregion

        #region Laser Status and Controls

        /// <summary>
        /// Starting the timer resumes status polling. Stopping it also greys out the LED so it does
        /// not show a stale state.
        /// </summary>
        private void EnableLaserIndicator(bool enable)
        {
            if (enable)
                this.statusTimer.Start();
            else
            {
                this.statusTimer.Stop();
                this.ledLaser.Enabled = false;
            }
        }

        /// <summary>
        /// Updates laser-dependent UI from the readiness flag, moving to the UI thread first.
        /// </summary>
        private void SetLaserStatus(bool bReady)
        {

            if (InvokeRequired)
            {
                Invoke(new Action<bool>(this.SetLaserStatus), bReady);
                return;
            }

            // The laser status row is shown only while the laser is not ready.
            this.paramLaserStatus.Visible = !bReady;

            // If the form has a handle, help the user out by doing a quick preliminary config
            if (this.clickToolStrip1.IsHandleCreated)
            {
                // these must execute on the GUI thread; could probably be made more efficient
                this.clickToolStrip1.Invoke(new Action<bool>(rdy =>
                {
                    try {
                        // Ready: all three wavenumber boxes are limited to the controller's min
                        // and max, converted from centi to milli prefix.
                        if (rdy)
                        {
                            //-- Wavenumber min max
                            var min = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.centi, Prefix.milli);
                            var max = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.centi, Prefix.milli);

                            tbWavenumber.RangeMin = min;
                            tbWavenumber.RangeMax = max;
                            tbStartWavenumber.RangeMin = min;
                            tbStartWavenumber.RangeMax = max;
                            tbEndWavenumber.RangeMin = min;
                            tbEndWavenumber.RangeMax = max;
                        }
                        else
                        {
                            // Not ready: the range is the union of the active laser stages, from
                            // the smallest stage minimum to the largest stage maximum. It stays 0
                            // to +∞ if the controller chain is unavailable.
                            double min = 0, max = double.PositiveInfinity; ;
                            try
                            {
                                if (rtDirector != null && 
                                    rtDirector.NanoIR != null && 
                                    rtDirector.NanoIR.IRLaser != null && 
                                    rtDirector.NanoIR.IRLaser.LaserCtrl != null && 
                                    rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages != null)
                                {
                                    // Enumerable.Min and Max throw on an empty stage list; the
                                    // catch below logs that and falls back to the unbounded range.
                                    min = System.Linq.Enumerable.Min(System.Linq.Enumerable.Select(rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages, s => s.ConvertWavenumberToActual(s.Min)));
                                    max = System.Linq.Enumerable.Max(rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages.Select(s =>         s.ConvertWavenumberToActual(s.Max)));



                                    min = DataValue.Convert(min, Prefix.centi, Prefix.milli);
                                    max = DataValue.Convert(max, Prefix.centi, Prefix.milli);
                                }
                            }
                            catch (Exception ex) { Program.WriteToErrorLog(ex); min = 0; max = double.PositiveInfinity; }

                            tbWavenumber.RangeMin = min;
                            tbWavenumber.RangeMax = max;
                            tbStartWavenumber.RangeMin = min;
                            tbStartWavenumber.RangeMax = max;
                            tbEndWavenumber.RangeMin = min;
                            tbEndWavenumber.RangeMax = max;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in setting the ranges is shown to the user, and the boxes
                        // are reset to 0 to +∞; a failure during that reset is ignored.
                        Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser wavenumber.", ex), "IR-Laser Error.");

                        try
                        {
                            double min = 0, max = double.PositiveInfinity;

                            tbWavenumber.RangeMin = min;
                            tbWavenumber.RangeMax = max;
                            tbStartWavenumber.RangeMin = min;
                            tbStartWavenumber.RangeMax = max;
                            tbEndWavenumber.RangeMin = min;
                            tbEndWavenumber.RangeMax = max;
                        }
                        catch { }
                    }
                    //////////////////////////////////////////////////////////
                    // enable/disable controls as necessary
                    this.buttonAcquireSpectra.Enabled = rdy && !rtDirector.AFM.IsScanning;
                    // These buttons depend only on readiness and scanning, not on whether another
                    // action is running.
                    this.buttonSpectraArray.Enabled = rdy && this.arrayForm == null;
                    this.buttonStartLaser.Enabled = rdy;
                    this.buttonOptimize.Enabled = rdy && !rtDirector.AFM.IsScanning;
                    this.buttonOptimize2.Enabled = rdy && !rtDirector.AFM.IsScanning;
                    this.buttonAlignInterferometer.Enabled = rdy;
                    this.buttonTuneInterferometer.Enabled = rdy;
                
                    // Rebuilds the mode layout now that readiness may have changed.
                    this.UpdateModeLayout();
                }),
                bReady);
            }
            else
            {
                // the event will be raised when the handle is created
                if (bReady)
                    this.clickToolStrip1.HandleCreated += this.clickToolStrip1_HandleCreated;
            }
        }

        /// <summary>
        /// Orange marks a warning; SetLaserError uses red for errors.
        /// </summary>
        private void SetLaserWarning(string msg)
        {
            SetLaserMessageAndStatus(msg, System.Drawing.Color.DarkOrange);
        }

        private void SetLaserError(string msg)
        {
            SetLaserMessageAndStatus(msg, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Shows the message, then refreshes the laser status from NanoIR.IsLaserReady, treating a
        /// missing director or NanoIR as not ready.
        /// </summary>
        private void SetLaserMessageAndStatus(string msg, Color lblColor)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(() => SetLaserMessageAndStatus(msg, lblColor)));
            else
            {
                this.labelLaserStatus.ForeColor = lblColor;
                this.labelLaserStatus.Text = msg;
                bool lrd = rtDirector != null && rtDirector.NanoIR != null ? rtDirector.NanoIR.IsLaserReady : false;
                SetLaserStatus(lrd);
            }

        }

        // occurs after all event listeners for HandleCreated() have been called
        private void clickToolStrip1_HandleCreated(object sender, EventArgs e)
        {
            // Unsubscribes first so the deferred update runs once per subscription. true is passed
            // because the handler is only attached when the laser was ready.
            this.clickToolStrip1.HandleCreated -= this.clickToolStrip1_HandleCreated;
            SetLaserStatus(true);
        }
        #endregion


        #endregion

        #region Action Parameters
        #region SNOM
        /// <summary>
        /// Reads the reference-mirror sweep settings for the current motor scale and returns null
        /// if any of them is missing.
        /// </summary>
        private InterferogramParameters GetInterferogramParameters()
        {
            var sweepMode = ReferenceMirrorMotorScale;
            DataValue sweepStart = controlPanelSettings.GetSweepStart(sweepMode);
            DataValue sweepEnd = controlPanelSettings.GetSweepEnd(sweepMode);
            DataValue sweepRate = controlPanelSettings.GetSweepRate(sweepMode);
            DataValue sweepDataRate = controlPanelSettings.GetSweepDataRate(sweepMode);
            DataValue posSyncDist = controlPanelSettings.GetPosSyncDistance(sweepMode);

            if (sweepStart == null || sweepEnd == null || sweepRate == null || sweepDataRate == null || posSyncDist == null)
                return null;

            var sweepChannelDef = this.rtDirector.SNOM.GetRefMirrorSweepChannelDef();
            var start = sweepStart.Value;
            var end = sweepEnd.Value;
            var units = sweepChannelDef.Units;
            var rate = sweepRate.Value;
            var dataRate = sweepDataRate.Value;
            var channelDefs = this.InterferogramChannels;
            var posSyncEnabled = controlPanelSettings.PosSyncEnabled;
            // The position-sync distance is 0 whenever position sync is disabled.
            var posSyncDistance = posSyncEnabled ? posSyncDist.Value : 0;
            var overrideNbFreqFit = controlPanelSettings.DoOverrideNBFrequencyFit;


            // copy over current parameters

            return new InterferogramParameters(sweepChannelDef,
                                               start,
                                               end,
                                               units,
                                               rate,
                                               dataRate,
                                               channelDefs,
                                               posSyncEnabled,
                                               posSyncDistance,
                                               overrideNbFreqFit);
        }

        /// <summary>
        /// Turns interferogram parameters into a sweep over the reference mirror, always with one
        /// iteration and the current time as timestamp.
        /// </summary>
        private SweepParameters GetSweepParameters(InterferogramParameters interfParms, bool biDirectional, int iterations)
        {
            var sweepChannelDef = rtDirector.SNOM.GetRefMirrorSweepChannelDef();

            SweepParameters refSweepParms = new SweepParameters();
            refSweepParms.SweepChannel = sweepChannelDef;
            refSweepParms.Start = interfParms.SweepStart;
            refSweepParms.End = interfParms.SweepEnd;
            refSweepParms.Duration = interfParms.SweepTime;
            refSweepParms.AcqChannels = interfParms.AcquisitionChannels.ToList();
            refSweepParms.Resolution = interfParms.AcquisitionPointCount;
            refSweepParms.IsBiDirectional = biDirectional;
            refSweepParms.NumIterations = 1;
            refSweepParms.TimeStamp = DateTime.Now;

            // Rejects start and end within 1e-7 of each other, fewer than 2 points, or a sweep
            // shorter than 1 ms.
            if (Math.Abs(refSweepParms.Start - refSweepParms.End) < 1e-7 || refSweepParms.Resolution < 2 || refSweepParms.Duration < TimeSpan.FromMilliseconds(1))
                throw new Exception("bad sweep parameters");

            return refSweepParms;
        }

        /// <summary>
        /// Builds the sweep from the current settings and the panel's IsBiDirectional.
        /// </summary>
        private SweepParameters GetSweepParameters()
        {
            return this.GetSweepParameters(GetInterferogramParameters(), this.IsBiDirectional, 1);
        }



        /// <summary>
        /// Returns the stored parameters of the last acquisition, which may be null;
        /// SetControlsEnabled disables Capture in that case.
        /// </summary>
        internal SweepParameters GetAcqParameters()
        {
            return this.lastAcqParameters;
        }

        /// <summary>
        /// Returns null for a count of 0 or 1, so no per-spectrum text is given. Example: 3 gives
        /// "Acquiring 1 of 3" through "Acquiring 3 of 3".
        /// </summary>
        private string[] GetSpectrumProgressMessages(int spectraCount)
        {
            string[] texts = null;
            if (spectraCount > 1)
            {
                texts = new string[spectraCount];
                for (int i = 0; i < texts.Length; i++)
                    texts[i] = string.Format("Acquiring {0} of {1}", i + 1, spectraCount);
            }
            return texts;
        }

        #endregion



        #endregion

    }
}
