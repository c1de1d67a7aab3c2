/*
 * Handles the Mirage control panel's WinForms events and turns them into calls on the real-time
 * director, its NanoIR manager and the shared config files. Most handlers return early while
 * isLoading or DesignMode is set, so the load handler clears isLoading before it replays
 * selections and pulse settings through those same handlers. The cxEvent wait handle is shared
 * between acquisition, laser start and focus optimization, and cancellation is seen there as a
 * signalled event. The arrayForm and controlPanelSettings fields hold child windows whose lifetime
 * is tied to button clicks, form closing and panel visibility.
 */
using Lorvovia.Config;
using Aerotech.Common;
using Aerotech.Ensemble;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Stage;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using NationalInstruments.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Xml.Serialization;
using Lorvovia.DAQmx;
using NationalInstruments.UI.WindowsForms;


namespace AnalysisStudio.Mirage
{
    public partial class ControlPanelMirage : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, NanoIR.INanoIRConsumer
    {
        /// <summary>
        /// Runs once the designer has built the panel and finishes start-up by pushing the restored
        /// selections through the normal change handlers.
        /// </summary>
        private void ControlPanelMirage_Load(object sender, EventArgs e)
        {
            try
            {
            }
            finally
            {
                // Clearing isLoading before the steps below lets the handlers they trigger do
                // their work instead of returning early.
                isLoading = false;
            }
            try
            {
                UpdateSpectraResolutionParameters();
                // Called directly with null arguments, which the handler does not read, so that
                // rbDutyCycle and _dutyCyclePrimacy follow rbPulseWidth and the pulse parameters
                // are sent to the NanoIR manager once.
                rbPulseWidth_CheckedChanged(null, null);
                // The saved index is used only if it is in range. For example, a saved index of 3
                // with two items falls back to index 0, and an empty list leaves nothing selected.
                // Changing SelectedIndex raises cbProbePowerDiscrete_SelectedIndexChanged, which
                // now assigns SelectedProbePower.
                if (cbProbePowerDiscrete.Items.Count > lastProbePowerIndex && lastProbePowerIndex >= 0)
                {
                    cbProbePowerDiscrete.SelectedIndex = lastProbePowerIndex;
                }
                else
                {
                    if (cbProbePowerDiscrete.Items.Count > 0)
                    {
                        cbProbePowerDiscrete.SelectedIndex = 0;
                    }
                }
                // Same range check and fallback as the probe power list; a changed index raises
                // cbDetectorGain_SelectedIndexChanged, which sets SelectedDetectorGain.
                if (cbDetectorGain.Items.Count > lastDetectorGainIndex && lastDetectorGainIndex >= 0)
                {
                    cbDetectorGain.SelectedIndex = lastDetectorGainIndex;
                }
                else
                {
                    if (cbDetectorGain.Items.Count > 0)
                    {
                        cbDetectorGain.SelectedIndex = 0;
                    }
                }
                // Replays the status of each enabled probe source so the panel reflects the
                // hardware config. A null list or a list with no enabled source skips this step.
                if (ConfigFile<ConfigFileHardware>.Config.probeSources != null)
                {
                    if (ConfigFile<ConfigFileHardware>.Config.probeSources.Any(_item => _item.IsEnabled))
                    {
                        foreach (var item in ConfigFile<ConfigFileHardware>.Config.probeSources.Where(_item => _item.IsEnabled))
                        {
                            NanoIR_ProbeSourceStatusChanged(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any start-up failure so the caller sees which panel failed, with the cause
                // as the inner exception.
                throw new Exception("Error finalizing Mirage control panel.", ex);
            }
        }

        /// <summary>
        /// Ignores visibility changes until rtDirector is assigned. When the panel is hidden, the
        /// array window is closed and the settings window is hidden, so the settings object is kept
        /// and can be shown again by btnSettings_Click.
        /// </summary>
        private void ControlPanelMirage_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (rtDirector == null)
                {
                    return;
                }
                if (!Visible)
                {
                    if (arrayForm != null)
                    {
                        arrayForm.Close();
                    }
                    if (controlPanelSettings != null)
                    {
                        controlPanelSettings.Hide();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error processing Mirage control panel state change.", ex);
            }
        }

        /// <summary>
        /// While the IR laser is on, flipping Enabled on every tick makes the LED blink at the
        /// timer's interval. When the laser is off, the LED is forced dark.
        /// </summary>
        private void statusTimer_Tick(object sender, EventArgs e)
        {
            if (rtDirector.NanoIR.IRLaserOn)
            {
                ledLaser.Enabled = !ledLaser.Enabled;
            }
            else
            {
                ledLaser.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the array window only when array mode is not running; during a running array
        /// the field and the disabled button stay as they are.
        /// </summary>
        private void arrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (arrayForm != null && !rtDirector.NanoIR.ArrayMode)
            {
                // Unsubscribing and nulling the field lets the next btnArray_Click build a fresh
                // UtilityArray, and re-enabling btnArray undoes the disable done at creation.
                arrayForm.FormClosing -= arrayForm_FormClosing;
                arrayForm = null;
                btnArray.Enabled = true;
            }
        }

        /// <summary>
        /// Starts acquisition through this panel's own IArrayController2 implementation. BeginArray
        /// must report Success before any scan is queued. The scans then run on a thread-pool
        /// thread so the UI stays responsive, and EndArray is called once on every path after a
        /// successful BeginArray.
        /// </summary>
        private void btnAcquire_Click(object sender, EventArgs e)
        {
            try
            {
                IArrayController2 control = this;
                if (control == null)
                {
                    throw new Exception("Control interface not as expected.");
                }
                if (control.BeginArray() != ArrayControllerResult.Success)
                {
                    return;
                }
                if (!ThreadPool.QueueUserWorkItem(_ =>
                   {
                       try
                       {
                           // With coaveraging on and more than one spectrum, a single StartScan
                           // call with index 0 is made. Otherwise one StartScan is made per
                           // spectrum.
                           if (UseSpectraCoaveraging && SpectraCount > 1)
                           {
                               ArrayControllerResult? result = control.StartScan(0, cxEvent);
                               if (result != null)
                               {
                                   if (result.Value == ArrayControllerResult.Abort)
                                   {
                                       return;
                                   }
                               }
                           }
                           else
                           {
                               // One scan per spectrum index: SpectraCount 3 gives indices 0, 1
                               // and 2, and a count of 0 runs no scan.
                               for (int iSpectrum = 0; iSpectrum < SpectraCount; ++iSpectrum)
                               {
                                   // WaitOne(0) polls without blocking. If cxEvent is signalled,
                                   // the loop stops before the next spectrum starts.
                                   if (cxEvent.WaitOne(0))
                                   {
                                       return;
                                   }
                                   // A null result or any value other than Abort moves on to the
                                   // next spectrum; only Abort ends the run early.
                                   ArrayControllerResult? result = control.StartScan(iSpectrum, cxEvent);
                                   if (result != null)
                                   {
                                       if (result.Value == ArrayControllerResult.Abort)
                                       {
                                           return;
                                       }
                                   }
                               }
                           }
                       }
                       catch (Exception ex)
                       {
                           // Errors on the worker thread are reported here, because the outer
                           // catch on the UI thread has already returned.
                           Program.ShowErrorMessage(ex, "Error Acquiring Spectrum");
                       }
                       finally
                       {
                           // EndArray closes the BeginArray made on the UI thread, whether the
                           // scans finish, abort or throw.
                           control.EndArray();
                       }
                   }))
                {
                    // QueueUserWorkItem returned false, so the worker and its finally block never
                    // run; EndArray is called here instead to balance BeginArray.
                    control.EndArray();
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancellation is handled by CancelACQ.
                CancelACQ();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnArray_Click(object sender, EventArgs e)
        {
            try
            {
                // The array window is created only once and reused while it exists. btnArray stays
                // disabled until arrayForm_FormClosing releases the window.
                if (arrayForm == null)
                {
                    arrayForm = new UtilityArray(this);
                    arrayForm.Text = "IR Spectra Array";
                    // Takes the image named btnArray.Image from this panel's resources so the
                    // array window's scan button shows the same icon as btnArray.
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelMirage));
                    arrayForm.scanToolStripButton.Image = ((System.Drawing.Image)resources.GetObject("btnArray.Image"));
                    arrayForm.LoadRTManager(rtDirector);
                    btnArray.Enabled = false;
                    // The TTM option is hidden and unchecked, so array runs started from here do
                    // not create it.
                    arrayForm.parameterCreateTTM.Visible = false;
                    arrayForm.m_chkCreateTTM.Checked = false;
                }
                // Passing this as owner keeps the array window tied to the panel's top-level
                // window.
                arrayForm.Show(this);
                arrayForm.FormClosing += arrayForm_FormClosing;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // When the window is not visible, it is shown with this panel as owner.
                if (controlPanelSettings.Visible)
                {
                    controlPanelSettings.Show();
                }
                else
                {
                    controlPanelSettings.Show(this);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnStartIR_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled until StartIR reports back through the callback, so a
                // second start cannot be queued meanwhile.
                btnStartIR.Enabled = false;
                // Resetting cxEvent clears any earlier cancel signal, so it does not stop this
                // laser start.
                cxEvent.Reset();
                StartIR(Wavenumber, cxEvent, (ex) =>
                {

                    // The callback gets null on success or the failure. An error is shown, and the
                    // button is re-enabled in both cases.
                    if (ex != null)
                    {
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                    }
                    // BeginInvoke moves the button update onto the UI thread that owns the
                    // control, because the callback may run on another thread.
                    BeginInvoke(new Action(() =>
                    {

                        try
                        {
                            btnStartIR.Enabled = true;
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2);
                        }
                    }));
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnStopIR_Click(object sender, EventArgs e)
        {
            try
            {
                // Stopping only needs error reporting; no buttons are disabled around it.
                StopIR((ex) =>
                {
                    if (ex != null)
                    {
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                    }
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                // Acquisition is halted before the optimize dialog takes over the laser and
                // detectors.
                rtDirector.NanoIR.HaltACQThread();
                // The current wavenumber is saved here and written back to tbWavenumber after the
                // dialog closes.
                double waveNumber = Wavenumber;
                var optCfg = ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfig;
                // A missing optimize config is built with AFM-IR defaults. A config that has no
                // channels keeps its other settings and takes only the channels from a freshly
                // defaulted config.
                if (optCfg == null)
                {
                    optCfg = new OptimizeConfig();
                    optCfg.SetAFMIRDefaults();
                }
                if (optCfg.channels == null)
                {
                    var _optCfg = new OptimizeConfig();
                    _optCfg.SetAFMIRDefaults();
                    optCfg.channels = _optCfg.channels;
                }
                // The wavenumber is rounded to 6 decimals and IRPower is multiplied by 100 before
                // both go to the dialog.
                var optimize = new UtilityIROptimizeWPF(rtDirector, Math.Round(Wavenumber, 6), IRPower * 100, rtDirector.NanoIR.RotaryPolarization, optCfg);
                optimize.SelectedProbePower = SelectedProbePower;
                optimize.SelectedDetectorGain = SelectedDetectorGain;
                // WindowInteropHelper makes this WinForms panel the owner of the WPF dialog, so
                // the modal dialog stays in front of it.
                var helper = new WindowInteropHelper(optimize);
                helper.Owner = Handle;
                var dlgResult = optimize.ShowDialog();
                // ShowDialog returns a nullable bool; only true counts as accepted, and null or
                // false take the cancel path.
                if (dlgResult.HasValue ? dlgResult.Value : false)
                {
                    optCfg = optimize.Config;
                    // The returned config is stored and saved to disk only when it is not null;
                    // power, probe power and gain are applied either way.
                    if (optCfg != null)
                    {
                        ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfig = optCfg;
                        ConfigFile<ConfigFileNanoIR>.Serialize();
                    }
                    SetIRPower(optimize.PowerValue);
                    SelectedProbePower = optimize.SelectedProbePower;
                    SelectedDetectorGain = optimize.SelectedDetectorGain;
                }
                else
                {
                    // Assigning each property to itself runs its setter again with the current
                    // value.
                    SelectedProbePower = SelectedProbePower;
                    SelectedDetectorGain = SelectedDetectorGain;
                }
                // Writes back the saved wavenumber and applies it with UpdateWavenumber, then
                // shows the actuators' IR focus offset string on the main form.
                tbWavenumber.ValueCenti = waveNumber;
                UpdateWavenumber();
                Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                // SetLockinIdleTimeConstant runs after both success and failure. It has its own
                // try so that its error is reported separately and does not hide the first one.
                try
                {
                    SetLockinIdleTimeConstant();
                }
                catch (Exception ex2)
                {
                    Program.ShowErrorMessage(ex2);
                }
            }
        }

        private void btnFocusOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                // Offers the optical focus axis and the stage Y axis, keeping only those that
                // exist and are not disabled. Where is deferred, so the filter runs when the
                // dialog enumerates the list.
                var axisList = new AxisObject[]
                {
                    new AxisObject() { axis = rtDirector.AFM.OpticalFocus, name = "Focus" },
                    new AxisObject() { axis = rtDirector.AFM.Stage.AxisY, name = "Sample Y" }
                }.Where(item => item.axis != null && !item.axis.IsDisabled);
                var optimize = new UtilityOptimizeMirageFocus(rtDirector, axisList);
                var helper = new WindowInteropHelper(optimize);
                helper.Owner = Handle;
                // With the laser off, the laser is started first and the dialog is opened from the
                // start callback. With the laser already on, the dialog opens at once.
                if (!rtDirector.NanoIR.IRLaserOn)
                {
                    cxEvent.Reset();
                    // Both buttons stay disabled while the laser starts, so neither start can be
                    // triggered twice.
                    btnStartIR.Enabled = false;
                    btnFocusOptimize.Enabled = false;
                    try
                    {
                        cxEvent.Reset();
                        StartIR(Wavenumber, cxEvent, (ex) =>
                        {
                            if (ex != null)
                            {
                                Program.ShowErrorMessage(ex, "IR Laser Error");
                            }
                            BeginInvoke(new Action(() =>
                            {
                                try
                                {
                                    btnStartIR.Enabled = true;
                                    btnFocusOptimize.Enabled = true;
                                    // The dialog opens only if cxEvent was not signalled while the
                                    // laser was starting, so a cancel during start-up stops it
                                    // from opening.
                                    if (!cxEvent.WaitOne(0))
                                    {
                                        optimize.ShowDialog();
                                    }
                                }
                                catch (Exception ex2)
                                {
                                    Program.ShowErrorMessage(ex2);
                                }
                            }));
                        });
                    }
                    catch (Exception ex)
                    {
                        // If StartIR throws before it hands off to the callback, the buttons are
                        // re-enabled here, and the error is passed on to the outer catch to be
                        // shown.
                        btnStartIR.Enabled = true;
                        btnFocusOptimize.Enabled = true;
                        throw ex;
                    }
                }
                else
                {
                    optimize.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnMeterReset_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Resets both meters together.
                meterBlue.Reset();
                meterRed.Reset();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnRange_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (sender == btnRangeUpBlue)
                {
                    // Steps the blue maximum up with Up125, then clamps it. For example, with
                    // Limit 10 and Min 1, a step to 20 is cut to 10.
                    DataValue dvMax = configBlue.range.Max;
                    dvMax.Value = Up125(dvMax.Value);
                    if (dvMax.Value > configBlue.range.Limit.Value)
                    { dvMax.Value = configBlue.range.Limit.Value; }
                    if (dvMax.Value < configBlue.range.Min.Value)
                    { dvMax.Value = configBlue.range.Min.Value; }
                    // The clamped value is stored as a string in the range config and pushed to
                    // Settings, so both stay in step with the meter.
                    configBlue.range.strMax = dvMax.FriendlyString;
                    Settings.PushMeterRangeBlue(dvMax);
                }
                else if (sender == btnRangeDownBlue)
                {
                    DataValue dvMax = configBlue.range.Max;
                    // Steps the blue maximum down with Dn125 and clamps it to Limit. A result at
                    // or below Min is replaced with configBlue.range.Max.Value.
                    dvMax.Value = Dn125(dvMax.Value);
                    if (dvMax.Value > configBlue.range.Limit.Value)
                    { dvMax.Value = configBlue.range.Limit.Value; }
                    if (dvMax.Value <= configBlue.range.Min.Value)
                    { dvMax.Value = configBlue.range.Max.Value; }
                    configBlue.range.strMax = dvMax.FriendlyString;
                    Settings.PushMeterRangeBlue(dvMax);
                }
                else
                {
                    // Only the two blue range buttons are handled. Any other sender ends up in the
                    // catch, and rangeUpdateWorker is not notified.
                    throw new System.Exception("Unknown range control input detected.");
                }
                // Tells the worker that the range changed, so it applies the new maximum.
                rangeUpdateWorker.NotifyUpdate();
            }
            catch (System.Exception ex)
            { Program.ShowErrorMessage(ex); }
        }

        private void rbResPt_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Sets both radio buttons in order so that exactly one stays checked;
                // rbResPt_CheckedChanged then records which one is primary.
                rbSpectraPointRes.Checked = false;
                rbResPt.Checked = true;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rbSpectraPointRes_Click(object sender, System.EventArgs e)
        {
            try
            {
                rbResPt.Checked = false;
                rbSpectraPointRes.Checked = true;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rbResPt_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Stores which value is primary and mirrors the state onto the other radio button.
                _spectraPointResPrimacy = rbResPt.Checked;
                rbSpectraPointRes.Checked = !rbResPt.Checked;

                // When SpectraPointResPrimacy is true, the spectra size box is read-only and the
                // point resolution box is editable; when it is false, the reverse holds. This is
                // done before the loading guard, so the boxes are correct during load too.
                tbSpectraSize.ReadOnly = !SpectraPointResPrimacy;
                tbSpectraPointRes.ReadOnly = SpectraPointResPrimacy;

                if (isLoading || DesignMode)
                {
                    return;
                }
                // Recomputes the dependent spectral value from whichever input is now primary.
                UpdateSpectraResolutionParameters();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rbPulseWidth_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Sets both radio buttons so the pair stays exclusive; rbPulseWidth_CheckedChanged
                // then records duty-cycle primacy and sends the parameters.
                rbDutyCycle.Checked = false;
                rbPulseWidth.Checked = true;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rbDutyCycle_Click(object sender, System.EventArgs e)
        {
            try
            {
                rbDutyCycle.Checked = true;
                rbPulseWidth.Checked = false;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void rbPulseWidth_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // rbDutyCycle always takes the opposite state of rbPulseWidth, and
                // _dutyCyclePrimacy follows rbDutyCycle.
                rbDutyCycle.Checked = !rbPulseWidth.Checked;
                _dutyCyclePrimacy = rbDutyCycle.Checked;
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The manager takes the full pulse settings and returns the parameters it applied,
                // which UpdatePulseParameters shows on the panel.
                ManagerRealTimeNanoIR.PulseParams pulseParams = rtDirector.NanoIR.SetPulseParameters(IRPulseParameters, null);
                UpdatePulseParameters(pulseParams);
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbBackgroundOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Has no loading guard, so a selection made during load is also stored. The chosen
                // option goes into the field and into the NanoIR config in memory.
                _bkOption = (cbBackgroundOption.SelectedItem as ConfigFileNanoIR.BackgroundType).Option;
                ConfigFile<ConfigFileNanoIR>.Config.backgroundOption = _bkOption;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbLaserPowerDiscrete_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The selected discrete power becomes the IR power, and UpdateWavenumber applies
                // it together with the current wavenumber.
                _irPower = (cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower).Value;
                UpdateWavenumber();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbProbePowerDiscrete_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The selected item goes through the SelectedProbePower setter; a selection that
                // is not a FilterPosition becomes null through the as cast.
                SelectedProbePower = cbProbePowerDiscrete.SelectedItem as CompoundAttenuator2.FilterPosition;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbDetectorGain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The selected gain goes through the SelectedDetectorGain setter; a selection that
                // is not a GainDescriptor becomes null through the as cast.
                SelectedDetectorGain = cbDetectorGain.SelectedItem as ConfigFileMirage.MirageDetectorConfig.GainDescriptor;
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbSpectraSize_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // A change in spectra size recomputes the spectral resolution parameters.
                UpdateSpectraResolutionParameters();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbSpectraPointRes_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // A change in point resolution recomputes the spectral parameters; only the
                // primary value box is editable.
                UpdateSpectraResolutionParameters();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbStartWavenumber_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // Start and end wavenumber changes both recompute the spectral resolution
                // parameters, so the range, size and resolution stay consistent.
                UpdateSpectraResolutionParameters();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbEndWavenumber_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                UpdateSpectraResolutionParameters();
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbSpectraCount_ValueUpdated()
        {
            try
            {

                // Sends nothing to the hardware; btnAcquire_Click reads SpectraCount when
                // acquisition starts.
                if (isLoading || DesignMode)
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }           

        private void tbWavenumber_ValueUpdated()
        {
            try
            {
                // _suppressWavenumberUpdate works as an extra guard, so the box can be changed
                // without re-applying the wavenumber.
                if (isLoading || DesignMode || _suppressWavenumberUpdate)
                {
                    return;
                }
                if (rtDirector != null && rtDirector.NanoIR != null)
                {
                    // The autofocus wavenumber is updated only when the director and its NanoIR
                    // manager exist; UpdateWavenumber then applies the new value.
                    rtDirector.NanoIR.MirageAutoFocusWavenumber = Wavenumber;
                }
                UpdateWavenumber();

            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbPulseRate_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The manager sets the new rate and returns the resulting pulse parameters, which
                // are shown on the panel again.
                ManagerRealTimeNanoIR.PulseParams pulseParams = rtDirector.NanoIR.SetPulseRate(PulseRate_kHz, null);
                UpdatePulseParameters(pulseParams);
            }
            catch (System.Exception ex)
            { Program.ShowErrorMessage(ex); }
        }

        private void tbPulseWidth_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // Pulse width changes are sent only when pulse width is primary, so edits to the
                // non-primary box do not reach the hardware.
                if (DutyCyclePrimacy)
                {
                    return;
                }
                ManagerRealTimeNanoIR.PulseParams pulseParams = rtDirector.NanoIR.SetPulseWidth(PulseWidth_ns, null);
                UpdatePulseParameters(pulseParams);
            }
            catch (System.Exception ex)
            { Program.ShowErrorMessage(ex); }
        }

        private void tbDutyCycle_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // Duty cycle changes are sent only when duty cycle is primary, the mirror of
                // tbPulseWidth_ValueUpdated.
                if (!DutyCyclePrimacy)
                {
                    return;
                }
                ManagerRealTimeNanoIR.PulseParams pulseParams = rtDirector.NanoIR.SetDutyCycle(DutyCyclePercent, null);
                UpdatePulseParameters(pulseParams);
            }
            catch (System.Exception ex)
            { Program.ShowErrorMessage(ex); }
        }

        private void tbTimeSpan_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                {
                    return;
                }
                // The box value is read as seconds; for example, 30 makes the strip chart show a
                // 30-second window.
                stripChart.DisplaySpan = TimeSpan.FromSeconds(tbTimeSpan.Value);
            }
            catch (System.Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
    }
}
