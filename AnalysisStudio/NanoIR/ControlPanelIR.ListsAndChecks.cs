/*
 * Event handlers and helpers for the IR control panel. They apply pulse tuning, fill the
 * discrete-value combo boxes from the hardware objects on rtDirector, and keep the wavenumber,
 * pulse-rate, duty-cycle and pulse-width limits and the button states in step with laser
 * readiness. Methods that can be called from worker threads re-enter themselves through Invoke so
 * that controls are only touched on the UI thread. SetLaserMessageAndStatus feeds SetLaserStatus,
 * which refreshes the range limits first and then the acquisition buttons. The Check* methods are
 * gates run before an acquisition starts, and each returns false when the user or a PreAcquire
 * handler declines to continue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Schema;

using NationalInstruments.UI.WindowsForms;

using Lorvovia;
using Lorvovia.AFMAutomation;

using Lorvovia.Plot;
using Lorvovia.Config;

using Lorvovia.Stage;
using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using IRLaserCtrl=Lorvovia.IRLaserCtrl;
using Lorvovia.Exceptions;
using System.Windows.Forms.Integration;

namespace AnalysisStudio.NanoIR
{
    // ControlPanelIR
    #region ControlPanelIR
    public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper
    {
        #region Pulse Tune

        /// <summary>
        /// Opens the pulse-tune dialog. On OK it copies the dialog's rate, width and duty cycle
        /// into IRPulseParameters and pushes its IR power. Whatever the dialog result, it then
        /// restores the acquisition mode and re-sends the pulse parameters to the hardware.
        /// </summary>
        private void btnPulseTune_Click(object sender, EventArgs e)
        {
            try
            {
                // Before the tune dialog drives the hardware, the AFM is forced into contact mode
                // whenever a hot swap is reported as required.
                if (rtDirector.AFM.IsHotSwapRequired)
                {
                    rtDirector.AFM.CoerceAFMMode(AnalysisStudio.AFM.AFMMode.Contact);
                }

                UpdateWavenumber();

                // The mode is captured before the dialog opens and written back on both the OK and
                // the cancel paths, so any mode change the tune form makes does not outlive it.
                DirectorOfRealtimeManagement.AcqMode savedAcqMode = rtDirector.AcquisitionMode;
                ManagerRealTimeNanoIR.PulseParams pulseParameters = IRPulseParameters;

                using (AnalysisStudio.CantileverTune.UtilityPulseTune tuneForm = new AnalysisStudio.CantileverTune.UtilityPulseTune(rtDirector))
                {
                    if (DialogResult.OK == tuneForm.ShowDialog())
                    {
                        // If IRPulseParameters yields null, only the IR power from the dialog is
                        // applied and the pulse fields are left alone.
                        if (pulseParameters != null)
                        {
                            pulseParameters.PulseRate_kHz = tuneForm.PulseRateKHz;
                            pulseParameters.PulseWidth_ns = tuneForm.PulseWidthNanosec;
                            pulseParameters.DutyCycle_Percent = tuneForm.DutyCycle;

                            UpdatePulseParameters(pulseParameters);
                        }

                        PushIRPower(tuneForm.IRPower);
                    }

                    // This runs after the dialog closes whatever its result. The following
                    // SetPulseParameters call passes the hardware's returned parameters back into
                    // UpdatePulseParameters, so the panel shows what the device actually accepted.
                    rtDirector.AcquisitionMode = savedAcqMode;

                    //has the effect of updating the controls directly
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters, null));
                }
            }
            catch (Exception ex)
            {
                // The low-level exception is kept as the inner exception, and the user sees the
                // tuning context as the message.
                Program.ShowErrorMessage(new Exception("An error occurred tuning the laser pulse triggers.", ex), "Error");
            }
            finally
            {
                // The lock-in idle time constant is restored after success, failure or cancel
                // alike. It has its own try so that a failure here is reported separately instead
                // of escaping the finally block.
                try { SetLockinIdleTimeConstant(); }
                catch (Exception lex)
                {
                    Program.ShowErrorMessage(lex, "Error");
                }
            }
        }
        #endregion // Pulse Tune

        /// <summary>
        /// Show with an owner is only called while the settings form is hidden. A form that is
        /// already open is re-shown without changing its owner.
        /// </summary>
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Visible distinguishes an open window from a hidden one, so each state takes the
                // matching Show overload.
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
                Program.ShowErrorMessage(ex, "IR Tools Error");
            }
        }

        /// <summary>
        /// Writes the selected background option straight into the NanoIR configuration. This
        /// handler has no isLoading check, unlike the handlers below.
        /// </summary>
        private void cbBackgroundOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ConfigFile<ConfigFileNanoIR>.Config.backgroundOption = BkgOption;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Error");
            }
        }

        #region Spectra Controls
        private void chkUseImagingTimeConstant_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tbTimeConstant_ValueUpdated()
        {
        }

        private void tbHarmonic_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Persists the minimum-offset choice to the spectra options in the configuration.
        /// </summary>
        private void chkUseMinOffset_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // While the panel is loading, control values are being set from configuration, so
                // writing them back here would be redundant. Returning early keeps loading from
                // feeding its own values back into the config.
                if (isLoading)
                {
                    return;
                }
                ConfigFile<ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset = chkUseMinOffset.Checked;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Error");
            }
        }

        /// <summary>
        /// Sends the power of the chosen filter position to the probe attenuator. The items come
        /// from BuildProbeLaserPowerList, which fills the list from a CompoundAttenuator2's
        /// Positions.
        /// </summary>
        private void cbProbePowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading)
                {
                    return;
                }

                IAttenuator probeControl = rtDirector.Actuators.ProbeAttenuator;

                // Without a probe attenuator the selection change is ignored silently rather than
                // reported.
                if (probeControl == null)
                {
                    return;
                }

                CompoundAttenuator2.FilterPosition filterData = cbProbePowerDiscrete.SelectedItem as CompoundAttenuator2.FilterPosition;

                // Any item that is not a FilterPosition, including a null selection, raises an
                // exception that the catch below shows to the user. The hardware is left unchanged
                // in that case.
                if (filterData == null)
                {
                    throw new Exception("Probe power control object is an incorrect type.");
                }

                // Update the actual hardware
                probeControl.SetPower(filterData.power);
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Error");
            }

        }

        /// <summary>
        /// Applies the selected gain to the first IR detector only. Any further detectors in the
        /// IRDetector array are not touched here.
        /// </summary>
        private void cbDetectorGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading)
                {
                    return;
                }

                // A missing or empty detector array is treated as "no gain control" and ignored,
                // matching BuildDetectorGainList.
                if (rtDirector.NanoIR.IRDetector == null
                    || rtDirector.NanoIR.IRDetector.Length < 1)
                {
                    return;
                }

                IGainControl gainControl = rtDirector.NanoIR.IRDetector[0];

                if (gainControl == null)
                {
                    return;
                }

                Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor gainData =
                    cbDetectorGain.SelectedItem as Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor;

                // As with probe power, a wrong item type or a null selection is reported through
                // the catch rather than written to the detector.
                if (gainData == null)
                {
                    throw new Exception("Detector gain control object is an incorrect type.");
                }

                // Update the actual hardware
                gainControl.Gain_dB = gainData.Gain_dB;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Error");
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Rebuilds the discrete polarization choices. The list is always cleared, but it is only
        /// refilled when the actuator reports discrete values and discretization is enabled, so
        /// otherwise the combo box stays empty.
        /// </summary>
        private void BuildDiscretePolarizationList()
        {
            m_cbPolarizationDiscrete.Items.Clear();

            List<double> discretePolarization = rtDirector.Actuators.GetRotaryPolarizerDiscreteValues();
            if ((discretePolarization != null) && (rtDirector.Actuators.IRRotaryPolarizerDiscretized == true))
            {

                foreach (double val in discretePolarization)
                {
                    m_cbPolarizationDiscrete.Items.Add(
                        new ManagerRealTimeActuators.DiscretePolarization(val));
                }

                // The current polarization slider value is snapped to the nearest discrete
                // setting. Only an item whose value exactly equals that result gets selected; if
                // none matches, the combo box keeps no selection.
                double nearestDiscrete = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                foreach (ManagerRealTimeActuators.DiscretePolarization discrete in m_cbPolarizationDiscrete.Items)
                {
                    if (discrete.Value == nearestDiscrete)
                    {
                        m_cbPolarizationDiscrete.SelectedItem = discrete;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the polarization list, using the mesh attenuator's discrete powers and
        /// its enabled flag.
        /// </summary>
        private void BuildDiscretePowerList()
        {

            m_cbLaserPowerDiscrete.Items.Clear();

            List<double> discretePower = rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
            if ((discretePower != null) && (rtDirector.Actuators.IRMeshAttenuatorEnabled == true))
            {

                foreach (double val in discretePower)
                {
                    m_cbLaserPowerDiscrete.Items.Add(
                        new ManagerRealTimeActuators.DiscretePower(val));
                }

                // The slider's ValueHecto is what gets matched against the attenuator's nearest
                // power. Matching is by exact equality, so a mismatch leaves nothing selected.
                double nearestDiscrete = rtDirector.Actuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                foreach (ManagerRealTimeActuators.DiscretePower discrete in m_cbLaserPowerDiscrete.Items)
                {
                    if (discrete.Value == nearestDiscrete)
                    {
                        m_cbLaserPowerDiscrete.SelectedItem = discrete;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the acquisition-mode choices while keeping the user's previous selection when
        /// it is still offered.
        /// </summary>
        private void BuildIRAcqModeList()
        {
            IRAcqModeDefinition curSel = cbIRSpectrumMode.SelectedItem as IRAcqModeDefinition;

            cbIRSpectrumMode.Items.Clear();
            // Fast mode is only offered when the laser object implements ILaserSweepable2. Stepped
            // is always added first, so it is index 0.
            bool bSweepable = rtDirector.NanoIR.IRLaser is IRLaserCtrl.ILaserSweepable2;

            cbIRSpectrumMode.Items.Add(IRAcqModeList.Get(IRAcqMode.Stepped));
            if (bSweepable)
            {
                cbIRSpectrumMode.Items.Add(IRAcqModeList.Get(IRAcqMode.Fast));
            }

            // The previous item is restored only if Contains still finds it in the rebuilt list.
            // Otherwise index 0, Stepped, is chosen. The Count check is always true here because
            // Stepped is always added.
            if (
              (null != curSel)
              && (cbIRSpectrumMode.Items.Contains(curSel))
               )
            {
                cbIRSpectrumMode.SelectedItem = curSel;
            }
            else
            {
                if (cbIRSpectrumMode.Items.Count > 0)
                {
                    cbIRSpectrumMode.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Refills the background options from the BackgroundType item set. The stored option from
        /// configuration is reapplied afterwards, because clearing the items drops the selection.
        /// </summary>
        private void BuildBackgroundOptionList()
        {
            cbBackgroundOption.Items.Clear();
            cbBackgroundOption.Items.AddRange(ConfigFileNanoIR.BackgroundType.Items);

            BkgOption = ConfigFile<ConfigFileNanoIR>.Config.backgroundOption;
        }

        /// <summary>
        /// With no probe attenuator, the method returns before clearing, so the existing items stay
        /// in the combo box.
        /// </summary>
        private void BuildProbeLaserPowerList()
        {
            if (rtDirector.Actuators.ProbeAttenuator == null)
            {
                return;
            }

            // Clearing happens before the type check, so an unsupported attenuator type leaves the
            // list empty. The exception below must then be handled by the caller.
            cbProbePowerDiscrete.Items.Clear();

            CompoundAttenuator2 filterWheel = rtDirector.Actuators.ProbeAttenuator
                                               as CompoundAttenuator2;

            if (filterWheel != null)
            {
                cbProbePowerDiscrete.Items.AddRange(filterWheel.Positions);
                return;
            }

            throw new Exception("Probe laser attenuation controller only supports the 'CompoundAttenuator2' type at this time.");
        }

        /// <summary>
        /// Builds the gain list from the first detector only. A missing or empty detector array
        /// leaves the existing items untouched.
        /// </summary>
        private void BuildDetectorGainList()
        {
            if (rtDirector.NanoIR.IRDetector == null
                || rtDirector.NanoIR.IRDetector.Length < 1)
            {
                return;
            }

            cbDetectorGain.Items.Clear();

            IRDetectorControl detectorTIAObject = rtDirector.NanoIR.IRDetector[0] as IRDetectorControl;

            if (detectorTIAObject != null)
            {
                cbDetectorGain.Items.AddRange(detectorTIAObject.ValidGains);
                return;
            }

            // Reached only when the first detector is not an IRDetectorControl. The combo box has
            // already been cleared by this point, and the caller has to handle the exception.
            throw new Exception("Detector gain controller object is of an unsupported type.");
        }

        /// <summary>
        /// Clears the kill signal before any thread starts. This matters because a thread started
        /// while the event is still set from an earlier shutdown would stop immediately.
        /// </summary>
        private void InitializeMonitorThreads()
        {
            killthreads.Reset();
            // The IR focus parameter is shown only when an actuator set exists and reports an OAP
            // focus. A null Actuators is treated as false.
            bool acqModeEnabled = rtDirector.Actuators != null ? rtDirector.Actuators.IRHasOAPFocus : false;
            paramIRFocus.Visible = acqModeEnabled;

            // The PLL monitor thread is created only when a PLL controller is present. Being a
            // background thread, it does not keep the process alive on exit.
            if (rtDirector.NanoIR.PLLController != null)
            {
                pllMonitorThread = new Thread(PLLMonitorThreadProc);
                pllMonitorThread.IsBackground = true;
                pllMonitorThread.Name = "PLL Monitor";
                pllMonitorThread.Start();
            }
        }

        /// <summary>
        /// Enables the acquisition controls. The mode combo box is always enabled, but the
        /// parameters panel, the acquire button and the spectrum count follow LaserIsReady. The
        /// array button also needs arrayForm to be null, and the cancel button is always disabled.
        /// </summary>
        private void EnableACQButtons()
        {

            // When called from a worker thread, the method re-invokes itself on the UI thread and
            // returns, so the control updates below only run there.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => EnableACQButtons()));
                return;
            }

            cbIRSpectrumMode.Enabled = true;

            flowPanelGeneralIRParams.Enabled = LaserIsReady;
            m_btnAcquire.Enabled = LaserIsReady;
            m_tbSpectrumCount.Enabled = LaserIsReady;
            m_lblSpectrumCount.Enabled = LaserIsReady;
            m_btnArray.Enabled = (arrayForm == null && LaserIsReady);
            m_btnCancel.Enabled = false;
        }

        /// <summary>
        /// Counterpart of EnableACQButtons. It does not touch flowPanelGeneralIRParams or the
        /// cancel button, so those keep whatever state they had.
        /// </summary>
        private void DisableACQButtons()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => DisableACQButtons()));
                return;
            }

            cbIRSpectrumMode.Enabled = false;

            m_btnAcquire.Enabled = false;
            m_tbSpectrumCount.Enabled = false;
            m_lblSpectrumCount.Enabled = false;
            m_btnArray.Enabled = false;
        }

        /// <summary>
        /// Sets the allowed range on the three wavenumber inputs and narrows both ends by the point
        /// resolution rounded to 3 decimals. For example, a laser span of 800 to 1800 after
        /// conversion with a resolution of 2 gives 802 to 1798.
        /// </summary>
        private void UpdateIRRangeLimits()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => UpdateIRRangeLimits()));
                return;
            }

            try
            {
                double newMin, newMax;
                // This reserve is subtracted from each end of the range, so a start or end value
                // is always kept one point-resolution inside the laser limits.
                double extraReserved = Math.Round(m_tbSpectraPointRes.Value, 3);

                // A ready laser supplies its own min and max wavenumber, and the same pair is
                // applied to the single, start and end inputs.
                if (LaserIsReady)
                {
                    newMin = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.None, Prefix.Centi);
                    newMax = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.None, Prefix.Centi);

                    newMin += extraReserved;
                    newMax -= extraReserved;

                    m_tbWavenumber.RangeMin = newMin;
                    m_tbWavenumber.RangeMax = newMax;

                    m_tbStartWavenumber.RangeMin = newMin;
                    m_tbStartWavenumber.RangeMax = newMax;

                    m_tbEndWavenumber.RangeMin = newMin;
                    m_tbEndWavenumber.RangeMax = newMax;

                    return;
                }

                // Fall-back to the user specified values on the hardware tab
                newMin = 0;
                // If no active stages are found below, this open range of 0 to +Infinity is
                // applied as-is, without subtracting the reserve.
                newMax = Double.PositiveInfinity;

                IRLaserCtrl.LaserStage[] stages = null;
                // Each link in the chain is null-checked because this path runs while the laser
                // may not be ready or even created.
                if (rtDirector != null
                    && rtDirector.NanoIR != null
                    && rtDirector.NanoIR.IRLaser != null
                    && rtDirector.NanoIR.IRLaser.LaserCtrl != null)
                {
                    stages = rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages;
                }

                if (stages != null
                    && stages.Any())
                {
                    // The overall span runs from the lowest converted minimum to the highest
                    // converted maximum across all active stages. Each stage's limits go through
                    // ConvertWavenumberToActual before being compared.
                    double min_wn = stages.Select(s => s.ConvertWavenumberToActual(s.Min)).Min();
                    double max_wn = stages.Select(s => s.ConvertWavenumberToActual(s.Max)).Max();
                    newMin = DataValue.Convert(min_wn, Prefix.None, Prefix.Centi);
                    newMax = DataValue.Convert(max_wn, Prefix.None, Prefix.Centi);

                    newMin += extraReserved;
                    newMax -= extraReserved;
                }

                m_tbWavenumber.RangeMin = newMin;
                m_tbWavenumber.RangeMax = newMax;

                m_tbStartWavenumber.RangeMin = newMin;
                m_tbStartWavenumber.RangeMax = newMax;

                m_tbEndWavenumber.RangeMin = newMin;
                m_tbEndWavenumber.RangeMax = newMax;

            }
            catch (Exception ae)
            {
                // Any failure leaves the inputs with whatever ranges were already set before the
                // error.
                Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser wavenumber.", ae), "IR-Laser Error.");
            }
        }

        /// <summary>
        /// Refreshes the input limits and buttons for the given readiness. The limits use
        /// LaserIsReady, while the start, stop and pulse-tune buttons use the bReady argument.
        /// </summary>
        private void SetLaserStatus(bool bReady)
        {
            if (this.InvokeRequired)
            {
                // The bool argument is passed through Invoke so that the UI-thread call receives
                // the same readiness value.
                this.Invoke((Action<bool>)(SetLaserStatus), new object[] { bReady });
                return;
            }

            // The wavenumber limits are refreshed before the pulse limits, which are then set in
            // three independent try blocks. A failure to query one laser parameter does not stop
            // the others from being set.
            UpdateIRRangeLimits();
            try
            {
                double yaw, pitch;

                if (LaserIsReady)
                {
                    // When the laser is ready, its pulse-rate limits are converted to the Kila
                    // prefix before being applied.
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(IRLaserCtrl.Parameter.RepRate, out yaw, out pitch);
                    m_tbPulseRate.RangeMin = DataValue.Convert(yaw, Prefix.None, Prefix.Kila);
                    m_tbPulseRate.RangeMax = DataValue.Convert(pitch, Prefix.None, Prefix.Kila);
                }
                else
                {
                    // These fixed defaults are used when the laser is not ready, and also by the
                    // catch below after a query fails.
                    m_tbPulseRate.RangeMin = 1;
                    m_tbPulseRate.RangeMax = 5e+06;
                }
            }
            catch (Exception ae)
            {
                Program.ShowErrorMessage(
                    new Exception("Unable to retrieve valid range for IR-laser pulse-rate.", ae),
                    "IR-Laser Error.");

                try
                {
                    m_tbPulseRate.RangeMin = 1;
                    m_tbPulseRate.RangeMax = 5e+06;
                }
                catch { }
            }

            try
            {
                double yaw, pitch;

                // The duty-cycle limits come from the laser only if it is ready and reports
                // support for the parameter. Otherwise the range is 0 to 100.
                if (LaserIsReady
                    && rtDirector.NanoIR.IRLaser.SupportsParameter(IRLaserCtrl.Parameter.DutyCycle))
                {
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(IRLaserCtrl.Parameter.DutyCycle, out yaw, out pitch);

                    m_tbDutyCycle.RangeMin = yaw;
                    m_tbDutyCycle.RangeMax = pitch;
                }
                else
                {
                    m_tbDutyCycle.RangeMin = 0.0;
                    m_tbDutyCycle.RangeMax = 100.0;
                }
            }
            catch (Exception ae)
            {
                Program.ShowErrorMessage(
                    new Exception("Unable to retrieve valid range for IR-laser duty-cycle.", ae),
                    "IR-Laser Error.");

                try
                {
                    m_tbDutyCycle.RangeMin = 0.0;
                    m_tbDutyCycle.RangeMax = 100.0;
                }
                catch { }
            }

            try
            {
                double yaw, pitch;

                // The same rule applies to pulse duration, whose limits are converted to the Nano
                // prefix before use.
                if (LaserIsReady
                    && rtDirector.NanoIR.IRLaser.SupportsParameter(IRLaserCtrl.Parameter.PulseDuration))
                {
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(IRLaserCtrl.Parameter.PulseDuration, out yaw, out pitch);
                    m_tbPulseWidth.RangeMin = DataValue.Convert(yaw, Prefix.None, Prefix.Nano);
                    m_tbPulseWidth.RangeMax = DataValue.Convert(pitch, Prefix.None, Prefix.Nano);
                }
                else
                {
                    m_tbPulseWidth.RangeMin = 1e-09;
                    m_tbPulseWidth.RangeMax = 1e-06;
                }
            }
            catch (Exception ae)
            {
                Program.ShowErrorMessage(
                    new Exception("Unable to retrieve valid range for IR-laser pulse-width.", ae),
                    "IR-Laser Error.");

                try
                {
                    m_tbPulseWidth.RangeMin = 1e-09;
                    m_tbPulseWidth.RangeMax = 1e-06;
                }
                catch { }
            }

            // Start, stop and pulse-tune need all three conditions together: readiness, internal
            // laser controls being enabled, and laser startup being complete.
            bool enableButtons = bReady
                                    && internalLaserControlsEnabled
                                    && rtDirector.NanoIR.IsIRLaserStartupComplete;

            // The status message is visible only while the laser is not ready.
            m_paramLaserStatus.Visible = !bReady;
            m_btnStartLaser.Enabled = enableButtons;
            m_btnStopLaser.Enabled = enableButtons;

            // The align buttons ignore bReady, so alignment is available while the laser is not
            // ready, provided startup is complete and internal controls are enabled.
            m_btnAlignLaser.Enabled = internalLaserControlsEnabled
                                        && rtDirector.NanoIR.IsIRLaserStartupComplete;

            m_btnAlignLaserComplete.Enabled = internalLaserControlsEnabled
                                                && rtDirector.NanoIR.IsIRLaserStartupComplete;
            btnPulseTune.Enabled = enableButtons;

            // Called last so that the acquisition buttons reflect the readiness applied above.
            EnableACQButtons();
        }

        private void SetLaserWarning(string msg)
        {
            SetLaserMessageAndStatus(msg, Color.DarkOrange);
        }

        private void SetLaserError(string msg)
        {
            SetLaserMessageAndStatus(msg, Color.Red);
        }

        /// <summary>
        /// Sets the status label and then re-derives readiness from NanoIR. Readiness is false when
        /// the director or NanoIR is null, so every warning or error also refreshes the limits and
        /// buttons.
        /// </summary>
        private void SetLaserMessageAndStatus(string msg, Color lblColor)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    SetLaserMessageAndStatus(msg, lblColor);
                }));
                return;
            }

            m_labelLaserStatus.ForeColor = lblColor;
            m_labelLaserStatus.Text = msg;

            bool isReady = rtDirector != null && rtDirector.NanoIR != null
                         ? rtDirector.NanoIR.IsLaserReady : false;

            SetLaserStatus(isReady);
        }

        /// <summary>
        /// Returns false only when no focus offsets exist for the current settings and the user
        /// answers No. In every other case it returns true.
        /// </summary>
        private bool CheckOptimize()
        {
            // Set these directly in case another hardware instance is being used.
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled;
            // The attenuation key needs both the rotary polarizer and the wire-grid polarizer
            // enabled. When the rotary polarizer is disabled, the polarization key value falls
            // back to 0.
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = rtDirector.Actuators.IRRotaryPolarizerEnabled && rtDirector.Actuators.IsWireGridPolarizerEnabled;
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = m_tbLaserPower.ValueHecto;
            rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled
                                        ? m_tbPolarization.Value : 0;

            // FocusOffsets is read only after the keys above are assigned, so the count reflects
            // the current power and polarization.
            if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Count < 1)
            {
                string strMessage;

                // The message names whichever keys are active, checking the combined case before
                // each single key. The last branch covers the case where neither key applies.
                if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation && rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization)
                {
                    strMessage = "There are no optimize points for this combination of Power and Polarization.\n"+
                                 "Are you sure you want to continue?";
                }
                else if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation)
                {
                    strMessage = "There are no optimize points for this Power Level.\n" +
                                 "Are you sure you want to continue?";
                }
                else if (rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization)
                {
                    strMessage = "There are no optimize points for this Polarization.\n" +
                                 "Are you sure you want to continue?";
                }
                else
                {
                    strMessage = "There are no optimize points for this session.\n" +
                                 "Are you sure you want to continue?";
                }

                if (DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                    strMessage,
                    "Continue without optimizing?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises PreAcquire on the UI thread and then checks whether a handler has signalled the
        /// cancel event. With no subscribers, the method returns true without looking at the event.
        /// </summary>
        private bool CheckPreacquire()
        {
            // Interrupt the process if the consumer doesn't want to continue
            if (PreAcquire != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(PreAcquire);
                }
                else
                {
                    PreAcquire();
                }

                // A zero timeout only samples the event state and never blocks. A set event means
                // a handler asked to cancel.
                if (cxEvent.WaitOne(0))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks that the loaded fast-ir background file is still compatible with the
        /// current laser wavelength range and sampling.
        /// </summary>
        ///
        /// <returns>True if it's ok to acquire, false otherwise.</returns>
        private bool CheckBackgroundFastIR(SpectraConfiguration spectraConfig = null)
        {
            // A null argument means the panel's own Configuration is checked.
            spectraConfig = spectraConfig ?? Configuration;
            // A missing background is a hard stop, with no option to continue.
            if (rtDirector.NanoIR.IRBackground == null)
            {
                Program.ShowErrorMessage("The background calibration file is missing.", "Error", this);
                return false;
            }

            // Both sweep fields must be present for the file to count as a fast-spectra
            // background. If either is null, the user is asked whether to continue with a non-fast
            // file.
            if (rtDirector.NanoIR.IRBackground.fastIRSweepResolution != null
                && rtDirector.NanoIR.IRBackground.fastIRSweepSpeed != null)
            {
                // Deferring to the initial acquisition with the more complete algorithm that matches the sweep code
                if (Math.Round((double)rtDirector.NanoIR.IRBackground.fastIRSweepResolution, 3) != Math.Round(spectraConfig.PointResolution, 3)
                    || rtDirector.NanoIR.IRBackground.fastIRSweepSpeed != LaserSweepRate)
                {
                    string message = "The background calibration file you have loaded does\n";
                    message += "not match the current laser sweep parameters.\n\n";
                    message += "Would you like to continue anyway?";

                    if (DialogResult.No == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Continue with mismatched background calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return false;
                    }
                }
            }
            else
            {
                string message = "The background calibration file you have loaded is not\n";
                message += "a fast-spectra type.\n\n";
                message += "Would you like to continue anyway?";

                if (DialogResult.No == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Continue with mismatched background calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }
            }

            // Min and Max make the comparison independent of sweep direction. A background
            // recorded from 1800 down to 900 covers 900 to 1800.
            double wavenum_1 = Math.Round(Math.Min(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);
            double wavenum_2 = Math.Round(Math.Max(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);

            double start = Math.Round(Math.Min(spectraConfig.Min, spectraConfig.Max), 3);
            double end = Math.Round(Math.Max(spectraConfig.Min, spectraConfig.Max), 3);

            // Can't do extrapolation when background values are above or below the current range
            if (start < wavenum_1
                || end > wavenum_2)
            {
                string message = "The background calibration file you have loaded has a\n";
                message += "smaller spectral range than the specified acquisition range.\n\n";
                message += "Would you like to continue anyway?";

                if (DialogResult.No == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Continue with partial background calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Checks that the loaded stepped-ir background file is still compatible with the
        /// current laser wavelength range. Note that information is not being checked for
        /// resolution availability for legacy purposes.
        /// </summary>
        ///
        /// <returns>True if it's ok to acquire, false otherwise.</returns>
        private bool CheckBackgroundStepped(SpectraConfiguration spectraConfig = null)
        {
            // Only the range coverage is checked here. There is no type, resolution or sweep-speed
            // comparison for stepped backgrounds.
            spectraConfig = spectraConfig ?? Configuration;
            if (rtDirector.NanoIR.IRBackground == null)
            {
                Program.ShowErrorMessage("The background calibration file is missing.", "Error", this);
                return false;
            }

            // The same order-independent, 3-decimal range test is used as in
            // CheckBackgroundFastIR.
            double wavenum_1 = Math.Round(Math.Min(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);
            double wavenum_2 = Math.Round(Math.Max(rtDirector.NanoIR.IRBackground.StartWavenumber, rtDirector.NanoIR.IRBackground.EndWavenumber), 3);

            double start = Math.Round(Math.Min(spectraConfig.Min, spectraConfig.Max), 3);
            double end = Math.Round(Math.Max(spectraConfig.Min, spectraConfig.Max), 3);

            // Can't do extrapolation when background values are above or below the current range
            if (start < wavenum_1
                || end > wavenum_2)
            {
                string message = "The background calibration file you have loaded has a\n";
                message += "smaller spectral range than the specified acquisition range.\n\n";
                message += "Would you like to continue anyway?";

                if (DialogResult.No == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Continue with partial background calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Chooses the background check that matches the current acquisition mode. Any mode other
        /// than Stepped or Fast throws, and the exception is not caught here.
        /// </summary>
        private bool CheckBackground(SpectraConfiguration spectraConfig = null)
        {
            switch (AcquisitionMode)
            {
                case IRAcqMode.Stepped:
                    return CheckBackgroundStepped(spectraConfig);

                case IRAcqMode.Fast:
                    return CheckBackgroundFastIR(spectraConfig);

                default:
                    throw new ArgumentOutOfRangeException("AcquisitionMode");
            }
        }

        /// <summary>
        /// This function is used to verify a lingering pulse-tune update can be completed
        /// before attempting to start an acquisition. The function usually blocks until
        /// the update is complete, but it returns if it detects the start-acq flag has
        /// been set.
        /// </summary>
        private bool CheckPulseRetune(WaitHandle cxEvent)
        {
            // The retune is considered only when the pulse source is Trig2 or Dac5. For any other
            // source, the method returns true straight away.
            if (rtDirector.NanoIR.IR6455Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Trig2)
                || rtDirector.NanoIR.IR6455Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5))
            {
                // Auto pulse-rate tuning runs only if spectra auto-tune is enabled and no
                // background is being collected.
                if (rtDirector.NanoIR.GetValidatedPulseTuneSettings().AutoTune.Spectra.Enabled
                    && !rtDirector.NanoIR.IRCollectingBackground)
                {
                    try
                    {
                        // The cxEvent parameter hides the field of the same name. When no handle
                        // is passed, the laser's stop-requested handle is used to interrupt the
                        // tuning.
                        AutoSetPulseRate(cxEvent != null ? cxEvent : rtDirector.NanoIR.LaserStopRequested);
                    }
                    catch (Exception ex)
                    {
                        // The tuning error's own message is shown to the user. Answering No aborts
                        // the acquisition, while Yes continues without a successful retune.
                        string message = ex.Message + "\n\n";
                        message += "Would you like to continue anyway?";

                        if (DialogResult.No == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, message, "Continue with acquisition?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
    #endregion // ControlPanelIR
}
