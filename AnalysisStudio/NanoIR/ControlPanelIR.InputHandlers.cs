/*
 * Turns user edits on the IR control panel into updates of its settings and of the real-time
 * NanoIR hardware. Most handlers return early while isLoading or DesignMode is true, so values set
 * while the panel is filled in or shown in the designer start no work; a few store the new value
 * before that check. Accepted edits go to shared recompute methods such as
 * UpdateSpectraResolutionParameters, UpdateWavenumber, UpdateFrequencySearch, UpdatePowerMaximizer
 * and UpdateTimeWindow, or write straight to rtDirector.NanoIR or rtDirector.Actuators. The pulse
 * rate, duty-cycle and pulse-width handlers share the suspendPulseUpdates flag, and the
 * multi-region toggle swaps Configuration with the cached multiSpectraConfig. Exceptions are
 * mostly caught and shown through Program.ShowErrorMessage instead of leaving the handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IR = Lorvovia.IRLaserCtrl;
using Lorvovia;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoIR
{
    public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper
    {
        #region Arbitrary Spectra

        /// <summary>
        /// Filters keystrokes in the spectrum-count box: digits, '.' and Backspace pass, and any
        /// other key is swallowed by setting Handled.
        /// </summary>
        private void m_tbSpectrumCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void m_tbSpectrumCount_TextChanged(object sender, EventArgs e)
        {
            int val;
            // Text that does not parse as an integer, such as an empty box or one holding '.',
            // falls back to 1, so the label and count below still get a usable value.
            try { val = int.Parse(m_tbSpectrumCount.Text); }
            catch { val = 1; }
            // Values of 1 or less, including 0 and negatives, get the singular label.
            m_lblSpectrumCount.Text = (val <= 1) ? "spectrum" : "spectra";

            // Width grows 7 pixels per character, clamped to 10..100: "12" gives 14, an empty box
            // gives 10, and 15 or more characters give 100.
            int nW = Math.Min(100, Math.Max(10, m_tbSpectrumCount.Text.Length * 7));
            m_tbSpectrumCount.Size = new System.Drawing.Size(nW, m_tbSpectrumCount.Height);
            // After resizing, the caret is scrolled back into view so the digit being typed stays
            // visible in the narrowed box.
            m_tbSpectrumCount.ScrollToCaret();
            // The stored count is never below 1, so typing "0" shows "spectrum" and sets
            // spectraCount to 1.
            spectraCount = Math.Max(1, val);
            // Co-averaging across spectra is offered only when more than one spectrum is
            // requested.
            paramUseSpectraCoaveraging.Visible = (spectraCount > 1);
        }

        #endregion

        #region Nonspecific

        /// <summary>
        /// Reads the chosen acquisition mode definition and shows or hides the oversample parameter
        /// to match it.
        /// </summary>
        private void cbIRSpectrumMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ControlPanelIR.IRAcqModeDefinition mode = cbIRSpectrumMode.SelectedItem as ControlPanelIR.IRAcqModeDefinition;
                // A selection that is not an IRAcqModeDefinition, or no selection at all, falls
                // back to Stepped mode.
                this.acquisitionMode = (mode == null) ? ControlPanelIR.IRAcqMode.Stepped : mode.Mode;
                switch (this.AcquisitionMode)
                {
                    // Only Fast mode hides the spectra oversample setting; every other mode shows
                    // it.
                    case ControlPanelIR.IRAcqMode.Fast:
                        this.m_paramSpectraOversample.Visible = false;
                        break;
                    default:
                        this.m_paramSpectraOversample.Visible = true;
                        break;
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Error");
            }
        }

        private void m_chkKeepRawData_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
        }

        /// <summary>
        /// Size, point resolution, start and end wavenumber edits all funnel into
        /// UpdateSpectraResolutionParameters, which recomputes the linked spectral resolution
        /// values.
        /// </summary>
        private void m_tbSpectraSize_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                UpdateSpectraResolutionParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        private void m_tbSpectraPointRes_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                UpdateSpectraResolutionParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        /// <summary>
        /// Chooses which of the two linked resolution inputs the user may edit, then recomputes the
        /// other one.
        /// </summary>
        private void m_rbResPt_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                // Exactly one of the two boxes is editable at a time: when m_rbResPt is checked
                // the size box is editable and point resolution is read-only, and the reverse
                // otherwise.
                this.m_tbSpectraSize.ReadOnly = !m_rbResPt.Checked;
                this.m_tbSpectraPointRes.ReadOnly = m_rbResPt.Checked;
                UpdateSpectraResolutionParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        private void m_tbStartWavenumber_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                UpdateSpectraResolutionParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        private void m_tbEndWavenumber_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                UpdateSpectraResolutionParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        private void m_cbSpectraOversample_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored as SpectraCoaveragesLog2 before the loading check, so
            // the value restored during load is kept too.
            this.SpectraCoaveragesLog2 = this.m_cbSpectraOversample.SelectedIndex;
            if (isLoading || DesignMode)
                return;
        }

        #endregion

        private void m_chkPowerFlattening_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
        }

        private void m_tbTargetAmplitude_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
        }

        private void m_tbAdjustIterations_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
        }

        private void m_tbMinAttenuation_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
        }

        private void m_tbTrackingGain_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
        }

        private void m_cbPowerFlatteningOversample_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
        }

        #region IR Imaging

        /// <summary>
        /// Wavenumber edits are also ignored while suppressWavenumberUpdate is set, in addition to
        /// the usual loading and designer checks.
        /// </summary>
        private void m_tbWavenumber_ValueUpdated()
        {
            if (isLoading || DesignMode || suppressWavenumberUpdate)
                return;
            // UpdateWavenumber runs inside a CallbackLock scope and only when InCallback is false;
            // the same pattern is used for laser power and polarization.
            using (new CallbackLock())
                if (!InCallback) UpdateWavenumber();
        }

        private void m_cbOversample_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the imaging co-average index before the loading check, then reconfigures the
            // co-averager only for live edits.
            this.ImagingCoaveragesLog2 = this.m_cbOversample.SelectedIndex;
            if (isLoading || DesignMode)
                return;

            ConfigureCoAverager();
        }

        private void m_tbLaserPower_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            using (new CallbackLock())
                if (!InCallback) UpdateWavenumber();
        }

        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            // A discrete power preset is applied by writing its value into the continuous laser
            // power box in hecto units; a null or non-matching selection changes nothing.
            AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower power = m_cbLaserPowerDiscrete.SelectedItem
                as AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePower;
            if (power != null)
                m_tbLaserPower.ValueHecto = power.Value;
        }

        private void m_tbPulseRate_ValueUpdated()
        {
            // Pulse-rate edits are ignored while the PLL is on or while another pulse handler is
            // already applying values.
            if (isLoading || DesignMode || suspendPulseUpdates || pllOn)
                return;
            try
            {
                // The flag is held for the whole hardware call, so value changes on the pulse
                // controls raised meanwhile return early from these handlers; the finally block
                // clears it even when the call throws.
                suspendPulseUpdates = true;
                if (LaserIsReady)
                {
                    // SetPulseRate takes the rate in kilo units, and its result is handed to
                    // UpdatePulseParameters.
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseRate(m_tbPulseRate.ValueKilo));
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Error");
            }
            finally
            {
                suspendPulseUpdates = false;
            }
        }

        private void m_tbDutyCycle_ValueUpdated()
        {
            // Duty-cycle edits act only when DutyCyclePrimacy is true, and pulse-width edits only
            // when it is false, so for any primacy setting just one of the two drives the laser.
            if (isLoading || DesignMode || !DutyCyclePrimacy || suspendPulseUpdates)
                return;
            try
            {
                suspendPulseUpdates = true;
                if (LaserIsReady)
                {
                    // Nothing is sent when LaserIsReady is false, and the flag is still cleared in
                    // finally.
                    UpdatePulseParameters(rtDirector.NanoIR.SetDutyCycle(m_tbDutyCycle.Value));
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Error");
            }
            finally
            {
                suspendPulseUpdates = false;
            }
        }

        private void m_tbPulseWidth_ValueUpdated()
        {
            if (isLoading || DesignMode || DutyCyclePrimacy || suspendPulseUpdates)
                return;
            try
            {
                suspendPulseUpdates = true;
                if (LaserIsReady)
                {
                    // Pulse width is passed in nano units.
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseWidth(m_tbPulseWidth.ValueNano));
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Error");
            }
            finally
            {
                suspendPulseUpdates = false;
            }
        }

        private void m_tbPolarization_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            using (new CallbackLock())
                if (!InCallback) UpdateWavenumber();
        }

        private void m_cbPolarizationDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            // A discrete polarization preset is copied into the continuous polarization box; a
            // null or non-matching selection is ignored.
            AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePolarization polarization = m_cbPolarizationDiscrete.SelectedItem
                as AnalysisStudio.Actuators.ManagerRealTimeActuators.DiscretePolarization;
            if (polarization != null)
                m_tbPolarization.Value = polarization.Value;
        }

        private void m_chkIRImagingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The enabled state is recorded before the loading check, so a value restored
                // during load is kept without starting or stopping the laser.
                IRImagingEnabled = m_chkIRImagingEnabled.Checked;
                if (isLoading || DesignMode)
                    return;

                // Laser start and stop happen here only while the AFM is scanning; otherwise only
                // the flag changes.
                if (rtDirector.AFM.IsScanning)
                {
                    // Update laser state, but only if scanning
                    if (IRImagingEnabled)
                    {
                        // cxEvent is reset before it is handed to StartIR.
                        cxEvent.Reset();
                        StartIR(cxEvent, (ex) =>
                        {
                            if (ex != null)
                                AnalysisStudio.Program.ShowErrorMessage(ex, "IR Laser Error");
                            // BeginInvoke posts the re-enabling of the start-laser button to this
                            // control's thread, whatever thread runs the completion callback.
                            this.BeginInvoke(new Action(() => { m_btnStartLaser.Enabled = true; }));
                        }
                        );
                    }
                    else
                    {
                        // Stopping reports any error from the completion callback but leaves the
                        // start button alone.
                        StopIR((ex) =>
                        {
                            if (ex != null)
                                AnalysisStudio.Program.ShowErrorMessage(ex, "IR Laser Error");
                        }
                        );
                    }
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Error");
            }
        }

#endregion

#region Spectral Acq.

        /// <summary>
        /// Changes to search location, width, bandpass enable and bandpass force all call
        /// UpdateFrequencySearch, with no local try/catch.
        /// </summary>
        private void m_tbFreqSearchLoc_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            UpdateFrequencySearch();
        }

        private void m_tbFreqSearchWidth_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            UpdateFrequencySearch();
        }

        private void m_chkBandPassEn_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            UpdateFrequencySearch();

            // The bandpass force box can be edited only while the bandpass filter is enabled.
            m_tbBandPassFilterForce.Enabled = m_chkBandPassEn.Checked;
        }

        private void m_tbBandPassFilterForce_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            // The force is stored in the shared NanoIR config singleton before
            // UpdateFrequencySearch runs.
            ConfigFile<ConfigFileNanoIR>.Config.BandpassFilter.Force = m_tbBandPassFilterForce.ValueHecto;
            UpdateFrequencySearch();
        }

        private void m_trkGain_Scroll(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            // The trackbar position is turned into the stored gain value by TrkGainToDGain before
            // UpdateGain applies it.
            _dgain = TrkGainToDGain(m_trkGain.Value);
            UpdateGain();
        }

        private void m_trkGain_MouseUp(object sender, MouseEventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            // Meter peaks are cleared when the gain slider is released, so later peaks reflect the
            // new gain.
            m_defMeter.ResetPeak();
            m_fftMeter.ResetPeak();
        }

        private void m_chkPowerMaxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            // The power-maximizer enable, reference wavenumber, attenuation and hysteresis
            // handlers each call UpdatePowerMaximizer.
            UpdatePowerMaximizer();
        }

        private void m_tbPowerMaxRefWavenum_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            UpdatePowerMaximizer();
            // The reference wavenumber is read in centi units and rounded to 6 decimal places
            // before it is sent.
            rtDirector.NanoIR.PowerMaxizerReferenceWavenumber = Math.Round(m_tbPowerMaxRefWavenum.ValueCenti, 6);
        }

        private void m_tbPowerMaxAttenuation_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            UpdatePowerMaximizer();
            // Attenuation and hysteresis threshold are read in hecto units and written to the
            // NanoIR manager after the maximizer is updated.
            rtDirector.NanoIR.PowerMaxizerAttenuation = m_tbPowerMaxAttenuation.ValueHecto;
        }

        private void m_tbHysteresisThreshold_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            UpdatePowerMaximizer();
            rtDirector.NanoIR.PowerMaximizerHysteresisThreshold = m_tbHysteresisThreshold.ValueHecto;
        }

#endregion

#region Arbitrary Spectra

        private void m_rbResPt_Click(object sender, EventArgs e)
        {
            // Clicking sets both radio buttons explicitly, one cleared and one set; the
            // CheckedChanged handler of m_rbResPt then updates editability and recomputes.
            try { m_rbSpectraPointRes.Checked = false; m_rbResPt.Checked = true;  }
            catch (Exception exception) { AnalysisStudio.Program.ShowErrorMessage(new Exception("Error setting spectra resolution parameters.", exception), "Parameter Error"); }
        }

        private void m_rbSpectraPointRes_Click(object sender, EventArgs e)
        { 
            try { m_rbResPt.Checked = false; m_rbSpectraPointRes.Checked = true; }
            catch (Exception exception) { AnalysisStudio.Program.ShowErrorMessage(new Exception("Error setting spectra resolution parameters.", exception), "Parameter Error"); }
        }

        private void m_btnConfigureMulti_Click(object sender, EventArgs e)
        {
            try
            {
                // The multi-region editor is a WPF window; WindowInteropHelper makes this WinForms
                // control its owner before it is shown modally.
                var dlg = new MultiRegionSpectrum(Configuration, rtDirector);
                System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(dlg);
                wih.Owner = this.Handle;
                bool? dialogResult = dlg.ShowDialog();
                // ShowDialog returns a nullable bool here, so only an explicit true applies the
                // segments; false or null leaves the configuration as it was.
                if (dialogResult == true)
                {
                    // Copy the config settings and fill in the new segments list
                    var newSpectraConfig = Configuration.Duplicate();
                    newSpectraConfig.Segments.Clear();
                    foreach (SpectrumRegionControl seg in dlg.SpectrumList)
                    {
                        // Each segment is converted from the editor's centi wavenumbers and hecto
                        // power into unprefixed units.
                        newSpectraConfig.Segments.Add(new SpectraConfiguration.Segment(
                            DataValue.Convert(seg.StartWavenumber, Prefix.Centi, Prefix.None),
                            DataValue.Convert(seg.EndWavenumber, Prefix.Centi, Prefix.None),
                            DataValue.Convert(seg.Power, Prefix.Hecto, Prefix.None)));
                    }
                    // Push back to UI, triggering an update of the displayed values
                    Configuration = newSpectraConfig.Duplicate();
                }
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");
            }
        }

        /// <summary>
        /// Switches between single-region and multi-region spectra and keeps a cached multi-region
        /// configuration in multiSpectraConfig so either mode can be restored.
        /// </summary>
        private void m_chkEnableMulti_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                if (!m_chkEnableMulti.Checked)
                {
                    // Turning off multi-region
                    try
                    {
                        // Turning off with no cache does nothing here, so the current
                        // Configuration stays as it is.
                        if (multiSpectraConfig != null)
                        {
                            // Cache for quick switching
                            var origConfig = multiSpectraConfig.Duplicate();
                            multiSpectraConfig = Configuration;
                            // The cache takes the current settings but keeps copies of the
                            // previously cached segments; each Segment is rebuilt through its copy
                            // constructor.
                            multiSpectraConfig.Segments = origConfig.Segments.Select(seg => new SpectraConfiguration.Segment(seg)).ToList();
                            // A cache with no segments is dropped, so the next switch-on starts
                            // from a fresh duplicate.
                            if (multiSpectraConfig.Segments.Count < 1)
                                multiSpectraConfig = null;
                        }
                    }
                    catch (Exception exception)
                    {
                        throw new Exception("An error occurred caching single-region spectrum parameters.", exception);
                    }
                }
                else
                {
                    // Turning on multi-region
                    try
                    {
                        // On first switch-on the cache is seeded from a duplicate of the current
                        // configuration.
                        if (multiSpectraConfig == null)
                        {
                            multiSpectraConfig = Configuration.Duplicate();
                        }

                        var origConfig = Configuration;
                        // Resolution and pulse settings from the current configuration overwrite
                        // the cached ones, so the user's latest values carry over while the cached
                        // segments are kept.
                        multiSpectraConfig.PointResolution = origConfig.PointResolution;
                        multiSpectraConfig.PreferSizePrimacy = origConfig.PreferSizePrimacy;
                        multiSpectraConfig.PulseRate = origConfig.PulseRate;
                        multiSpectraConfig.PulseWidth = origConfig.PulseWidth;
                        multiSpectraConfig.DutyCycle = origConfig.DutyCycle;
                        multiSpectraConfig.DutyCyclePrimacy = origConfig.DutyCyclePrimacy;
                        
                        Configuration = multiSpectraConfig;
                    }
                    catch (Exception exception)
                    {
                        throw new Exception("An error occurred caching multi-region spectrum parameters.", exception);
                    }
                }

                // The layout is refreshed after either branch succeeds; an exception skips it and
                // goes to the reset below.
                UpdateSpectraLayout();
                UpdateLayoutParameters();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(exception, "Parameter Error");

                // Make sure things are reset
                try
                {
                    // On failure the cache is cleared and the box unchecked; if it was checked,
                    // clearing it raises this handler again and runs the switch-off branch with a
                    // null cache.
                    multiSpectraConfig = null; // Clear cache
                    m_chkEnableMulti.Checked = false; // Disable feature
                }
                catch (Exception exception2)
                {
                    AnalysisStudio.Program.ShowErrorMessage(exception2, "Internal Error");
                }
            }
        }

#endregion

        private void m_gbMeter_Resize(object sender, EventArgs e)
        {
            // Both meters are invalidated so they repaint at the group box's new size.
            m_defMeter.Invalidate();
            m_fftMeter.Invalidate();
        }

        private void m_tbTimeDelay_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                // Time delay, time window width and the enable box each call UpdateTimeWindow; the
                // numbers 1 to 3 in the messages tell which handler failed.
                UpdateTimeWindow();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(new Exception("Error updating time window. (1)", exception), "Parameter Error");
            }
        }

        private void m_tbTimeWindow_ValueUpdated()
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                UpdateTimeWindow();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(new Exception("Error updating time window. (2)", exception), "Parameter Error");
            }
        }

        private void m_chkTimeWindowEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                // The time window configure button is shown only while time windowing is enabled.
                btnTimeWindowConfig.Visible = m_chkTimeWindowEnabled.Checked;
                UpdateTimeWindow();
            }
            catch (Exception exception)
            {
                AnalysisStudio.Program.ShowErrorMessage(new Exception("Error updating time window. (3)", exception), "Parameter Error");
            }
        }

        /// <summary>
        /// Focus motion follows the mouse button: MouseDown starts moving and the capture-change
        /// handler stops it.
        /// </summary>
        private void btnIRFocusUp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                rtDirector.Actuators.IROAPFocusMoveForward();
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "IR-Focus Error");
            }
        }

        /// <summary>
        /// Capture changes when the button is released and also when capture is lost any other way,
        /// so the stop is sent in both cases.
        /// </summary>
        private void btnIRFocusUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.Actuators.IROAPFocusStop();
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "IR-Focus Error");
            }
        }

        private void btnIRFocusDn_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                rtDirector.Actuators.IROAPFocusMoveBackward();
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "IR-Focus Error");
            }
        }

        private void btnIRFocusDn_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.Actuators.IROAPFocusStop();
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "IR-Focus Error");
            }
        }

        private void m_chkEnhancedMode_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading || DesignMode)
                return;
            try
            {
                // The enhanced-mode configure button is visible only while enhanced mode is
                // checked.
                btnEnhancedConfig.Visible = m_chkEnhancedMode.Checked;
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "MF-Enhanced Error");
            }
        }

        private void btnTimeWindowConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The window editor needs the last deflection ringdown; with none, or an empty
                // array, an exception goes to the error message and no dialog opens.
                var ringdown = rtDirector.NanoIR.LastDeflectionRingdown;
                if (ringdown == null || ringdown.Length == 0)
                    throw new Exception("No ringdown data is available.");
                // The dialog gets a zero instrument delay and the deflection plot's default
                // increment as its timebase.
                double instDelay = 0;
                double origTimebase = m_deflectionPlot.DefaultIncrement;
                using (var dlg = new UtilityIRTimeWindow(ringdown, instDelay, origTimebase))
                {
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        // Start and width are copied back only when the dialog returns OK.
                        m_tbTimeDelay.Value = dlg.WindowStart.Value;
                        m_tbTimeWindow.Value = dlg.WindowWidth.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "Time Window Error");
            }
            finally
            {
                try
                {
                    // SetLockinIdleTimeConstant runs in finally, after a cancelled dialog or an
                    // error as well, with its own error report.
                    SetLockinIdleTimeConstant();
                }
                catch (Exception ex)
                {
                    AnalysisStudio.Program.ShowErrorMessage(ex, "Error");
                }
            }
        }

        private void btnEnhancedConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The bandpass filter is turned off while the enhanced-spectra dialog is open and
                // turned back on in finally, even when the dialog throws.
                BandpassDefeat(true);
                using (var dlg = new ConfigFormEnhancedSpectra(rtDirector.NanoIR))
                {
                    // The dialog starts from the current optimizer parameters and coaverage
                    // setting; edited parameters are kept only on OK.
                    dlg.Parameters = enhancedSpectraOptimize.Parameters;
                    dlg.CoaveragesLog2 = SpectraCoaveragesLog2;
                    var dr = dlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        enhancedSpectraOptimize.Parameters = dlg.Parameters;
                    }
                }
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "MF Error");
            }
            finally
            {
                try
                {
                    BandpassDefeat(false);
                }
                catch (Exception ex)
                {
                    AnalysisStudio.Program.ShowErrorMessage(new Exception("Error re-enabling bandpass filter.", ex), "Internal error");
                }
            }
        }

        private void m_rbPulseWidth_Click(object sender, EventArgs e)
        {
            // Pulse width and duty cycle are mutually exclusive: each click clears the other radio
            // button and sets its own.
            try { m_rbDutyCycle.Checked = false; m_rbPulseWidth.Checked = true; }
            catch (Exception exception) { AnalysisStudio.Program.ShowErrorMessage(new Exception("An error occurred setting laser pulse-width.", exception), "Error"); }
        }

        private void m_rbDutyCycle_Click(object sender, EventArgs e)
        {
            try { m_rbDutyCycle.Checked = true; m_rbPulseWidth.Checked = false; }
            catch (Exception exception) { AnalysisStudio.Program.ShowErrorMessage(new Exception("An error occurred setting laser duty-cycle.", exception), "Error"); }
        }

        private void m_rbPulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading || DesignMode)
                    return;
                // The duty-cycle button is kept opposite to pulse width, whichever way the change
                // came.
                m_rbDutyCycle.Checked = !m_rbPulseWidth.Checked;

                if (LaserIsReady)
                {
                    // When the laser is ready, the full IRPulseParameters set is sent with no
                    // completion callback, and the returned values go to UpdatePulseParameters;
                    // suspendPulseUpdates is not set here.
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters, (Action<ManagerRealTimeNanoIR.PulseParams, Exception>)null));
                }
            }
            catch (Exception exception) { AnalysisStudio.Program.ShowErrorMessage(new Exception("An error occurred setting laser pulse-width.", exception), "Error"); }
        }

    }
}
