/*
 * Settings form for the nuDMA acquisition mode. It holds the mode choice (nanoTA or SThM), four
 * input channel selectors, two triggered-abort setups, thermal and force feedback parameters and
 * ring input options, and pushes them into the NuDMA and NanoTA realtime managers it gets from a
 * DirectorOfRealtimeManagement. LoadRTDirector must run first, because nearly every other member
 * dereferences the cached director or managers. After that come LoadRTEvents and then
 * RegistryRestoreState. Two NanoTAModeState objects keep separate feedback, gain and channel
 * choices for single and dual mode, and the mode radio handlers swap them in and out of the shared
 * controls. Changes to the triggered-abort checkboxes are reported through TriggeredAbortChanged,
 * and SetTriggerEnabled drives them from outside.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvovia.Metric;
using Microsoft.Win32;
using Lorvovia;
using AnalysisStudio.NanoTA;
using Lorvovia.Config;
using Lorvovia.Data;

namespace AnalysisStudio.NuDMA
{
    public partial class ControlPanelNuDMASettings : Form, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Only builds the designer controls. The combo boxes still hold the designer's plain
        /// strings until LoadRTDirector replaces them with DataChannel items.
        /// </summary>
        public ControlPanelNuDMASettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until LoadRTDirector runs. Every handler and update method that reads it assumes
        /// that call has already happened.
        /// </summary>
        DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Cached from rtDirector in LoadRTDirector. They are used for hardware writes, high-power
        /// checks and calibration fits.
        /// </summary>
        ManagerRealTimeNuDMA m_rtManagerNuDMA;
        ManagerRealTimeNanoTA m_rtManagerNanoTA;
        ManagerCalibration m_calManager;

        /// <summary>
        /// Whether the Options, Thermal Feedback and Force Feedback group boxes are shown. It is
        /// persisted as ShowAdvanced.
        /// </summary>
        bool m_showAdvanced;
        /// <summary>
        /// Set for the duration of RegistryRestoreState and cleared in its finally block, even when
        /// the restore throws.
        /// </summary>
        bool m_updating;
        /// <summary>
        /// Re-entrancy guard for the triggered-abort checkboxes. If a TriggeredAbortChanged
        /// subscriber calls SetTriggerEnabled back, the resulting CheckedChanged does not raise the
        /// event a second time.
        /// </summary>
        bool bSuspendUpdate;

        /// <summary>
        /// Builds a new array on every access, ordered channel 1 to 4. RTChannelUpdate relies on
        /// this order to number the hardware channels 1 to 4.
        /// </summary>
        private ComboBox[] cbChannel
        {
            get { return new ComboBox[] { m_cbChannel1, m_cbChannel2, m_cbChannel3, m_cbChannel4 }; }
        }

        /// <summary>
        /// Trigger 1 comes before trigger 2, matching the order used by Config_DataChannelsChanged.
        /// </summary>
        private ComboBox[] cbTrigger
        {
            get { return new ComboBox[] { m_cbTriggerChannel1, m_cbTriggerChannel2 }; }
        }

        /// <summary>
        /// The state for the mode not on screen lives here. The shared feedback, gain and channel
        /// controls show only the active mode, and the mode radio handlers save the outgoing mode
        /// into its object before restoring the incoming one.
        /// </summary>
        NanoTAModeState m_singleState = new NanoTAModeState();
        NanoTAModeState m_dualState = new NanoTAModeState();

        /// <summary>
        /// Runs only when the director switches to NuDMA; any other mode is ignored. Sensitivities
        /// are pushed first, then channel routing, then control bits, DACs and feedback.
        /// </summary>
        private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            if (DirectorOfRealtimeManagement.AcqMode.NuDMA == mode)
            {
                UpdateSensitivities();
                RTChannelUpdate();
                UpdateControllerSettings();
            }
        }

        /// <summary>
        /// Collects the selected channels in combo order. It skips empty selections, channels
        /// reporting IsDisabled, and any channel whose DataSignal matches one already taken,
        /// ignoring case. For example, if channels 1 and 3 both pick a signal spelled with
        /// different case and channel 2 picks another, the result has two entries: channel 1's,
        /// then channel 2's.
        /// </summary>
        public List<DataChannel> AcqChannels
        {
            get
            {
                var result = new List<DataChannel>();
                foreach (var cb in cbChannel)
                {
                    var channel = cb.SelectedItem as DataChannel;
                    if (channel != null && !channel.IsDisabled &&
                        result.Find(c => String.Equals(c.DataSignal, channel.DataSignal, StringComparison.InvariantCultureIgnoreCase)) == null)
                    {
                        result.Add(channel);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The cast truncates. The box is set up with zero significant digits and a 0 to 1000
        /// range.
        /// </summary>
        public int NumPreCurves
        {
            get { return (int)m_numPreCurves.Value; }
        }

        /// <summary>
        /// The setter is private. From outside, only the registry restore and the checkbox itself
        /// change this value.
        /// </summary>
        public bool HighPower
        {
            get { return m_cbHighPower.Checked; }
            private set { m_cbHighPower.Checked = value; }
        }

        /// <summary>
        /// These trigger accessors return the text the controls display, not parsed numbers.
        /// UpdateTriggers and RegistrySaveState read the numeric Value instead.
        /// </summary>
        public string Trigger1Input
        {
            get { return m_cbTriggerChannel1.Text; }
        }

        public string Trigger1AverageTime
        {
            get { return m_tbTriggerAverages1.Text; }
        }

        public string Trigger1Minimum
        {
            get { return m_tbMinTriggerValue1.Text; }
        }

        public string Trigger1PeakDelta
        {
            get { return m_tbTriggerPeakDelta1.Text; }
        }

        public string Trigger2Input
        {
            get { return m_cbTriggerChannel2.Text; }
        }

        public string Trigger2AverageTime
        {
            get { return m_tbTriggerAverages2.Text; }
        }

        public string Trigger2Minimum
        {
            get { return m_tbMinTriggerValue2.Text; }
        }

        public string Trigger2PeakDelta
        {
            get { return m_tbTriggerPeakDelta2.Text; }
        }

        /// <summary>
        /// Caches the director's NuDMA, NanoTA and calibration managers, fills every combo from the
        /// data channel configuration, and refreshes the trigger ranges. It then runs the disable
        /// handler so the panel starts locked. That lock is skipped if the main form's nuDMA
        /// controls are in continuous mode.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            this.m_rtManagerNuDMA = this.rtDirector.NuDMA;
            this.m_rtManagerNanoTA = this.rtDirector.NanoTA;
            this.m_calManager = this.rtDirector.ThermalCal;
            UpdateChannelOptions();
            UpdateTriggerChannels();
            NuDMA_DisableControls(this, new DisableControlsEventArgs { IsCancellableOperation = true });
        }

        /// <summary>
        /// Subscribes six handlers that UnloadRTEvents removes one for one. Calling this twice
        /// without an unload subscribes every handler twice, because delegates accumulate.
        /// </summary>
        public void LoadRTEvents()
        {
            ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;
            rtDirector.NuDMA.EnableControls += NuDMA_EnableControls;
            rtDirector.NuDMA.DisableControls += NuDMA_DisableControls;
            rtDirector.NuDMA.InitializeHardware += NuDMA_InitializeHardware;
            rtDirector.NuDMA.UpdateHardware += NuDMA_UpdateHardware;
        }

        public void UnloadRTEvents()
        {
            ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;
            rtDirector.NuDMA.EnableControls -= NuDMA_EnableControls;
            rtDirector.NuDMA.DisableControls -= NuDMA_DisableControls;
            rtDirector.NuDMA.InitializeHardware -= NuDMA_InitializeHardware;
            rtDirector.NuDMA.UpdateHardware -= NuDMA_UpdateHardware;
        }

        /// <summary>
        /// Writes every setting under the current user's RegKeyString\NuDMASettings key. The live
        /// feedback, gain and channel controls are first copied into the state object of the active
        /// mode, so both Single* and Dual* entries are current when written.
        /// </summary>
        public void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\NuDMASettings"))
            {
                Program.RegSet(key, "ModeSingle", m_rbModeSingle.Checked);
                Program.RegSet(key, "ModeDual", m_rbModeDual.Checked);
                Program.RegSet(key, "ModeMirror", m_rbModeMirror.Checked);
                Program.RegSet(key, "HighPower", m_cbHighPower.Checked);

                // Any mode other than single, including mirror, snapshots into the dual state.
                if (m_rbModeSingle.Checked)
                    this.ModeSaveState(m_singleState);
                else
                    this.ModeSaveState(m_dualState);
                Program.RegSet(key, "SingleFeedbackMode", m_singleState.feedbackMode);
                Program.RegSet(key, "SingleIGain", m_singleState.iGain);
                Program.RegSet(key, "SinglePGain", m_singleState.pGain);
                Program.RegSet(key, "SingleLimitMin", m_singleState.limitMin);
                Program.RegSet(key, "SingleLimitMax", m_singleState.limitMax);
                Program.RegSet(key, "DualFeedbackMode", m_dualState.feedbackMode);
                Program.RegSet(key, "DualIGain", m_dualState.iGain);
                Program.RegSet(key, "DualPGain", m_dualState.pGain);
                Program.RegSet(key, "DualLimitMin", m_dualState.limitMin);
                Program.RegSet(key, "DualLimitMax", m_dualState.limitMax);
                Program.RegSet(key, "SingleChannel1", m_singleState.channel1);
                Program.RegSet(key, "SingleChannel2", m_singleState.channel2);
                Program.RegSet(key, "SingleChannel3", m_singleState.channel3);
                Program.RegSet(key, "SingleChannel4", m_singleState.channel4);
                Program.RegSet(key, "DualChannel1", m_dualState.channel1);
                Program.RegSet(key, "DualChannel2", m_dualState.channel2);
                Program.RegSet(key, "DualChannel3", m_dualState.channel3);
                Program.RegSet(key, "DualChannel4", m_dualState.channel4);
                // Trigger inputs are stored by index, so a saved value keeps its meaning only
                // while the channel configuration keeps the same order.
                Program.RegSet(key, "TriggerInput1", m_cbTriggerChannel1.SelectedIndex);
                Program.RegSet(key, "TriggerAverageTime1", m_tbTriggerAverages1.Value);
                Program.RegSet(key, "TriggerMinimum1", m_tbMinTriggerValue1.Value);
                Program.RegSet(key, "TriggerPeakDelta1", m_tbTriggerPeakDelta1.Value);
                Program.RegSet(key, "TriggerInput2", m_cbTriggerChannel2.SelectedIndex);
                Program.RegSet(key, "TriggerAverageTime2", m_tbTriggerAverages2.Value);
                Program.RegSet(key, "TriggerMinimum2", m_tbMinTriggerValue2.Value);
                Program.RegSet(key, "TriggerPeakDelta2", m_tbTriggerPeakDelta2.Value);
                Program.RegSet(key, "RingGain10X", m_chkRingGain10X.Checked);
                Program.RegSet(key, "RingHighpassFilter", m_chkRingHighPassFilter.Checked);
                Program.RegSet(key, "ForceNumPreCurves", m_numPreCurves.Value);
                Program.RegSet(key, "ForceIGain", m_tbForceIGain.Value);
                Program.RegSet(key, "ForcePGain", m_tbForcePGain.Value);
                Program.RegSet(key, "ForceMaxDeflection", m_tbForceMaxDef.Value);
                Program.RegSet(key, "ForceMaxFreeAirDeflection", m_tbForceMaxFreeAirDef.Value);
                Program.RegSet(key, "ShowAdvanced", m_showAdvanced);
            }
        }

        /// <summary>
        /// Reads every setting back with defaults and applies the active mode's state to the
        /// controls. m_rtManagerNanoTA must already be set, because the high-power check reads its
        /// hardware system. If the registry read throws, the exception propagates after m_updating
        /// is reset, and the trailing NuDMA_InitializeHardware call is skipped.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                m_updating = true;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\NuDMASettings"))
                {
                    // Setting these radios fires their CheckedChanged handlers, which swap through
                    // the state objects before those objects are loaded below. The
                    // ModeRestoreState call further down overwrites whatever those swaps left. If
                    // both stored flags are false, neither radio is checked and the dual state is
                    // applied.
                    m_rbModeSingle.Checked = Program.RegGetBool(key, "ModeSingle", true);
                    m_rbModeDual.Checked = Program.RegGetBool(key, "ModeDual", false);
                    // Mirror is never restored as checked, whatever was saved.
                    m_rbModeMirror.Checked = false;
                    m_cbHighPower.Checked = Program.RegGetBool(key, "HighPower", false);
                    // A saved high-power setting survives only on NANOTA2 hardware and is cleared
                    // on any other system.
                    m_cbHighPower.Checked = m_cbHighPower.Checked && m_rtManagerNanoTA.Hardware.System == SystemConfig.NANOTA2;

                    m_singleState.feedbackMode = Program.RegGetInt(key, "SingleFeedbackMode", 0);
                    m_singleState.iGain = Program.RegGetDouble(key, "SingleIGain", 10.0);
                    m_singleState.pGain = Program.RegGetDouble(key, "SinglePGain", 10.0);
                    m_singleState.limitMin = Program.RegGetDouble(key, "SingleLimitMin", 0);
                    m_singleState.limitMax = Program.RegGetDouble(key, "SingleLimitMax", 10);
                    m_dualState.feedbackMode = Program.RegGetInt(key, "DualFeedbackMode", 0);
                    m_dualState.iGain = Program.RegGetDouble(key, "DualIGain", 10.0);
                    m_dualState.pGain = Program.RegGetDouble(key, "DualPGain", 10.0);
                    m_dualState.limitMin = Program.RegGetDouble(key, "DualLimitMin", 0);
                    m_dualState.limitMax = Program.RegGetDouble(key, "DualLimitMax", 10);
                    // Channel values are combo indexes. Index 0 is the Disabled entry and later
                    // indexes follow the configured channel list.
                    m_singleState.channel1 = Program.RegGetInt(key, "SingleChannel1", 6);
                    m_singleState.channel2 = Program.RegGetInt(key, "SingleChannel2", 4);
                    m_singleState.channel3 = Program.RegGetInt(key, "SingleChannel3", 0);
                    m_singleState.channel4 = Program.RegGetInt(key, "SingleChannel4", 0);
                    m_dualState.channel1 = Program.RegGetInt(key, "DualChannel1", 6);
                    m_dualState.channel2 = Program.RegGetInt(key, "DualChannel2", 4);
                    m_dualState.channel3 = Program.RegGetInt(key, "DualChannel3", 0);
                    m_dualState.channel4 = Program.RegGetInt(key, "DualChannel4", 0);

                    Program.RegGetCB(m_cbTriggerChannel1, key, "TriggerInput1", 0);
                    m_tbTriggerAverages1.Value = Program.RegGetDouble(key, "TriggerAverageTime1", 0.01);
                    m_tbMinTriggerValue1.Value = Program.RegGetDouble(key, "TriggerMinimum1", 0);
                    m_tbTriggerPeakDelta1.Value = Program.RegGetDouble(key, "TriggerPeakDelta1", 0.2);
                    Program.RegGetCB(m_cbTriggerChannel2, key, "TriggerInput2", 0);
                    m_tbTriggerAverages2.Value = Program.RegGetDouble(key, "TriggerAverageTime2", 0.01);
                    m_tbMinTriggerValue2.Value = Program.RegGetDouble(key, "TriggerMinimum2", 0);
                    m_tbTriggerPeakDelta2.Value = Program.RegGetDouble(key, "TriggerPeakDelta2", 0.2);
                    m_chkRingGain10X.Checked = Program.RegGetBool(key, "RingGain10X", false);
                    m_chkRingHighPassFilter.Checked = Program.RegGetBool(key, "RingHighpassFilter", false);
                    m_numPreCurves.Value = Program.RegGetInt(key, "ForceNumPreCurves", 2);
                    m_tbForceIGain.Value = Program.RegGetDouble(key, "ForceIGain", 2.0);
                    m_tbForcePGain.Value = Program.RegGetDouble(key, "ForcePGain", 2.0);
                    m_tbForceMaxDef.Value = Program.RegGetDouble(key, "ForceMaxDeflection", 10.0);
                    m_tbForceMaxFreeAirDef.Value = Program.RegGetDouble(key, "ForceMaxFreeAirDeflection", 10.0);

                    // Mirror shares the single-mode state, matching the branch in
                    // ModeRestoreState.
                    if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
                        this.ModeRestoreState(m_singleState);
                    else
                        this.ModeRestoreState(m_dualState);

                    // Restored last. UpdateAdvancedState also sets the high-power checkbox's
                    // visibility from the hardware system.
                    m_showAdvanced = Program.RegGetBool(key, "ShowAdvanced", false);
                    UpdateAdvancedState(m_showAdvanced);
                }
            }
            finally
            {
                // Cleared whether or not the restore succeeded. The call after this block runs
                // only when no exception escaped.
                m_updating = false;
            }
            NuDMA_InitializeHardware();
        }

        /// <summary>
        /// Copies the current feedback mode, gains and channel indexes into the given state.
        /// limitMin and limitMax are not touched, so they keep whatever the registry restore
        /// loaded.
        /// </summary>
        public void ModeSaveState(NanoTAModeState state)
        {
            state.feedbackMode = this.FeedbackMode;
            state.iGain = m_tbIGain.Value;
            state.pGain = m_tbPGain.Value;
            state.channel1 = m_cbChannel1.SelectedIndex;
            state.channel2 = m_cbChannel2.SelectedIndex;
            state.channel3 = m_cbChannel3.SelectedIndex;
            state.channel4 = m_cbChannel4.SelectedIndex;
        }

        /// <summary>
        /// Applies a saved state to the shared controls. In single or mirror mode, None, Power or
        /// Resistance is checked to match the stored mode. In dual mode, only None or Dual can be
        /// checked. For example, a stored MODE_POWER applied while dual mode is active leaves every
        /// feedback radio unchecked, and ThermalFeedbackMode then reports NONE.
        /// </summary>
        public void ModeRestoreState(NanoTAModeState state)
        {
            nanoTA6711Serial.FeedbackModes mode = (nanoTA6711Serial.FeedbackModes)state.feedbackMode;

            if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
            {
                m_rbFeedbackDual.Checked = false;

                m_rbFeedbackNone.Checked = mode == nanoTA6711Serial.FeedbackModes.MODE_OFF;
                m_rbFeedbackPower.Checked = mode == nanoTA6711Serial.FeedbackModes.MODE_POWER;
                m_rbFeedbackResistance.Checked = mode == nanoTA6711Serial.FeedbackModes.MODE_R;
            }
            else
            {
                m_rbFeedbackPower.Checked = false;
                m_rbFeedbackResistance.Checked = false;

                m_rbFeedbackNone.Checked = mode == nanoTA6711Serial.FeedbackModes.MODE_OFF;
                m_rbFeedbackDual.Checked = mode == nanoTA6711Serial.FeedbackModes.MODE_DUAL;
            }

            m_tbIGain.Value = state.iGain;
            m_tbPGain.Value = state.pGain;
            // An index past the end of a combo's items throws ArgumentOutOfRangeException. That
            // exception is swallowed, so the failing combo and any after it keep their previous
            // selection. Each successful assignment fires the combo's SelectedIndexChanged, which
            // reroutes hardware in NuDMA mode.
            try
            {
                m_cbChannel1.SelectedIndex = state.channel1;
                m_cbChannel2.SelectedIndex = state.channel2;
                m_cbChannel3.SelectedIndex = state.channel3;
                m_cbChannel4.SelectedIndex = state.channel4;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes everything to the managers: NanoTA control bits, DAC routing and thermal feedback
        /// first, then ring input options, then force-feedback limits and gains.
        /// </summary>
        public void UpdateControllerSettings()
        {
            UpdateNanoTASettings();
            UpdateHSInputSettings();

            m_rtManagerNuDMA.SetMaxDeflection(m_tbForceMaxDef.Value, m_tbForceMaxFreeAirDef.Value);
            m_rtManagerNuDMA.ForceFeedbackIGain = m_tbForceIGain.Value;
            m_rtManagerNuDMA.ForceFeedbackPGain = m_tbForcePGain.Value;
        }

        /// <summary>
        /// Stages NanoTA control bits from the mode and high-power selections, sends them if
        /// connected, routes the two DACs according to mode and feedback, then applies thermal
        /// feedback. MODE is set for dual or mirror, and ZTC and ENABLE are always set. Both
        /// branches below clear MODE_MSB and MODE_LSB; they differ only in which feedback radios
        /// are enabled.
        /// </summary>
        public void UpdateNanoTASettings()
        {
            HardwareInterfaceNanoTA ht = m_rtManagerNanoTA.HardwareInterface;
            ht.SetControlBit(nanoTA6711Serial.ControlBits.MODE, (m_rbModeDual.Checked || m_rbModeMirror.Checked));
            ht.SetControlBit(nanoTA6711Serial.ControlBits.POWER, m_cbHighPower.Checked);
            ht.SetControlBit(nanoTA6711Serial.ControlBits.ZTC, true);
            ht.SetControlBit(nanoTA6711Serial.ControlBits.ENABLE, true);

            if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
            {
                m_rbFeedbackNone.Enabled = true;
                m_rbFeedbackPower.Enabled = true;

                ht.SetControlBit(nanoTA6711Serial.ControlBits.MODE_MSB, false);
                ht.SetControlBit(nanoTA6711Serial.ControlBits.MODE_LSB, false);
            }
            else
            {
                m_rbFeedbackPower.Enabled = false;
                ht.SetControlBit(nanoTA6711Serial.ControlBits.MODE_MSB, false);
                ht.SetControlBit(nanoTA6711Serial.ControlBits.MODE_LSB, false);
            }

            // Do we disable DC control chip
            bool bDisableDCBias = false;
            // Because bDisableDCBias is false, DC_LOAD is always set and DC_MODE follows the
            // dual-or-mirror choice.
            ht.SetControlBit(nanoTA6711Serial.ControlBits.DC_LOAD, !bDisableDCBias);
            ht.SetControlBit(nanoTA6711Serial.ControlBits.DC_MODE, !bDisableDCBias && (m_rbModeDual.Checked || m_rbModeMirror.Checked));

            // All SetControlBit calls above run before this point, so a single UpdateControlBits
            // call covers all of them. With no connection, nothing is sent here.
            if (ht.IsConnected())
                ht.UpdateControlBits();

            // DAC routing. Dual mode with dual feedback gives FbOut/Vheat. No feedback gives
            // Vheat/Zero in single, Vheat/VheatMirror in mirror, and Vheat/Vheat in dual. Power or
            // resistance feedback gives FbOut/Zero. If no feedback radio is checked, the DACs are
            // left unchanged.
            if (m_rbModeDual.Checked && m_rbFeedbackDual.Checked)
            {
                ht.SetDac1("FbOut");
                ht.SetDac2("Vheat");
            }
            else
            {
                if (m_rbFeedbackNone.Checked)
                {
                    if (m_rbModeSingle.Checked)
                    {
                        ht.SetDac1("Vheat");
                        ht.SetDac2("Zero");
                    }
                    else if (m_rbModeMirror.Checked)
                    {
                        ht.SetDac1("Vheat");
                        ht.SetDac2("VheatMirror");
                    }
                    else
                    {
                        ht.SetDac1("Vheat");
                        ht.SetDac2("Vheat");
                    }
                }
                else if (m_rbFeedbackPower.Checked)
                {
                    ht.SetDac1("FbOut");
                    ht.SetDac2("Zero");
                }
                else if (m_rbFeedbackResistance.Checked)
                {
                    ht.SetDac1("FbOut");
                    ht.SetDac2("Zero");
                }
            }
            // Runs after the DACs are set, so the feedback mode takes effect on the new routing.
            UpdateTAFeedback();
        }

        public void UpdateHSInputSettings()
        {
            m_rtManagerNuDMA.HS10xEnable = m_chkRingGain10X.Checked;
            m_rtManagerNuDMA.HSHighPassEnable = m_chkRingHighPassFilter.Checked;
        }

        /// <summary>
        /// The channel number is 1-based. The hardware interface gets the 0-based index and
        /// substitutes Zero for Disabled, while the NanoTA manager gets the original number and
        /// name. For example, channel 3 set to Disabled calls SetChannel(2, "Zero") and then
        /// UpdateChannel(3, "Disabled").
        /// </summary>
        private void UpdateChannel(int channel, string signal)
        {
            if (signal == "Disabled")
                this.rtDirector.NanoTA.HardwareInterface.SetChannel(channel - 1, "Zero");
            else
                this.rtDirector.NanoTA.HardwareInterface.SetChannel(channel - 1, signal);
            this.rtDirector.NanoTA.UpdateChannel(channel, signal);
        }

        /// <summary>
        /// Dual counts only when the acquisition mode is also dual. A checked Dual radio under
        /// another mode falls through the remaining checks, and with nothing else checked the
        /// result is NONE.
        /// </summary>
        public ThermalFeedbackMode ThermalFeedbackMode
        {
            get
            {
                if (m_rbModeDual.Checked && m_rbFeedbackDual.Checked)
                    return ThermalFeedbackMode.DUAL;
                else if (m_rbFeedbackNone.Checked)
                    return ThermalFeedbackMode.NONE;
                else if (m_rbFeedbackPower.Checked)
                    return ThermalFeedbackMode.POWER;
                else if (m_rbFeedbackResistance.Checked)
                    return ThermalFeedbackMode.RESISTANCE;
                return ThermalFeedbackMode.NONE;
            }
        }

        public double ThermalIGain
        {
            get { return m_tbIGain.Value; }
        }

        public double ThermalPGain
        {
            get { return m_tbPGain.Value; }
        }

        /// <summary>
        /// Feedback is set to NONE while the new gains are written, and only then is the selected
        /// mode applied. This way the controller never runs the new mode with the old gains.
        /// </summary>
        private void UpdateTAFeedback()
        {
            this.rtDirector.NuDMA.TAFeedbackMode = ThermalFeedbackMode.NONE;
            this.rtDirector.NuDMA.TAFeedbackIGain = this.ThermalIGain;
            this.rtDirector.NuDMA.TAFeedbackPGain = this.ThermalPGain;
            this.rtDirector.NuDMA.TAFeedbackMode = this.ThermalFeedbackMode;
        }

        /// <summary>
        /// Does nothing until the NanoTA manager reports it is initialized. It then writes each
        /// configured channel's sensitivity and offset, narrowed to float, to the hardware, but
        /// only for channels flagged IsLorvovia.
        /// </summary>
        private void UpdateSensitivities()
        {
            if (this.m_rtManagerNanoTA.IsInitialized())
            {
                var analogChannels = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.FindAll(ch => ch.IsLorvovia);
                foreach (var dataChannel in analogChannels)
                {
                    this.rtDirector.NanoTA.HardwareInterface.SetDataSignalScale(dataChannel.DataSignal, (float)dataChannel.Sensitivity);
                    this.rtDirector.NanoTA.HardwareInterface.SetDataSignalOffset(dataChannel.DataSignal, (float)dataChannel.SensitivityOffset);
                }
            }
        }

        /// <summary>
        /// Sends both trigger setups to the NuDMA manager. A disabled trigger passes
        /// DisabledChannel as its source, but its threshold and peak delta are still computed from
        /// the selected channel. The average time in milliseconds is multiplied by 10 and
        /// truncated, so 2.57 ms becomes 25. The minimum is passed through the calibration inverse
        /// fit, and the peak delta is unscaled by the channel.
        /// </summary>
        public void UpdateTriggers(bool en1, bool en2)
        {
            DataChannel channel1 = m_cbTriggerChannel1.SelectedItem as DataChannel ?? DataChannel.DisabledChannel;
            rtDirector.NuDMA.ConfigureTrigger(Trigger.TRIGGER1,
                                              !en1 ? DataChannel.DisabledChannel : channel1,
                                              (int)(m_tbTriggerAverages1.DataValue.ConvertValue(Prefix.Milli) * 10),
                                              m_calManager.GetInverseFitValue(m_tbMinTriggerValue1.Value),
                                              channel1.InverseScaleAndOffset(m_tbTriggerPeakDelta1.Value, Prefix.None));

            DataChannel channel2 = m_cbTriggerChannel2.SelectedItem as DataChannel ?? DataChannel.DisabledChannel;
            rtDirector.NuDMA.ConfigureTrigger(Trigger.TRIGGER2,
                                              !en2 ? DataChannel.DisabledChannel : channel2,
                                              (int)(m_tbTriggerAverages2.DataValue.ConvertValue(Prefix.Milli) * 10),
                                              m_calManager.GetInverseFitValue(m_tbMinTriggerValue2.Value),
                                              channel2.InverseScaleAndOffset(m_tbTriggerPeakDelta2.Value, Prefix.None));
        }

        /// <summary>
        /// Replays both trigger selection handlers with null arguments to recompute the minimum
        /// ranges and peak delta units. The handlers do not use sender or e.
        /// </summary>
        public void UpdateTriggerChannels()
        {
            m_cbTriggerChannel1_SelectedIndexChanged(null, null);
            m_cbTriggerChannel2_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Rebuilds every combo's items, with Disabled at index 0. The acquisition combos list all
        /// configured channels, while the trigger combos list only IsLorvovia channels. Clearing
        /// the items drops the current selection, and callers reselect afterwards. BeginUpdate and
        /// EndUpdate keep each rebuild to one repaint, and the finally block ends the update even
        /// if the config read throws.
        /// </summary>
        private void UpdateChannelOptions()
        {
            foreach (var cb in cbChannel)
            {
                cb.BeginUpdate();
                try
                {
                    cb.Items.Clear();
                    cb.Items.Add(DataChannel.DisabledChannel);
                    cb.Items.AddRange(ConfigFile<ConfigFileDataChannels>.Config.Channels.ToArray());
                }
                finally
                {
                    cb.EndUpdate();
                }
            }

            foreach (var cb in cbTrigger)
            {
                cb.BeginUpdate();
                try
                {
                    cb.Items.Clear();
                    cb.Items.Add(DataChannel.DisabledChannel);
                    cb.Items.AddRange(ConfigFile<ConfigFileDataChannels>.Config.Channels.FindAll(ch => ch.IsLorvovia).ToArray());
                }
                finally
                {
                    cb.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Keeps the selections across a channel configuration reload. It records each combo's
        /// DataSignal, rebuilds the lists, reapplies sensitivities, then reselects by exact,
        /// case-sensitive DataSignal match. A signal that no longer exists falls back to Disabled.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                List<ComboBox> allcb = new List<ComboBox>();
                allcb.AddRange(this.cbChannel);
                allcb.AddRange(this.cbTrigger);

                var cache = new Dictionary<ComboBox, string>();
                foreach (var cb in allcb)
                {
                    var channel = cb.SelectedItem as DataChannel;
                    cache[cb] = (channel == null) ? "Disabled" : channel.DataSignal;
                }

                UpdateChannelOptions();
                UpdateSensitivities();

                foreach (var cb in allcb)
                {
                    try
                    {
                        var channel = ConfigFile<ConfigFileDataChannels>.Config.Channels.Find(ch => ch.DataSignal == cache[cb]);
                        cb.SelectedItem = (channel == null) ? DataChannel.DisabledChannel : channel;
                    }
                    catch
                    {
                        // Index 0 is always the Disabled entry added by UpdateChannelOptions.
                        cb.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-combo reselection ends up in an error message box
                // instead of propagating.
                Program.ShowErrorMessage(ex, "NuDMA Data Channels Error");
            }
        }

        /// <summary>
        /// Routes all four combos to hardware channels 1 to 4 in order, but only while the director
        /// is in NuDMA mode. An empty selection routes as Disabled. Exceptions are swallowed.
        /// </summary>
        public void RTChannelUpdate()
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
                {
                    int chIndex = 1;
                    foreach (var cb in cbChannel)
                    {
                        var channel = cb.SelectedItem as DataChannel;
                        UpdateChannel(chIndex++, ((channel == null) ? "Disabled" : channel.DataSignal));
                    }
                }
            }
            catch 
            { }
        }

        /// <summary>
        /// Integer form of the nanoTA feedback enum, as stored in NanoTAModeState, checked in the
        /// order dual, power, resistance, off. Unlike ThermalFeedbackMode, a checked Dual radio
        /// counts here whatever the acquisition mode.
        /// </summary>
        private int FeedbackMode
        {
            get
            {
                if (m_rbFeedbackDual.Checked)
                    return (int)nanoTA6711Serial.FeedbackModes.MODE_DUAL;
                else if (m_rbFeedbackPower.Checked)
                    return (int)nanoTA6711Serial.FeedbackModes.MODE_POWER;
                else if (m_rbFeedbackResistance.Checked)
                    return (int)nanoTA6711Serial.FeedbackModes.MODE_R;
                return (int)nanoTA6711Serial.FeedbackModes.MODE_OFF;
            }
        }

        private void NuDMA_InitializeHardware()
        {

        }

        /// <summary>
        /// Sets Enabled on each direct child of the form. Nested controls follow their container's
        /// Enabled state.
        /// </summary>
        private void NuDMA_EnableControls()
        {
            foreach (var ctrl in this.Controls)
            {
                ((Control)ctrl).Enabled = true;
            }
        }

        /// <summary>
        /// Leaves the panel untouched while the main form's nuDMA controls are in continuous mode.
        /// Otherwise it sets Enabled on each direct child, leaving only a child that is m_btnClose
        /// enabled.
        /// </summary>
        private void NuDMA_DisableControls(object sender, DisableControlsEventArgs e)
        {
            var nudmaControls = Program.TheMainForm.GetNuDMAControls();
            if (nudmaControls != null && nudmaControls.IsContinuousMode)
                return;

            foreach (var ctrl in this.Controls)
            {
                ((Control)ctrl).Enabled = ((Control)ctrl) == m_btnClose;
            }
        }

        private void NuDMA_UpdateHardware()
        {

        }

        /// <summary>
        /// Reroutes hardware channel 1 as soon as the selection changes, but only in NuDMA mode;
        /// outside it, RTChannelUpdate applies the choice on the next switch. An empty selection,
        /// as during a list rebuild, routes as Disabled. The channel 2 to 4 handlers below do the
        /// same.
        /// </summary>
        private void m_cbChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
            {
                var channel = m_cbChannel1.SelectedItem as DataChannel;
                UpdateChannel(1, ((channel == null) ? "Disabled" : channel.DataSignal));
            }
        }

        private void m_cbChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
            {
                var channel = m_cbChannel2.SelectedItem as DataChannel;
                UpdateChannel(2, ((channel == null) ? "Disabled" : channel.DataSignal));
            }
        }

        private void m_cbChannel3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
            {
                var channel = m_cbChannel3.SelectedItem as DataChannel;
                UpdateChannel(3, ((channel == null) ? "Disabled" : channel.DataSignal));
            }
        }

        private void m_cbChannel4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
            {
                var channel = m_cbChannel4.SelectedItem as DataChannel;
                UpdateChannel(4, ((channel == null) ? "Disabled" : channel.DataSignal));
            }
        }

        /// <summary>
        /// Layout is suspended so the eight-row outer table reflows once for all visibility
        /// changes. The high-power checkbox shows only on NANOTA2 hardware, whether or not advanced
        /// options are on.
        /// </summary>
        private void UpdateAdvancedState(bool showAdvanced)
        {
            m_showAdvanced = showAdvanced;

            tableLayoutPanel1.SuspendLayout();
            m_cbHighPower.Visible = m_rtManagerNanoTA.Hardware.System == SystemConfig.NANOTA2;

            string txt = m_showAdvanced ? "Hide" : "Show";
            m_lnkShowAdvancedOptions.Text = txt + " advanced options";

            gbOptions.Visible = m_showAdvanced;
            gbFeedback.Visible = m_showAdvanced;
            gbForceFeedback.Visible = m_showAdvanced;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();

        }

        /// <summary>
        /// Toggles the advanced options. The new state is saved to the registry by the next
        /// RegistrySaveState call.
        /// </summary>
        private void m_lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpdateAdvancedState(!m_showAdvanced);
        }

        /// <summary>
        /// Hides instead of closing, so the form instance, its controls and both mode states
        /// survive for the next time it is shown.
        /// </summary>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Copies force-feedback and ring settings into the sweep settings. Gains and deflections
        /// are taken as the displayed text, while the pre-curve count is formatted from its numeric
        /// Value.
        /// </summary>
        public void CaptureSettings(ref AnalysisStudio.Sweep.AXDNuDMASettings settings)
        {
            settings.num_pre_curves = m_numPreCurves.Value.ToString();
            settings.igain = m_tbForceIGain.Text;
            settings.pgain = m_tbForcePGain.Text;

            settings.max_deflection = m_tbForceMaxDef.Text;
            settings.max_free_air_deflection = m_tbForceMaxFreeAirDef.Text;
            settings.gain_10x = m_chkRingGain10X.Checked;
            settings.hp_filter = m_chkRingHighPassFilter.Checked;
        }

        /// <summary>
        /// Rebuilds a box's units, digits and symmetric range from the channel. Capacitance gets
        /// ±5000000, resistance ±1000, and voltage ±40 when both the manager and the channel have
        /// HighPower4X set, otherwise ±10. Any other metric gets ±20. For example, a voltage
        /// channel on 4X hardware without the channel flag gets ±10.
        /// </summary>
        private void UpdateTBUnits(DataTextBox tb, DataChannel channel)
        {
            // prepare for new assignments
            double srcVal = m_rtManagerNanoTA.HighPower4X && channel.HighPower4X ? 40 : 10;
            Metric metric = channel.Metric;
            Prefix prefix = channel.Prefix;
            int significantDigits = channel.DisplaySigDigits;
            double val = tb.Value;

            // set based on data channel information
            double rangeMax = 20;

            switch (metric)
            {
                case Metric.Capacitance:         // capacitance
                    rangeMax = 5000000;     // ~range of typical bridge
                    break;
                case Metric.Resistance:         // resistance
                    rangeMax = 1000;           // ~range of typical bridge (0 to 1000 ohms)
                    break;
                case Metric.Voltage:        // voltage
                    rangeMax = srcVal;      // ~range of NanoTA, either 0-10 or 0-40
                    break;
                default:
                    break;
            }

            // assign the range and prefix values to the DataTextBox units
            tb.DataValue = new DataValue
                {
                    ShowAllSigDigits = false,
                    SignificantDigits = significantDigits,
                    Units = new DataUnit { Metric = metric, Prefix = prefix },
                    RangeMax = rangeMax,
                    RangeMin = -rangeMax
                };

            // assigning the DataTextBox->DataValue changes its value, so this will
            // restore it
            tb.Value = val;
        }

        /// <summary>
        /// Trigger 1 handler. When a real channel is selected, it caps the minimum at the
        /// calibrated fit maximum of 10 or 40 (raw 10 or 40 with no calibration loaded) and
        /// reshapes the peak delta box to the channel's units. With no channel or Disabled
        /// selected, both boxes keep their current setup. The trigger 2 handler below does the
        /// same.
        /// </summary>
        private void m_cbTriggerChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataChannel teSrc = m_cbTriggerChannel1.SelectedItem as DataChannel;
            if (teSrc != null && teSrc.DataSignal != "Disabled")
            {
                double srcVal = m_rtManagerNanoTA.HighPower4X && teSrc.HighPower4X ? 40 : 10;
                m_tbMinTriggerValue1.RangeMax = (m_calManager.IsCalibrationLoaded) ? m_calManager.GetFitMaximum(srcVal) : srcVal;

                // update peak delta units (plus/minus range of input)
                UpdateTBUnits(m_tbTriggerPeakDelta1, teSrc);
            }
        }

        private void m_cbTriggerChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataChannel teSrc = m_cbTriggerChannel2.SelectedItem as DataChannel;
            if (teSrc != null && teSrc.DataSignal != "Disabled")
            {
                double srcVal = m_rtManagerNanoTA.HighPower4X && teSrc.HighPower4X ? 40 : 10;
                m_tbMinTriggerValue2.RangeMax = (m_calManager.IsCalibrationLoaded) ? m_calManager.GetFitMaximum(srcVal) : srcVal;

                // update peak delta units (plus/minus range of input)
                UpdateTBUnits(m_tbTriggerPeakDelta2, teSrc);
            }
        }

        /// <summary>
        /// Switches both minimum boxes to the calibrated VoltageInverse scale, ranging from the fit
        /// minimum to the fit maximum. Each raw value is read before the change and written back
        /// through GetFitValue, so the displayed minimum stays equivalent. Box 2 copies box 1's
        /// range. UpdateTriggerChannels then recomputes RangeMax for any selected channel using
        /// that channel's own HighPower4X flag.
        /// </summary>
        public void LoadCalibration()
        {
            double srcMaxVal = m_rtManagerNanoTA.HighPower4X ? 40 : 10;
            double val = m_tbMinTriggerValue1.Value;
            m_tbMinTriggerValue1.DataValue.Metric = Metric.VoltageInverse;
            m_tbMinTriggerValue1.RangeMin = m_calManager.GetFitMinimum();
            m_tbMinTriggerValue1.RangeMax = m_calManager.GetFitMaximum(srcMaxVal);
            m_tbMinTriggerValue1.Value = m_calManager.GetFitValue(val);

            val = m_tbMinTriggerValue2.Value;
            m_tbMinTriggerValue2.DataValue.Metric = Metric.VoltageInverse;
            m_tbMinTriggerValue2.RangeMin = m_tbMinTriggerValue1.RangeMin;
            m_tbMinTriggerValue2.RangeMax = m_tbMinTriggerValue1.RangeMax;
            m_tbMinTriggerValue2.Value = m_calManager.GetFitValue(val);
            UpdateTriggerChannels();
        }

        /// <summary>
        /// The reverse of LoadCalibration. Both minimum boxes return to plain Voltage with range 0
        /// to 10, or 0 to 40 when the manager has HighPower4X set. Their calibrated values are
        /// converted back through GetInverseFitValue before the trigger ranges are refreshed.
        /// </summary>
        public void ClearCalibration()
        {
            double srcMaxVal = m_rtManagerNanoTA.HighPower4X ? 40 : 10;
            double val = m_tbMinTriggerValue1.Value;
            m_tbMinTriggerValue1.DataValue.Metric = Metric.Voltage;
            m_tbMinTriggerValue1.RangeMin = 0;
            m_tbMinTriggerValue1.RangeMax = srcMaxVal;
            m_tbMinTriggerValue1.Value = m_calManager.GetInverseFitValue(val);

            val = m_tbMinTriggerValue2.Value;
            m_tbMinTriggerValue2.DataValue.Metric = Metric.Voltage;
            m_tbMinTriggerValue2.RangeMin = 0;
            m_tbMinTriggerValue2.RangeMax = srcMaxVal;
            m_tbMinTriggerValue2.Value = m_calManager.GetInverseFitValue(val);

            UpdateTriggerChannels();
        }

        /// <summary>
        /// Reports trigger index 0. The flag is held around the notification so a subscriber that
        /// sets the checkbox again does not cause a nested notification.
        /// </summary>
        private void chkEnableTriggeredAbort1_CheckedChanged(object sender, EventArgs e)
        {
            if (!bSuspendUpdate)
            {
                bSuspendUpdate = true;
                TriggeredAbortChangedNotify(0, chkEnableTriggeredAbort1.Checked);
                bSuspendUpdate = false;
            }
        }

        private void chkEnableTriggeredAbort2_CheckedChanged(object sender, EventArgs e)
        {
            if (!bSuspendUpdate)
            {
                bSuspendUpdate = true;
                TriggeredAbortChangedNotify(1, chkEnableTriggeredAbort2.Checked);
                bSuspendUpdate = false;
            }
        }

        /// <summary>
        /// With no subscribers, the change stays local.
        /// </summary>
        private void TriggeredAbortChangedNotify(int nTrigger, bool bEnabled)
        {
            if (TriggeredAbortChanged != null)
                TriggeredAbortChanged(nTrigger, bEnabled);
        }

        /// <summary>
        /// Arguments are the trigger index (0 or 1) and the new enabled state.
        /// </summary>
        public event Action<int, bool> TriggeredAbortChanged;

        /// <summary>
        /// Indexes other than 0 and 1 are ignored. Assigning a new value fires CheckedChanged,
        /// which raises TriggeredAbortChanged unless a notification is already in progress.
        /// Assigning the current value fires nothing.
        /// </summary>
        public void SetTriggerEnabled(int nTrigger, bool bEnabled)
        {
            switch (nTrigger)
            {
                case 0:
                    chkEnableTriggeredAbort1.Checked = bEnabled;
                    break;
                case 1:
                    chkEnableTriggeredAbort2.Checked = bEnabled;
                    break;
            }
        }

        /// <summary>
        /// The previously checked radio also fires its handler, but with Checked false it does
        /// nothing. The newly checked one shows the single-mode feedback choices, saves the
        /// controls into the dual state, and loads the single state.
        /// </summary>
        private void m_rbModeSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeSingle.Checked)
            {
                flowLayoutPanel2.SuspendLayout();

                m_rbFeedbackPower.Visible = true;
                m_rbFeedbackResistance.Visible = true;
                m_rbFeedbackDual.Visible = false;

                this.ModeSaveState(m_dualState);
                this.ModeRestoreState(m_singleState);

                flowLayoutPanel2.ResumeLayout(false);
                flowLayoutPanel2.PerformLayout();
            }
        }

        /// <summary>
        /// Mirror image of the single handler: only None and Dual feedback are offered, the single
        /// state is saved and the dual state is loaded.
        /// </summary>
        private void m_rbModeDual_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeDual.Checked)
            {
                flowLayoutPanel2.SuspendLayout();

                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = true;

                this.ModeSaveState(m_singleState);
                this.ModeRestoreState(m_dualState);

                flowLayoutPanel2.ResumeLayout(false);
                flowLayoutPanel2.PerformLayout();
            }
        }

        /// <summary>
        /// Mirror mode offers only None feedback and forces it on. It neither saves nor loads
        /// either mode state.
        /// </summary>
        private void m_rbModeMirror_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeMirror.Checked)
            {
                flowLayoutPanel2.SuspendLayout();

                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = false;

                m_rbFeedbackNone.Checked = true;

                flowLayoutPanel2.ResumeLayout(false);
                flowLayoutPanel2.PerformLayout();
            }
        }

        /// <summary>
        /// The ring options reach the manager immediately. UpdateHSInputSettings writes the same
        /// two values during a full update.
        /// </summary>
        private void m_chkRingGain10X_CheckedChanged(object sender, EventArgs e)
        {
            this.rtDirector.NuDMA.HS10xEnable = m_chkRingGain10X.Checked;
        }

        private void m_chkRingHighPassFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.rtDirector.NuDMA.HSHighPassEnable = m_chkRingHighPassFilter.Checked;
        }

        /// <summary>
        /// Force-feedback gains go to the manager on every value update, without waiting for
        /// UpdateControllerSettings.
        /// </summary>
        private void m_tbForceIGain_ValueUpdated()
        {
            this.rtDirector.NuDMA.ForceFeedbackIGain = m_tbForceIGain.Value;
        }

        private void m_tbForcePGain_ValueUpdated()
        {
            this.rtDirector.NuDMA.ForceFeedbackPGain = m_tbForcePGain.Value;
        }

        /// <summary>
        /// SetMaxDeflection takes both limits together, so a change to either box resends the pair.
        /// </summary>
        private void m_tbForceMaxDef_ValueUpdated()
        {
            m_rtManagerNuDMA.SetMaxDeflection(m_tbForceMaxDef.Value, m_tbForceMaxFreeAirDef.Value);
        }

        private void m_tbForceMaxFreeAirDef_ValueUpdated()
        {
            m_rtManagerNuDMA.SetMaxDeflection(m_tbForceMaxDef.Value, m_tbForceMaxFreeAirDef.Value);
        }
    }
}
