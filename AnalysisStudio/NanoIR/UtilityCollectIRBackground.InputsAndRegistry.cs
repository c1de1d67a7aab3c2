/*
 * Connects the background-collection form's input controls to the instrument and persists the
 * form's settings. Value-change handlers push laser power, polarization, pulse timing, probe
 * power, detector gain and lock-in choices to the rtDirector actuators and NanoIR objects, or into
 * the in-memory NanoIR config, and then refresh derived displays. The isLoading, DesignMode,
 * bOkToUpdate and suspendPulseParamUpdate flags keep handlers from acting during restores or
 * re-entering while recomputed values are written back. RegistrySaveState writes both a per-user
 * registry key and the config file's Background section. RegistryRestoreState reads the registry
 * first and then lets any non-blank config value override it.
 */
using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Logger;
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Lorvovia.PlugIns;
using static AnalysisStudio.NanoIR.SpectraConfiguration;
using AnalysisStudio.Actuators;
using System.Linq;
using NationalInstruments.Analysis.Math;
using System.Numerics;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        /// <summary>
        /// A discrete power item sets the slider directly, while a plain string item is treated as
        /// a mesh attenuator sample name.
        /// </summary>
        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cbLaserPowerDiscrete.SelectedItem is ManagerRealTimeActuators.DiscretePower)
            {
                var selected = m_cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
                m_tbLaserPower.ValueHecto = selected.Value;
                // Choosing a numeric power clears any attenuator sample chosen earlier through a
                // string item.
                rtDirector.Actuators.IRMeshAttenuatorClearSample();
            }
            else if (m_cbLaserPowerDiscrete.SelectedItem is string)
            {
                string sample = m_cbLaserPowerDiscrete.SelectedItem as string;
                // Blank or whitespace strings are ignored, so the slider and the attenuator are
                // left as they were.
                if (!string.IsNullOrWhiteSpace(sample))
                {
                    // With a named sample, the slider is set to 1 (in its hecto units) and the
                    // sample name goes to the mesh attenuator.
                    m_tbLaserPower.ValueHecto = 1;
                    rtDirector.Actuators.IRMeshAttenuatorSetSample(sample);
                }
            }
        }

        private void m_cbPolarizationDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items of any other type are ignored; only a DiscretePolarization copies its value
            // into the polarization box.
            if (m_cbPolarizationDiscrete.SelectedItem is ManagerRealTimeActuators.DiscretePolarization)
            {
                var selected = m_cbPolarizationDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePolarization;
                m_tbPolarization.Value = selected.Value;
            }
        }

        private void cbLockinChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The time constant is only pushed when lock-in use is on and a channel is
                // resolved; failures are shown to the user rather than thrown.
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

        private void m_tbSpectraSize_ValueUpdated()
        {
            // bOkToUpdate is a re-entrancy guard shared with the point-resolution handler: while
            // it is false, nested value updates from the recalculation return at once.
            if (bOkToUpdate == false)
                return;
            // There is no catch here, so an exception from the recalculation reaches the caller;
            // the finally still re-arms the guard.
            try
            {
                bOkToUpdate = false;
                UpdateSpectraResolutionParameters();
            }
            finally
            {
                bOkToUpdate = true;
            }
        }

        private void m_tbSpectraPointRes_ValueUpdated()
        {
            // Same guard as the spectra-size handler; unlike it, errors are caught and shown to
            // the user.
            if (bOkToUpdate == false)
                return;

            try
            {
                bOkToUpdate = false;

                UpdateSpectraResolutionParameters();

                // Now update the coavg boxcar information
                UpdateCoaveragesInfo();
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
        /// Wavenumber changes skip the bOkToUpdate guard and recalculate every time.
        /// </summary>
        private void m_tbStartWavenumber_ValueUpdated()
        {
            UpdateSpectraResolutionParameters();
        }

        private void m_tbEndWavenumber_ValueUpdated()
        {
            UpdateSpectraResolutionParameters();
        }

        private void m_tbPulseRate_ValueUpdated()
        {
            // suspendPulseParamUpdate stops feedback loops: UpdatePulseParameters writes the
            // values returned by the device back into the pulse boxes, which would otherwise fire
            // these handlers again.
            if (isLoading || DesignMode || suspendPulseParamUpdate) return;
            try
            {
                suspendPulseParamUpdate = true;
                // SetPulseRate returns the values the device settled on, and those, not the typed
                // number, are shown.
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseRate(m_tbPulseRate.ValueKilo));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                suspendPulseParamUpdate = false;
            }
        }

        private void m_tbPulseWidth_ValueUpdated()
        {
            // Pulse width and duty cycle are alternative inputs: this handler acts only when width
            // has primacy (DutyCyclePrimacy false).
            if (isLoading || DesignMode || DutyCyclePrimacy || suspendPulseParamUpdate) return;
            try
            {
                suspendPulseParamUpdate = true;
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseWidth(m_tbPulseWidth.ValueNano));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                suspendPulseParamUpdate = false;
            }
        }

        private void m_tbDutyCycle_ValueUpdated()
        {
            // Mirror of the width handler: duty cycle is applied only when DutyCyclePrimacy is
            // true.
            if (isLoading || DesignMode || !DutyCyclePrimacy || suspendPulseParamUpdate) return;
            try
            {
                suspendPulseParamUpdate = true;
                UpdatePulseParameters(rtDirector.NanoIR.SetDutyCycle(m_tbDutyCycle.Value));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                suspendPulseParamUpdate = false;
            }
        }

        private void tbBoxcarScalar_ValueUpdated()
        {
            try
            {
                if (isLoading || DesignMode)
                    return;
                // Written into the in-memory config only; it reaches disk when RegistrySaveState
                // serializes the config.
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.coAvgScalar = tbBoxcarScalar.Value;

                // The co-average display depends on this scalar, so it is refreshed right after.
                UpdateCoaveragesInfo();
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
                // Same conditions as the channel handler, so changing either the channel or the
                // time constant re-applies the setting.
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
                // Rounded to six decimals before storing, e.g. 12.3456789 becomes 12.345679.
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate = Math.Round(tbIRSweepSpeed.ValueCenti, 6);
                UpdateCoaveragesInfo();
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
                if (isLoading)
                    return;

                var probe = rtDirector.Actuators.ProbeAttenuator;
                // A system without a probe attenuator silently ignores the selection.
                if (probe == null) return;

                var selected = cbProbePowerDiscrete.SelectedItem as CompoundAttenuator2.FilterPosition;
                // An item of the wrong type is reported as an error instead of being skipped.
                if (selected == null) throw new Exception("Probe power control object is an incorrect type.");

                probe.SetPower(selected.power);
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

                // A missing or empty detector array means there is nothing to set, so the change
                // is ignored.
                if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1)
                    return;

                // Only the first detector's gain is changed.
                var gainControl = rtDirector.NanoIR.IRDetector[0];
                if (gainControl == null) return;

                var gainDesc = cbDetectorGain.SelectedItem as Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor;
                if (gainDesc == null) throw new Exception("Detector gain control object is an incorrect type.");

                gainControl.Gain_dB = gainDesc.Gain_dB;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Saves to two places: a per-user registry key and the Background section of the NanoIR
        /// config file, which is then serialized. Any failure is rethrown wrapped as "Failure to
        /// save settings."
        /// </summary>
        public void RegistrySaveState()
        {
            try
            {
                // CreateSubKey opens the key, or creates it if absent, so saving works on first
                // run.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NanoIR\CollectBackground"))
                {
                    Program.RegSet(key, "SpectraSize", m_tbSpectraSize.Value);
                    Program.RegSet(key, "StartWavenumber", m_tbStartWavenumber.ValueCenti);
                    Program.RegSet(key, "EndWavenumber", m_tbEndWavenumber.ValueCenti);
                    Program.RegSet(key, "Oversample", cbCoaveragesLog2.SelectedIndex);
                    Program.RegSet(key, "Averages", (int)m_tbAverageNBackgrounds.Value);

                    Program.RegSet(key, "UsePeakToPeak", m_rbPowerInputPeakToPeak.Checked);
                    Program.RegSet(key, "UsePeak", m_rbPowerInputPeak.Checked);
                    Program.RegSet(key, "UseRMS", m_rbPowerInputRMS.Checked);

                    // Polarization is stored only while its box is enabled, so a stored value is
                    // not overwritten while it is disabled.
                    if (m_tbPolarization.Enabled)
                        Program.RegSet(key, "Polarization", m_tbPolarization.Value);

                    Program.RegSet(key, "LaserPower", m_tbLaserPower.ValueHecto);

                    if (m_cachedConfiguration != null && m_cachedConfiguration.Segments != null)
                    {
                        int iSeg = 0;
                        // Segment powers are stored under sequential names SegmentPower0,
                        // SegmentPower1 and so on, in segment order.
                        foreach (var seg in m_cachedConfiguration.Segments)
                            Program.RegSet(key, $"SegmentPower{iSeg++}", seg.Power);
                    }

                    Program.RegSet(key, "UseSmoothing", chkUseSmoothing.Checked);
                    Program.RegSet(key, "SmoothingIntensity", tbSmoothingIntensity.Value);

                    Program.RegSet(key, "ShowReference", m_chkShowReference.Checked);
                    Program.RegSet(key, "UseTipTable", m_chkUseTipTable.Checked);

                    Program.RegSet(key, "UseLockin", this.chkEnableLockin.Checked);
                    var lockinChannel = cbLockinChannel.SelectedItem as Lorvovia.Data.DataChannel;
                    // With no channel selected, the disabled channel's signal name is stored, so
                    // the key always holds a string.
                    Program.RegSet(key, "LockinChannel", (lockinChannel ?? Lorvovia.Data.DataChannel.DisabledChannel).DataSignal);
                    Program.RegSet(key, "LockinTC", tbLockinTimeConstant.Text);

                }

                // A missing Background section is replaced by a new one, so the assignments below
                // always have a target.
                Lorvovia.Config.ConfigFileNanoIR.BackgroundSettings bkgndConfig = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background;
                if (bkgndConfig == null)
                    bkgndConfig = new Lorvovia.Config.ConfigFileNanoIR.BackgroundSettings();

                // Config values are stored as display text; booleans are written lowercased, e.g.
                // "true" or "false".
                bkgndConfig.strWnStart = m_tbStartWavenumber.Text;
                bkgndConfig.strWnEnd = m_tbEndWavenumber.Text;
                bkgndConfig.strCount = m_tbAverageNBackgrounds.Text.Trim();
                bkgndConfig.strSize = m_tbSpectraSize.Text;
                bkgndConfig.strRes = m_tbSpectraPointRes.Text;
                bkgndConfig.strPointPrimacy = m_rbSpectraPointRes.Checked.ToString().ToLower();

                bkgndConfig.strIrPower = m_tbLaserPower.Text;
                bkgndConfig.strPulseRate = m_tbPulseRate.Text;
                bkgndConfig.strPulseWidth = m_tbPulseWidth.Text;
                bkgndConfig.strDutyCyclePrimacy = DutyCyclePrimacy.ToString().ToLower();

                bkgndConfig.strProbePower = cbProbePowerDiscrete.Text;
                // Both the text and the index are saved for the probe power and detector gain
                // lists.
                bkgndConfig.strProbePowerIndex = cbProbePowerDiscrete.SelectedIndex.ToString();

                bkgndConfig.strDetectorGain = cbDetectorGain.Text;
                bkgndConfig.strDetectorGainIndex = cbDetectorGain.SelectedIndex.ToString();

                var selectedChannel = cbLockinChannel.SelectedItem as Lorvovia.Data.DataChannel;
                // No selected channel clears the Channels array to null instead of storing an
                // empty array.
                bkgndConfig.Channels = selectedChannel == null ? null : new Lorvovia.Data.DataChannel[] { selectedChannel };

                bkgndConfig.strUseSmoothing = chkUseSmoothing.Checked.ToString().ToLower();
                bkgndConfig.strSmoothingIntensity = SmoothingIntensity.ToString();

                bkgndConfig.strShowReference = m_chkShowReference.Checked.ToString().ToLower();
                bkgndConfig.strUseTipTable = m_chkUseTipTable.Checked.ToString().ToLower();

                bkgndConfig.strBoxcarCoaverages = BoxcarCoaverages.ToString();

                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background = bkgndConfig;
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Serialize();

            }
            catch (Exception ex)
            {
                throw new Exception("Failure to save settings.", ex);
            }
        }

        /// <summary>
        /// Restores the registry values first, then lets each non-blank config value override them,
        /// so the config file wins where both exist. isLoading is set so handlers that check it
        /// skip device writes while controls are assigned.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                isLoading = true;

                // CreateSubKey is used for reading too, so a missing key is created and every
                // value falls back to its default.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NanoIR\CollectBackground"))
                {
                    m_tbSpectraSize.Value = Program.RegGetDouble(key, "SpectraSize", 100);
                    m_tbStartWavenumber.ValueCenti = Program.RegGetDouble(key, "StartWavenumber", 1000);
                    m_tbEndWavenumber.ValueCenti = Program.RegGetDouble(key, "EndWavenumber", 2800);
                    Program.RegGetCB(cbCoaveragesLog2, key, "Oversample", 0);
                    m_tbAverageNBackgrounds.Value = Program.RegGetInt(key, "Averages", 1);

                    m_rbPowerInputPeakToPeak.Checked = Program.RegGetBool(key, "UsePeakToPeak", m_rbPowerInputPeakToPeak.Checked);
                    m_rbPowerInputPeak.Checked = Program.RegGetBool(key, "UsePeak", m_rbPowerInputPeak.Checked);
                    m_rbPowerInputRMS.Checked = Program.RegGetBool(key, "UseRMS", m_rbPowerInputRMS.Checked);

                    if (m_tbPolarization.Enabled)
                        m_tbPolarization.Value = Program.RegGetDouble(key, "Polarization", 0);

                    m_tbLaserPower.ValueHecto = Program.RegGetDouble(key, "LaserPower", 1);
                    // Peak-to-peak is selected here regardless of the three radio values read just
                    // above.
                    m_rbPowerInputPeakToPeak.Checked = true;
                    m_rbPowerInputPeak.Checked = false;
                    m_rbPowerInputRMS.Checked = false;

                    chkUseSmoothing.Checked = Program.RegGetBool(key, "UseSmoothing", chkUseSmoothing.Checked);
                    tbSmoothingIntensity.Value = Program.RegGetDouble(key, "SmoothingIntensity", tbSmoothingIntensity.Value);

                    m_chkShowReference.Checked = Program.RegGetBool(key, "ShowReference", m_chkShowReference.Checked);
                    m_chkUseTipTable.Checked = Program.RegGetBool(key, "UseTipTable", m_chkUseTipTable.Checked);

                    // Applied after the smoothing values are read so the dependent controls match
                    // them; it is called again once the config overrides are in.
                    UpdateSmoothingOptions();

                    bool bUseLockin = Program.RegGetBool(key, "UseLockin", false);
                    string lockinDS = Program.RegGet(key, "LockinChannel", string.Empty);
                    string sTC = Program.RegGet(key, "LockinTC", "10 ms");
                    tbLockinTimeConstant.Text = sTC;
                    // Cast assumes every list item is a DataChannel; another item type throws
                    // InvalidCastException. Names are matched ignoring case.
                    var matched = cbLockinChannel.Items.Cast<Lorvovia.Data.DataChannel>().FirstOrDefault(
                        ch => string.Equals(ch.DataSignal, lockinDS, StringComparison.InvariantCultureIgnoreCase));
                    // An unmatched name falls back to the first channel, e.g. an empty stored name
                    // on a non-empty list selects index 0.
                    if (matched != null)
                        cbLockinChannel.SelectedItem = matched;
                    else if (cbLockinChannel.Items.Count > 0)
                        cbLockinChannel.SelectedIndex = 0;

                    // Lock-in is enabled only if it was saved as on and a channel could be
                    // selected, so an empty channel list leaves it off.
                    chkEnableLockin.Checked = bUseLockin && cbLockinChannel.SelectedItem != null;
                }

                var bkgndConfig = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Background;
                if (bkgndConfig != null)
                {
                    // Each override needs a non-blank string; blank or missing entries keep the
                    // registry value.
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strWnStart))
                        m_tbStartWavenumber.Text = bkgndConfig.strWnStart;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strWnEnd))
                        m_tbEndWavenumber.Text = bkgndConfig.strWnEnd;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strCount))
                        m_tbAverageNBackgrounds.Value = bkgndConfig.Count;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strSize))
                        m_tbSpectraSize.Value = bkgndConfig.Size;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strRes))
                        m_tbSpectraPointRes.ValueCenti = bkgndConfig.Res;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strPointPrimacy))
                        m_rbResPt.Checked = bkgndConfig.PointResPrimacy;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strIrPower))
                        m_tbLaserPower.ValueHecto = bkgndConfig.IRPower;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strPulseRate))
                        m_tbPulseRate.Text = bkgndConfig.strPulseRate;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strPulseWidth))
                        m_tbPulseWidth.Text = bkgndConfig.strPulseWidth;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strDutyCycle))
                        m_tbDutyCycle.Value = bkgndConfig.DutyCyclePercent;
                    // The two radio buttons are set as opposites from the one stored flag.
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strDutyCyclePrimacy))
                    {
                        m_rbPulseWidth.Checked = !bkgndConfig.DutyCyclePrimacy;
                        m_rbDutyCycle.Checked = bkgndConfig.DutyCyclePrimacy;
                    }

                    // Only the first stored channel is used, with the same case-insensitive match
                    // and first-item fallback as the registry path.
                    if (bkgndConfig.Channels != null && bkgndConfig.Channels.Any())
                    {
                        var p = bkgndConfig.Channels.First();
                        var matched = cbLockinChannel.Items.Cast<Lorvovia.Data.DataChannel>().FirstOrDefault(
                            ch => string.Equals(ch.DataSignal, p.DataSignal, StringComparison.InvariantCultureIgnoreCase));
                        if (matched != null)
                            cbLockinChannel.SelectedItem = matched;
                        else if (cbLockinChannel.Items.Count > 0)
                            cbLockinChannel.SelectedIndex = 0;
                    }

                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strUseSmoothing))
                        chkUseSmoothing.Checked = bkgndConfig.UseSmoothing;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strSmoothingIntensity))
                        tbSmoothingIntensity.Value = bkgndConfig.SmoothingIntensity;

                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strShowReference))
                        m_chkShowReference.Checked = bkgndConfig.ShowReference;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strUseTipTable))
                        m_chkUseTipTable.Checked = bkgndConfig.UseTipTable;
                    if (!string.IsNullOrWhiteSpace(bkgndConfig.strBoxcarCoaverages))
                        this.BoxcarCoaverages = bkgndConfig.BoxcarCoaverages;

                }

                // Repeated so the smoothing controls reflect any values the config overrode.
                UpdateSmoothingOptions();

                // The sweep speed always comes from the FastSpectra config, never from the
                // registry.
                tbIRSweepSpeed.ValueCenti = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
            }
            catch (Exception ex)
            {
                // Any read failure is rethrown wrapped, with the original exception as its inner
                // exception.
                throw new Exception("Failure to read settings.", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
