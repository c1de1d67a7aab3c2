/*
 * Handles the form's control events and keeps its settings between sessions. Pulse rate, width and
 * duty-cycle edits are sent to rtDirector.NanoIR, and each returned value goes to
 * UpdatePulseParameters. Spectrum size, resolution and wavenumber edits recompute resolution and
 * the lock-in time constant, while the power and gain combos drive the attenuators and the first
 * IR detector. RegistrySaveState writes a few values to the current-user registry and most to the
 * Mirage Background config section, then serializes both config files. RegistryRestoreState reads
 * the registry first and then lets non-blank config values override it, with isLoading set so the
 * handlers that check it skip hardware writes.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using Microsoft.Win32;

namespace AnalysisStudio.Mirage
{
    public partial class UtilityCollectMirageBackground : Form, IRegistryPersistence
    {
        #region Control Events

        /// <summary>
        /// The reference plot is visible only when the box is checked and either admin mode is on
        /// or the NanoIR display settings enable the reference background. A missing Display
        /// section is read as a new DisplaySettings instance.
        /// </summary>
        private void chkShowReference_CheckedChanged(object sender, EventArgs e)
        {
            m_referencePlot.Visible = (chkShowReference.Checked &&
                ((ConfigFile<ConfigFileHardware>.Config.AdminMode ||
                  (ConfigFile<ConfigFileNanoIR>.Config.Display ?? new ConfigFileNanoIR.DisplaySettings()).ViewReferenceBackgroundEnable)));
        }

        /// <summary>
        /// Mirrors the pair. If rbPulseWidth actually changes, its own handler runs, sets
        /// rbDutyCycle to the value it already has (so no further event fires) and pushes the pulse
        /// parameters.
        /// </summary>
        private void rbDutyCycle_CheckedChanged(object sender, EventArgs e)
        {
            rbPulseWidth.Checked = !rbDutyCycle.Checked;
        }

        private void rbPulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // While settings are being restored or the form is in the designer, the radio
                // state changes without sending anything to the laser.
                if (isLoading || DesignMode)
                    return;

                rbDutyCycle.Checked = !rbPulseWidth.Checked;

                // Sends the complete IRPulseParameters set and passes what NanoIR returns to
                // UpdatePulseParameters.
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters, null));
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(new Exception("An error occurred setting laser pulse-width.", ex));
            }
        }

        /// <summary>
        /// Only one of size and point resolution is editable. With rbResPt checked the size is
        /// typed and the resolution box is read-only, and the reverse otherwise; the derived values
        /// are then recomputed.
        /// </summary>
        private void rbResPt_CheckedChanged(object sender, EventArgs e)
        {
            tbSpectraSize.ReadOnly = !rbResPt.Checked;
            tbSpectraPointRes.ReadOnly = rbResPt.Checked;
            UpdateSpectraResolutionParameters();
            CalculateLockinTimeConstant();
        }

        private void rbResPt_Click(object sender, EventArgs e)
        {
            // Unchecks rbSpectraPointRes first, so the pair is already consistent when setting
            // rbResPt raises rbResPt_CheckedChanged.
            try
            {
                rbSpectraPointRes.Checked = false;
                rbResPt.Checked = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Error");
            }
        }

        private void rbSpectraPointRes_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecking rbResPt raises rbResPt_CheckedChanged, which makes the size box
                // read-only and the resolution box editable.
                rbResPt.Checked = false;
                rbSpectraPointRes.Checked = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Error");
            }
        }

        /// <summary>
        /// A DiscretePower item sets the laser power directly and clears any mesh-attenuator
        /// sample. A non-blank string item selects that attenuator sample and sets the power to 1.
        /// A null item or a blank string changes nothing.
        /// </summary>
        private void cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
            if (control != null)
            {
                IRLaserPower = control.Value;
                rtDirector.Actuators.IRMeshAttenuatorClearSample();
            }
            else if (cbLaserPowerDiscrete.SelectedItem is string)
            {
                var sampleDescriptor = cbLaserPowerDiscrete.SelectedItem as string;
                if (!string.IsNullOrWhiteSpace(sampleDescriptor))
                {
                    IRLaserPower = 1;
                    rtDirector.Actuators.IRMeshAttenuatorSetSample(sampleDescriptor);
                }
            }
        }

        private void cbLockinChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to apply while the lock-in is off or no channel is selected.
                if ((!UseLockin || LockinChannel == null))
                    return;

                UpdateLockinTimeConstant();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbSpectraSize_ValueUpdated()
        {
            // bOkToUpdate is cleared during recomputation, so if it updates tbSpectraSize or
            // tbSpectraPointRes, their handlers return at once instead of recursing. The finally
            // block restores the flag even when an exception propagates to the caller.
            if (bOkToUpdate)
            {
                try
                {
                    bOkToUpdate = false;
                    UpdateSpectraResolutionParameters();
                    CalculateLockinTimeConstant();
                }
                finally
                {
                    bOkToUpdate = true;
                }
            }
        }

        /// <summary>
        /// Uses the same re-entry guard as tbSpectraSize_ValueUpdated, but errors are shown here
        /// instead of being propagated.
        /// </summary>
        private void tbSpectraPointRes_ValueUpdated()
        {
            if (!bOkToUpdate)
                return;

            try
            {
                bOkToUpdate = false;
                UpdateSpectraResolutionParameters();
                CalculateLockinTimeConstant();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                bOkToUpdate = true;
            }
        }

        /// <summary>
        /// Range edits do not use bOkToUpdate; they always recompute.
        /// </summary>
        private void tbStartWavenumber_ValueUpdated()
        {
            try
            {
                UpdateSpectraResolutionParameters();
                CalculateLockinTimeConstant();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbEndWavenumber_ValueUpdated()
        {
            try
            {
                UpdateSpectraResolutionParameters();
                CalculateLockinTimeConstant();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbPulseRate_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                    return;

                // Sends the rate as read through ValueKilo and feeds NanoIR's returned parameters
                // back through UpdatePulseParameters.
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseRate(tbPulseRate.ValueKilo));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbPulseWidth_ValueUpdated()
        {
            try
            {
                // Width edits are sent only when width has primacy; in duty-cycle mode this
                // handler does nothing.
                if (isLoading || DesignMode || DutyCyclePrimacy)
                    return;

                UpdatePulseParameters(rtDirector.NanoIR.SetPulseWidth(tbPulseWidth.ValueNano));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbDutyCycle_ValueUpdated()
        {
            try
            {
                // The reverse of tbPulseWidth_ValueUpdated: the duty cycle is sent only when duty
                // cycle has primacy.
                if (isLoading || DesignMode || !DutyCyclePrimacy)
                    return;

                UpdatePulseParameters(rtDirector.NanoIR.SetDutyCycle(tbDutyCycle.Value));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbLockinTimeConstant_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                    return;

                // Applies the time constant only with the lock-in in use and a channel selected,
                // matching cbLockinChannel_SelectedIndexChanged.
                if (UseLockin && LockinChannel != null)
                {
                    UpdateLockinTimeConstant();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void tbIRSweepSpeed_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                    return;

                // Rounds to 6 decimals (12.3456789 becomes 12.345679) and stores the value in the
                // NanoIR FastSpectra config. It reaches disk only when RegistrySaveState
                // serializes ConfigFileNanoIR.
                ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate = Math.Round(tbIRSweepSpeed.ValueCenti,6);
                CalculateLockinTimeConstant();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbProbePowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading) return;

                IAttenuator control = rtDirector.Actuators.ProbeAttenuator;
                // Without a probe attenuator there is nothing to set.
                if (control == null) return;

                var attenuatorControl = cbProbePowerDiscrete.SelectedItem as NanoIR.CompoundAttenuator2.FilterPosition;
                // Any other item type, including a null item when nothing is selected, is reported
                // as an error.
                if (attenuatorControl == null)
                    throw new Exception("Probe power control object is an incorrect type.");

                control.SetPower(attenuatorControl.power);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }

        }

        private void cbDetectorGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading)
                    return;

                // Only the first IR detector's gain is set, and a missing or empty detector array
                // is skipped.
                if (!(rtDirector.NanoIR.IRDetector != null && rtDirector.NanoIR.IRDetector.Length >= 1))
                    return;

                IGainControl control = rtDirector.NanoIR.IRDetector[0];
                if (control == null)
                    return;

                var attenuatorControl = cbDetectorGain.SelectedItem as ConfigFileMirage.MirageDetectorConfig.GainDescriptor;
                if (attenuatorControl == null)
                    throw new Exception("Detector gain control object is an incorrect type.");

                control.Gain_dB = attenuatorControl.Gain_dB;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #endregion Control Events

        #region Registry

        /// <summary>
        /// Throws a wrapped exception instead of showing a message, so callers must handle save
        /// failures.
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                // CreateSubKey opens the key, or creates it if absent, and the using block
                // disposes it.
                using (var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Mirage\CollectBackground"))
                {
                    Program.RegSet(rk, "SpectraSize", tbSpectraSize.Value);
                    Program.RegSet(rk, "StartWavenumber", tbStartWavenumber.ValueCenti);
                    Program.RegSet(rk, "EndWavenumber", tbEndWavenumber.ValueCenti);
                    Program.RegSet(rk, "Averages", (int)tbAverages.Value);
                    Program.RegSet(rk, "IRPower", IRLaserPower);
                    Program.RegSet(rk, "ShowReference", chkShowReference.Checked);
                    // When no DataChannel is selected, DisabledChannel's DataSignal is stored.
                    // Restore matches this text against the listed channels, ignoring case.
                    Program.RegSet(rk, "LockinChannel", (cbLockinChannel.SelectedItem as DataChannel ?? DataChannel.DisabledChannel).DataSignal);
                    Program.RegSet(rk, "LockinTC", tbLockinTimeConstant.Text);
                }

                // A missing Background section is replaced by a new settings object, which is
                // assigned back further down.
                var setting = ConfigFile<ConfigFileMirage>.Config.Background ?? new ConfigFileMirage.MirageBackgroundSettings();

                setting.strWnStart = tbStartWavenumber.Text;
                setting.strWnEnd = tbEndWavenumber.Text;
                setting.strCount = tbAverages.Text.Trim();
                setting.strSize = tbSpectraSize.Text;
                setting.strRes = tbSpectraPointRes.Text;
                // Booleans are stored as lower-case text, for example "true".
                setting.strPointPrimacy = rbSpectraPointRes.Checked.ToString().ToLower();
                setting.strIrPower = cbLaserPowerDiscrete.Text;
                setting.strPulseRate = tbPulseRate.Text;
                setting.strPulseWidth = tbPulseWidth.Text;
                setting.strDutyCycle = tbDutyCycle.Text;
                setting.strDutyCyclePrimacy = DutyCyclePrimacy.ToString().ToLower();

                // laser probe
                setting.strProbePower = cbProbePowerDiscrete.Text;
                // SelectedIndex is -1 when nothing is selected, so "-1" can be saved.
                setting.strProbePowerIndex = cbProbePowerDiscrete.SelectedIndex.ToString();

                //detector
                var descriptor = cbDetectorGain.SelectedItem as ConfigFileMirage.MirageDetectorConfig.GainDescriptor;
                // With no gain selected, the first valid gain of the first detector is used if
                // that detector is an IRDetectorControl. First() throws on an empty ValidGains
                // list, which surfaces as the wrapped save failure.
                if (descriptor == null && (rtDirector.NanoIR.IRDetector != null && rtDirector.NanoIR.IRDetector.Any()))
                {
                    var control = rtDirector.NanoIR.IRDetector[0] as IRDetectorControl;
                    if (control != null)
                        descriptor = control.ValidGains.First();
                }
                // A Gain_dB of 20 is saved as "20 dB", and "0 dB" is saved when no descriptor is
                // found.
                setting.strDetectorGain =
                    (descriptor == null ? "0 dB" : string.Format("{0} dB", descriptor.Gain_dB));
                setting.strDetectorGainIndex = cbDetectorGain.SelectedIndex.ToString();

                var dc = cbLockinChannel.SelectedItem as DataChannel;
                // A null channel list is saved when no DataChannel is selected; restore then keeps
                // the registry choice.
                setting.Channels = (dc == null ? null : new[] { dc });
                setting.strTimeConstantScalar = _lockinTcScalar.ToString();

                setting.strShowReference = chkShowReference.Checked.ToString().ToLower();

                ConfigFile<ConfigFileMirage>.Config.Background = setting;

                // Both files are written; the NanoIR file carries the sweep rate set in
                // tbIRSweepSpeed_ValueUpdated.
                ConfigFile<ConfigFileMirage>.Serialize();
                ConfigFile<ConfigFileNanoIR>.Serialize();
            }
            catch (Exception ex)
            {
                throw new Exception("Failure to save settings.", ex);
            }
        }

        public void RegistryRestoreState()
        {
            // The caller's isLoading value is kept and put back in finally rather than forced to
            // false, so a restore nested inside a larger load leaves the flag set.
            bool preloadState = isLoading;
            try
            {
                isLoading = true;

                // backup/restore
                using (var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Mirage\CollectBackground"))
                {
                    // The defaults apply when a registry value is missing: 100 points, 1000 to
                    // 2800 through ValueCenti, 1 average and a "10 ms" time constant.
                    tbSpectraSize.Value = Program.RegGetDouble(rk, "SpectraSize", 100);
                    tbStartWavenumber.ValueCenti = Program.RegGetDouble(rk, "StartWavenumber", 1000);
                    tbEndWavenumber.ValueCenti = Program.RegGetDouble(rk, "EndWavenumber", 2800);
                    tbAverages.Value = Program.RegGetInt(rk, "Averages", 1);
                    // Writes the backing field, not the IRLaserPower property, using the current
                    // power as the fallback.
                    _irLaserPower = Program.RegGetDouble(rk, "IRPower", IRLaserPower);
                    chkShowReference.Checked = Program.RegGetBool(rk, "ShowReference", chkShowReference.Checked);
                    var lockinDS = Program.RegGet(rk, "LockinChannel", string.Empty);
                    var lockinTC = Program.RegGet(rk, "LockinTC", "10 ms");
                    tbLockinTimeConstant.Text = lockinTC;

                    // Cast<DataChannel> throws if any item is not a DataChannel. An empty or
                    // unmatched saved signal selects the first item.
                    var ch = cbLockinChannel.Items.Cast<DataChannel>().FirstOrDefault(c => string.Equals(c.DataSignal, lockinDS, StringComparison.InvariantCultureIgnoreCase));
                    if (ch != null)
                    {
                        cbLockinChannel.SelectedItem = ch;
                    }
                    else if (cbLockinChannel.Items.Count > 0)
                    {
                        cbLockinChannel.SelectedIndex = 0;
                    }
                }

                // Config values override the registry values read above, but only where the stored
                // string is non-blank. Typed members such as Count or Size are used to read them.
                var setting = ConfigFile<ConfigFileMirage>.Config.Background;
                if (setting != null)
                {
                    if (!string.IsNullOrWhiteSpace(setting.strWnStart)) tbStartWavenumber.Text = setting.strWnStart;
                    if (!string.IsNullOrWhiteSpace(setting.strWnEnd)) tbEndWavenumber.Text = setting.strWnEnd;
                    if (!string.IsNullOrWhiteSpace(setting.strCount)) tbAverages.Value = setting.Count;
                    if (!string.IsNullOrWhiteSpace(setting.strSize)) tbSpectraSize.Value = setting.Size;
                    if (!string.IsNullOrWhiteSpace(setting.strRes)) tbSpectraPointRes.ValueCenti = setting.Res;
                    if (!string.IsNullOrWhiteSpace(setting.strPointPrimacy))
                    {
                        rbResPt.Checked = !setting.PointResPrimacy;
                        rbSpectraPointRes.Checked = setting.PointResPrimacy;
                    }
                    if (!string.IsNullOrWhiteSpace(setting.strIrPower)) _irLaserPower = setting.IRPower;
                    if (!string.IsNullOrWhiteSpace(setting.strPulseRate)) tbPulseRate.Text = setting.strPulseRate;
                    if (!string.IsNullOrWhiteSpace(setting.strPulseWidth)) tbPulseWidth.Text = setting.strPulseWidth;
                    if (!string.IsNullOrWhiteSpace(setting.strDutyCycle)) tbDutyCycle.Value = setting.DutyCyclePercent;
                    if (!string.IsNullOrWhiteSpace(setting.strDutyCyclePrimacy))
                    {
                        // isLoading makes rbPulseWidth_CheckedChanged return before mirroring, so
                        // both buttons are set explicitly here.
                        rbPulseWidth.Checked = !setting.DutyCyclePrimacy;
                        rbDutyCycle.Checked = setting.DutyCyclePrimacy;
                    }

                    // Probe power and detector gain go into fields only; this method does not set
                    // the combo boxes.
                    if (!string.IsNullOrWhiteSpace(setting.strProbePower)) _probePower = setting.ProbePower;
                    if (!string.IsNullOrWhiteSpace(setting.strProbePowerIndex)) _probePowerIndex = setting.ProbePowerIndex;

                    if (!string.IsNullOrWhiteSpace(setting.strDetectorGain)) _detectorGain_dB = setting.DetectorGain_dB;
                    if (!string.IsNullOrWhiteSpace(setting.strDetectorGainIndex)) _detectorGainIndex = setting.DetectorGainIndex;

                    // A saved channel list overrides the registry selection, using its first entry
                    // matched by DataSignal and falling back to the first item.
                    if (setting.Channels != null && setting.Channels.Any())
                    {
                        var channel = setting.Channels.First();
                        var ch = cbLockinChannel.Items.Cast<DataChannel>().FirstOrDefault(c => string.Equals(c.DataSignal, channel.DataSignal, StringComparison.InvariantCultureIgnoreCase));
                        if (ch != null)
                        {
                            cbLockinChannel.SelectedItem = ch;
                        }
                        else if (cbLockinChannel.Items.Count > 0)
                        {
                            cbLockinChannel.SelectedIndex = 0;
                        }
                    }
                    // The scalar is assigned even when its stored string is blank, taking whatever
                    // TimeConstantScalar returns.
                    _lockinTcScalar = setting.TimeConstantScalar;
                }

                // The sweep speed always comes from the NanoIR config. If setting it raises
                // ValueUpdated, the isLoading guard keeps the handler from writing it back.
                tbIRSweepSpeed.ValueCenti = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
            }
            catch (Exception ex)
            {
                // Errors are shown rather than thrown, and any values applied before the failure
                // stay applied.
                Program.ShowErrorMessage(new Exception("Failure to read settings.", ex));
            }
            finally
            {
                isLoading = preloadState;
            }
        }
        #endregion Registry

        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets Form release
        /// the rest.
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
