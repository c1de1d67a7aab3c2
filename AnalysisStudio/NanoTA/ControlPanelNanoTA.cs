/*
 * Backs the nanoTA settings window. It turns the user's probe mode, feedback type, gains, limits
 * and four output channel signals into control bits, DAC routing and channel assignments, sent
 * through the realtime manager's hardware interface. The host calls LoadRTDirector first, then
 * LoadRTEvents and RegistryRestoreState. After that, acquisition-mode changes, manager hardware
 * events and control events mostly funnel into UpdateControlBits, RTChannelUpdate and
 * UpdateSensitivities. Two NanoTAModeState objects keep separate feedback and channel settings for
 * single and dual mode, and the visible controls are swapped between them when the mode radio
 * buttons change. Methods that touch controls move themselves onto the UI thread with Invoke.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalysisStudio.NanoTA
{
    public partial class ControlPanelNanoTA : Form, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Set by LoadRTDirector. It is queried for the current acquisition mode and raises
        /// AcquisitionModeChanged.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// The director's NanoTA manager, cached by LoadRTDirector. Its HardwareInterface receives
        /// every control bit, gain, limit and channel setting this form sends.
        /// </summary>
        private ManagerRealTimeNanoTA rtManager;
        /// <summary>
        /// Whether the Options, SThM gain, feedback and Z feedback groups are shown. The link
        /// toggles it, and it is persisted as ShowAdvanced.
        /// </summary>
        private bool m_showAdvanced = false;
        /// <summary>
        /// True only while RegistryRestoreState loads values. UpdateControlBits returns at once
        /// while it is set, so the CheckedChanged events raised by restoring controls one by one do
        /// not push half-restored settings to hardware.
        /// </summary>
        private bool m_updating = false;
        /// <summary>
        /// Feedback mode, gains, limits and channel indices kept for single mode.
        /// RegistryRestoreState and ModeRestoreState also use this object when mirror is checked.
        /// </summary>
        NanoTAModeState m_singleState = new NanoTAModeState();
        /// <summary>
        /// Feedback mode, gains, limits and channel indices kept for dual (SThM) mode.
        /// </summary>
        NanoTAModeState m_dualState = new NanoTAModeState();

        /// <summary>
        /// Builds a new array on each call, in channel order, so index 0 is channel 1.
        /// RTChannelUpdate numbers channels from this order.
        /// </summary>
        private ComboBox[] cbChannel
        {
            get
            {
                return new ComboBox[] { m_cbChannel1, m_cbChannel2, m_cbChannel3, m_cbChannel4 };
            }
        }

        public ControlPanelNanoTA()
        {
            InitializeComponent();

            // These subscriptions must follow InitializeComponent, which creates the boxes. Their
            // handlers bypass m_updating and go straight to the hardware interface.
            m_tbIGain.ValueUpdated += m_tbIGain_ValueUpdated;
            m_tbPGain.ValueUpdated += m_tbPGain_ValueUpdated;
            m_tbFeedbackLimitMin.ValueUpdated += m_tbFeedbackLimitMin_ValueUpdated;
            m_tbFeedbackLimitMax.ValueUpdated += m_tbFeedbackLimitMax_ValueUpdated;
            m_tbMaxOutVoltage.ValueUpdated += m_tbMaxOutVoltage_ValueUpdated;
            m_tbZForce.ValueUpdated += m_tbZForce_ValueUpdated;
        }

        /// <summary>
        /// AcquisitionModeChanged contract implementation.  Sets the scan controller into NanoTA mode.
        ///                                                 Turns off scan controller NanoTA mode.
        /// </summary>
        /// <param name="mode">The new acquisition mode.</param>
        private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // Order matters here. Sensitivities and channel routing go out before
            // UpdateControlBits sets feedback mode and DAC routing. The maximum heater voltage
            // goes last, with the dual flag true only when SThM mode is checked.
            if (DirectorOfRealtimeManagement.AcqMode.NanoTA == mode)
            {
                UpdateSensitivities();
                RTChannelUpdate();
                UpdateControllerSettings();
                bool dualMode = m_rbModeDual.Checked ? true : false;
                rtManager.UpdateSthmMaxVoltage(dualMode, m_tbMaxOutVoltage.Value);
            }
            else
            {
                //reset the max heater voltage if we are not in NanoTA Mode
                rtDirector.NanoTA.UpdateSthmMaxVoltage(false, 10);
            }
        }

        /// <summary>
        /// Method that gets the desired realtime director to add as a realtime component.  Will be
        /// used for AcquisitionModeChange events and RToperatingMode events.
        /// </summary>
        /// <param name="rtDirector">The realtime director that this realtime component will be attached to.</param>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            // Must run before LoadRTEvents and RegistryRestoreState, because both dereference
            // rtDirector and rtManager.
            this.rtDirector = rtDirector;
            this.rtManager = rtDirector.NanoTA;
            // Fills the four channel combos with data channel objects in place of the designer's
            // placeholder strings. Restored SelectedIndex values refer to this list, so it must be
            // built before RegistryRestoreState.
            UpdateChannelOptions();
        }

        /// <summary>
        /// Method to start listening to the events of the realtime director and perform actions based on 
        /// the events that are invoked.
        /// </summary>
        public void LoadRTEvents()
        {
            // Each subscription has a matching removal in UnloadRTEvents. DataChannelsChanged is a
            // static event, so it keeps this form referenced until the handler is removed.
            rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;

            rtManager.EnableControls += rtManager_EnableControls;
            rtManager.DisableControls += rtManager_DisableControls;
            rtManager.InitializeHardware += rtManager_InitializeHardware;
            rtManager.UpdateHardware += rtManager_UpdateHardware;
            ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
        }

        /// <summary>
        /// Method to stop listening to the events of teh realtime director.
        /// </summary>
        public void UnloadRTEvents()
        {
            // Removes exactly the handlers that LoadRTEvents added, in the same order.
            rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;

            rtManager.EnableControls -= rtManager_EnableControls;
            rtManager.DisableControls -= rtManager_DisableControls;
            rtManager.InitializeHardware -= rtManager_InitializeHardware;
            rtManager.UpdateHardware -= rtManager_UpdateHardware;
            ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
        }

        #region IRegistryPersistence Members

        /// <summary>
        /// Saves the NanoTA controller settings to the system registry.
        /// </summary>
        public void RegistrySaveState()
        {
            // CreateSubKey opens the key, creating it if absent, and the using block closes it
            // when the saves finish.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\NanoTA2"))
            {
                Program.RegSet(key, "ModeSingle", m_rbModeSingle.Checked);
                Program.RegSet(key, "ModeDual", m_rbModeDual.Checked);
                Program.RegSet(key, "ModeMirror", m_rbModeMirror.Checked);
                Program.RegSet(key, "HighPower", m_cbHighPower.Checked);
                Program.RegSet(key, "VsmpGain", m_cbVsmpGain.Checked);

                // Copies the live controls into the active mode's state first, so the values
                // written below are current for that mode. The other mode's state still holds what
                // it had when the user switched away from it. When single is not checked, the
                // controls go into m_dualState.
                if (m_rbModeSingle.Checked)
                {
                    ModeSaveState(m_singleState);
                }
                else
                {
                    ModeSaveState(m_dualState);
                }
                Program.RegSet(key, "VsVrGain10x", m_rb10x.Checked);
                Program.RegSet(key, "VsVrGain100x", m_rb100x.Checked);
                Program.RegSet(key, "VsVrGain1000x", m_rb1000x.Checked);

                // Feedback mode is stored as the int from FeedbackMode: 0 none, 1 resistance, 2
                // power, 3 dual.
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

                // Channels are stored as combo indices into the list built by
                // UpdateChannelOptions, so reordering the configured data channels changes what a
                // stored index selects.
                Program.RegSet(key, "SingleChannel1", m_singleState.channel1);
                Program.RegSet(key, "SingleChannel2", m_singleState.channel2);
                Program.RegSet(key, "SingleChannel3", m_singleState.channel3);
                Program.RegSet(key, "SingleChannel4", m_singleState.channel4);
                Program.RegSet(key, "DualChannel1", m_dualState.channel1);
                Program.RegSet(key, "DualChannel2", m_dualState.channel2);
                Program.RegSet(key, "DualChannel3", m_dualState.channel3);
                Program.RegSet(key, "DualChannel4", m_dualState.channel4);

                // Z force is saved straight from its box and is not part of either mode state.
                Program.RegSet(key, "ZForce", m_tbZForce.Value);

                Program.RegSet(key, "ShowAdvanced", m_showAdvanced);
            }
        }

        /// <summary>
        /// Gets the NanoTA controller state from the system registry.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                // Set before any control changes and cleared in finally, so an exception during
                // restore still leaves hardware updates enabled.
                m_updating = true;
                // CreateSubKey creates a missing key, so a first run reads an empty key and every
                // getter below returns its default.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\NanoTA2"))
                {
                    // Checking the mode buttons raises their CheckedChanged handlers, which call
                    // ModeSaveState and ModeRestoreState on the state objects. The state fields
                    // are read only after this, so the registry values overwrite whatever those
                    // handlers wrote. Mirror is always restored unchecked.
                    m_rbModeSingle.Checked = Program.RegGetBool(key, "ModeSingle", true);
                    m_rbModeDual.Checked = Program.RegGetBool(key, "ModeDual", false);
                    m_rbModeMirror.Checked = false;
                    m_cbHighPower.Checked = Program.RegGetBool(key, "HighPower", false);
                    m_cbVsmpGain.Checked = Program.RegGetBool(key, "VsmpGain", false);

                    // Defaults select 10X gain when nothing is saved.
                    m_rb10x.Checked = Program.RegGetBool(key, "VsVrGain10x", true);
                    m_rb100x.Checked = Program.RegGetBool(key, "VsVrGain100x", false);
                    m_rb1000x.Checked = Program.RegGetBool(key, "VsVrGain1000x", false);

                    // Defaults: feedback mode 0 (none), both gains 10, limits from 0 to 10.
                    m_singleState.feedbackMode = Program.RegGetInt(key, "SingleFeedbackMode", 0);
                    m_singleState.iGain = Program.RegGetDouble(key, "SingleIGain", 10);
                    m_singleState.pGain = Program.RegGetDouble(key, "SinglePGain", 10);
                    m_singleState.limitMin = Program.RegGetDouble(key, "SingleLimitMin", 0);
                    m_singleState.limitMax = Program.RegGetDouble(key, "SingleLimitMax", 10);

                    m_dualState.feedbackMode = Program.RegGetInt(key, "DualFeedbackMode", 0);
                    m_dualState.iGain = Program.RegGetDouble(key, "DualIGain", 10);
                    m_dualState.pGain = Program.RegGetDouble(key, "DualPGain", 10);
                    m_dualState.limitMin = Program.RegGetDouble(key, "DualLimitMin", 0);
                    m_dualState.limitMax = Program.RegGetDouble(key, "DualLimitMax", 10);

                    // Defaults select combo items 6 and 4 on channels 1 and 2, and item 0, the
                    // disabled entry, on channels 3 and 4.
                    m_singleState.channel1 = Program.RegGetInt(key, "SingleChannel1", 6);
                    m_singleState.channel2 = Program.RegGetInt(key, "SingleChannel2", 4);
                    m_singleState.channel3 = Program.RegGetInt(key, "SingleChannel3", 0);
                    m_singleState.channel4 = Program.RegGetInt(key, "SingleChannel4", 0);
                    m_dualState.channel1 = Program.RegGetInt(key, "DualChannel1", 6);
                    m_dualState.channel2 = Program.RegGetInt(key, "DualChannel2", 4);
                    m_dualState.channel3 = Program.RegGetInt(key, "DualChannel3", 0);
                    m_dualState.channel4 = Program.RegGetInt(key, "DualChannel4", 0);

                    m_tbZForce.Value = Program.RegGetDouble(key, "ZForce", 1);

                    // Pushes the loaded state for the restored mode into the visible controls;
                    // mirror uses the single state.
                    if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
                    {
                        ModeRestoreState(m_singleState);
                    }
                    else
                    {
                        ModeRestoreState(m_dualState);
                    }

                    m_showAdvanced = Program.RegGetBool(key, "ShowAdvanced", false);
                    UpdateAdvancedState(m_showAdvanced);
                }
            }
            finally
            {
                m_updating = false;
            }

            // Runs after m_updating is cleared, so the restored settings reach the hardware in one
            // pass: sensitivities, then channel routing, then control bits.
            rtManager_InitializeHardware();

        }
        #endregion

        /// <summary>
        /// Saves the controller state for the specified mode.
        /// </summary>
        /// <param name="state">Mode state</param>
        public void ModeSaveState(NanoTAModeState state)
        {
            if (this.InvokeRequired)
            {
                // Runs on the UI thread and blocks until finished, because it reads control
                // values.
                this.Invoke(new System.Action(() => { ModeSaveState(state); }));
                return;
            }

            // Captures the controls as they stand. The caller picks which mode's object receives
            // them, so passing the wrong object copies one mode's settings over the other's.
            state.feedbackMode = FeedbackMode;
            state.iGain = m_tbIGain.Value;
            state.pGain = m_tbPGain.Value;
            state.limitMin = m_tbFeedbackLimitMin.Value;
            state.limitMax = m_tbFeedbackLimitMax.Value;
            state.channel1 = m_cbChannel1.SelectedIndex;
            state.channel2 = m_cbChannel2.SelectedIndex;
            state.channel3 = m_cbChannel3.SelectedIndex;
            state.channel4 = m_cbChannel4.SelectedIndex;
        }

        /// <summary>
        /// Restores the controller state from the specified mode.
        /// </summary>
        /// <param name="state">Mode state.</param>
        public void ModeRestoreState(NanoTAModeState state)
        {
            if (this.InvokeRequired)
            {
                // Moved onto the UI thread, since it sets control values.
                this.Invoke(new System.Action(() => { ModeRestoreState(state); }));
                return;
            }

            // Casts the stored int back to the serial enum. Each radio button below is checked
            // only if it matches, so at most one feedback button ends up checked.
            nanoTA6711Serial.FeedbackModes feedbackMode = (nanoTA6711Serial.FeedbackModes)state.feedbackMode;
            // Single and mirror offer none, power and resistance; dual offers none and dual. A
            // stored mode that the current family does not offer leaves every feedback button
            // unchecked, and UpdateControlBits then sends no feedback mode or DAC routing. Each
            // Checked change raises CheckedChanged, which resends control bits unless m_updating
            // is set.
            if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
            {
                m_rbFeedbackDual.Checked = false;
                m_rbFeedbackNone.Checked = (feedbackMode == nanoTA6711Serial.FeedbackModes.FEEDBACK_NONE);
                m_rbFeedbackPower.Checked = (feedbackMode == nanoTA6711Serial.FeedbackModes.FEEDBACK_POWER);
                m_rbFeedbackResistance.Checked = (feedbackMode == nanoTA6711Serial.FeedbackModes.FEEDBACK_RESISTANCE);

            }
            else
            {
                m_rbFeedbackPower.Checked = false;
                m_rbFeedbackResistance.Checked = false;
                m_rbFeedbackNone.Checked = (feedbackMode == nanoTA6711Serial.FeedbackModes.FEEDBACK_NONE);
                m_rbFeedbackDual.Checked = (feedbackMode == nanoTA6711Serial.FeedbackModes.FEEDBACK_DUAL);
            }

            // Values are set before channel indices. An out-of-range index throws; the catch then
            // leaves that combo and the later ones on their previous selection.
            m_tbIGain.Value = state.iGain;
            m_tbPGain.Value = state.pGain;
            m_tbFeedbackLimitMin.Value = state.limitMin;
            m_tbFeedbackLimitMax.Value = state.limitMax;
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
        /// Updates the nanoTA state properties.
        /// </summary>
        public void UpdateControllerSettings()
        {
            // Public entry point for the acquisition-mode and hardware-update paths. It only
            // forwards to UpdateControlBits.
            UpdateControlBits();
        }

        /// <summary>
        /// Updates all the nanoTA control bits programmed into delta board.
        /// </summary>
        private void UpdateControlBits()
        {
            // Checked before moving to the UI thread, so a restore in progress skips the work from
            // any thread.
            if (m_updating)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { UpdateControlBits(); }));
                return;
            }
            // Bits are first set on the interface. They are written to the board only by
            // HardwareInterface.UpdateControlBits below, and only when it is connected.
            HardwareInterfaceNanoTA HardwareInterface = rtManager.HardwareInterface;
            // VMUX is on for dual or mirror and off for single. POWER_MODE follows the high power
            // checkbox.
            HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VMUX, m_rbModeDual.Checked || m_rbModeMirror.Checked);
            HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.POWER_MODE, m_cbHighPower.Checked);

            // On VESTA systems only the low PGA bit follows the 5x gain checkbox and the high bit
            // is forced off. On other systems both bits follow it.
            if (rtManager.Hardware.System == SystemConfig.VESTA)
            {
                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.PGA_LOW_GAIN, m_cbVsmpGain.Checked);
                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.PGA_HIGH_GAIN, false);
            }
            else
            {
                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.PGA_LOW_GAIN, m_cbVsmpGain.Checked);
                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.PGA_HIGH_GAIN, m_cbVsmpGain.Checked);
            }

            if (m_rbModeSingle.Checked || m_rbModeMirror.Checked)
            {//single mode can only use vsmp gain of 5x
                // Hides the SThM gain group and clears both VR gain bits, the same pair that 10X
                // clears in dual mode.
                m_gbVsVrGain.Visible = false;
                
                m_rbFeedbackNone.Enabled = true;
                m_rbFeedbackPower.Enabled = true;

                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN1, false);
                HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN2, false);
            }
            else
            {
                // In dual mode the gain group shows only when advanced options are shown, matching
                // UpdateAdvancedState. Power feedback is disabled here and re-enabled only by the
                // single or mirror branch.
                m_gbVsVrGain.Visible = m_showAdvanced;
                
                //disable single mode feedback
                m_rbFeedbackPower.Enabled = false;

                // Gain bits: 10X clears both, 100X sets VR_GAIN1 only, and anything else (1000X,
                // or no button checked) sets VR_GAIN2 only.
                if (m_rb10x.Checked)
                {
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN1, false);
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN2, false);
                }
                else if (m_rb100x.Checked)
                {
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN1, true);
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN2, false);
                }
                else
                {
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN1, false);
                    HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_GAIN2, true);
                }
            }
            // With this flag false, VR_POWER_MODE is set on, and CAPACITOR_MODE is on exactly when
            // dual or mirror is checked.
            bool useResistorFeedback = false;
            HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.VR_POWER_MODE, !useResistorFeedback);
            HardwareInterface.SetControlBit(nanoTA6711Serial.ControlBits.CAPACITOR_MODE, !useResistorFeedback && (m_rbModeDual.Checked || m_rbModeMirror.Checked) && true);

            // Writes the accumulated bits only when connected. The feedback and DAC calls below
            // are made either way.
            if (HardwareInterface.IsConnected())
            {
                HardwareInterface.UpdateControlBits();
            }

            // Dual feedback also requires SThM mode. In every feedback mode, gains and limits are
            // sent first and DAC1 carries FbOut. Without feedback, DAC1 carries Vheat, and DAC2
            // carries Zero in single, VheatMirror in mirror and Vheat in dual.
            if (m_rbModeDual.Checked && m_rbFeedbackDual.Checked)
            {
                UpdateIGain();
                UpdatePGain();
                UpdateFeedbackLimit();
                HardwareInterface.SetDac1("FbOut");
                HardwareInterface.SetDac2("Vheat");
                HardwareInterface.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.FEEDBACK_DUAL);
            }
            else if (m_rbFeedbackNone.Checked)
            {
                HardwareInterface.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.FEEDBACK_NONE);
                if (m_rbModeSingle.Checked)
                {
                    HardwareInterface.SetDac1("Vheat");
                    HardwareInterface.SetDac2("Zero");
                }
                else if (m_rbModeMirror.Checked)
                {
                    HardwareInterface.SetDac1("Vheat");
                    HardwareInterface.SetDac2("VheatMirror");
                }
                else
                {
                    HardwareInterface.SetDac1("Vheat");
                    HardwareInterface.SetDac2("Vheat");
                }
            }
            else if (m_rbFeedbackPower.Checked)
            {
                // Power and resistance feedback share the same sequence and routing and differ
                // only in the mode value sent.
                UpdateIGain();
                UpdatePGain();
                UpdateFeedbackLimit();
                HardwareInterface.SetFeedbackMode( nanoTA6711Serial.FeedbackModes.FEEDBACK_POWER);
                HardwareInterface.SetDac1("FbOut");
                HardwareInterface.SetDac2("Zero");
            }
            else if (m_rbFeedbackResistance.Checked)
            {
                UpdateIGain();
                UpdatePGain();
                UpdateFeedbackLimit();
                HardwareInterface.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.FEEDBACK_RESISTANCE);
                HardwareInterface.SetDac1("FbOut");
                HardwareInterface.SetDac2("Zero");
            }
        }

        /// <summary>
        /// Determines which signal to place on the specified channel.
        /// </summary>
        /// <param name="channel">1,2,3,4 : BNC connectors on Delta Board</param>
        /// <param name="signal">"Disabled", "Vi", "Vs", "Vr", "Vpwr", "Vdef", "Vheat", "Vsmpvref", "PwrDelta"</param>
        private void UpdateChannel(int channel, string signal)
        {
            // Channel is 1-based here, while the hardware interface takes a 0-based index.
            // Disabled reaches the hardware as Zero, but the manager is told Disabled. Example:
            // channel 3 with Vs calls SetChannel(2, "Vs"), then rtManager.UpdateChannel(3, "Vs").
            if (signal == "Disabled")
            {
                rtManager.HardwareInterface.SetChannel(channel - 1, "Zero");
            }
            else
            {
                rtManager.HardwareInterface.SetChannel(channel - 1, signal);
            }

            rtManager.UpdateChannel(channel, signal);
        }

        /// <summary>
        /// Used for the integral feedback loop of the SThM probe.  Controls how quickly the
        /// heater electronics reach the set point (measured by Vs)
        /// </summary>
        private void UpdateIGain()
        {
            // Not gated by acquisition mode or m_updating. The double value is narrowed to float.
            rtManager.HardwareInterface.SetIGain((float)m_tbIGain.Value);
        }

        /// <summary>
        /// Used for the proportional feedback loop of the SThM probe. 
        /// Controls how quickly the heater electronics reach the set point (measured by Vs)
        /// </summary>
        private void UpdatePGain()
        {
            // Same pattern as UpdateIGain, for the proportional gain box.
            rtManager.HardwareInterface.SetPGain((float)m_tbPGain.Value);
        }

        /// <summary>
        /// Used to set the maximum output limit voltage for the feedback electronics.
        /// </summary>
        private void UpdateFeedbackLimit()
        {
            // Sends the LSB property of both limit boxes, not their Value, as one min/max pair. A
            // change in either box resends both.
            rtManager.HardwareInterface.SetFeedbackLimit((float)m_tbFeedbackLimitMin.LSB, (float)m_tbFeedbackLimitMax.LSB);
        }

        /// <summary>
        /// Used to set the offset and gain of data signals being acquired by Analysis Studio.
        /// </summary>
        private void UpdateSensitivities()
        {
            // Does nothing until the manager reports itself initialized. Only channels flagged
            // IsLorvovia are sent, each as a scale and an offset keyed by its DataSignal name.
            if (rtManager.IsInitialized())
            {
                List<DataChannel> lorvoviaChannels = ConfigFile<ConfigFileDataChannels>.Config.Channels.FindAll((DataChannel ch) => { return ch.IsLorvovia; });
                foreach (DataChannel channel in lorvoviaChannels)
                {
                    rtManager.HardwareInterface.SetDataSignalScale(channel.DataSignal, (float)channel.Sensitivity);
                    rtManager.HardwareInterface.SetDataSignalOffset(channel.DataSignal, (float)channel.SensitivityOffset);
                }
            }
        }      

        /// <summary>
        /// Rebuilds the channel combos when the configured data channels change, keeping each combo
        /// on the same signal name where it still exists.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => { Config_DataChannelsChanged(); }));
                return;
            }
            try
            {
                // Selections are cached by signal name before UpdateChannelOptions clears the
                // items, because clearing drops the selection and the rebuilt list holds new
                // objects.
                Dictionary<ComboBox, string> cache = new Dictionary<ComboBox, string>();
                foreach (ComboBox cb in cbChannel)
                {
                    DataChannel channel = cb.SelectedItem as DataChannel;
                    cache[cb] = (channel == null) ? "Disabled" : channel.DataSignal;
                }

                UpdateChannelOptions();
                UpdateSensitivities();

                foreach (ComboBox cb in cbChannel)
                {
                    try
                    {
                        // A signal that is no longer configured falls back to the disabled entry.
                        // If the lookup or assignment throws, the combo goes to index 0, the
                        // disabled entry. A changed selection raises SelectedIndexChanged, so in
                        // NanoTA mode each restored choice is also resent to hardware.
                        DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.Channels.Find(delegate (DataChannel ch) { return (ch.DataSignal == cache[cb]); });
                        cb.SelectedItem = (channel == null) ? DataChannel.DisabledChannel : channel;
                    }
                    catch
                    {
                        cb.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure in the rebuild is reported in an error dialog instead of
                // propagating.
                Program.ShowErrorMessage(ex, "NanoTA Data Channels Error", null);
            }
        }

        private void UpdateChannelOptions()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { UpdateChannelOptions(); }));
                return;
            }
            foreach (ComboBox cb in cbChannel)
            {
                // BeginUpdate and EndUpdate stop redrawing during the refill. The finally keeps
                // the combo drawing even if reading the config throws.
                cb.BeginUpdate();
                try
                {
                    cb.Items.Clear();
                    // The disabled entry is always item 0, which the registry defaults and the
                    // index-0 fallback rely on.
                    cb.Items.Add(DataChannel.DisabledChannel);
                    cb.Items.AddRange(ConfigFile<ConfigFileDataChannels>.Config.Channels.ToArray());
                }
                finally
                {
                    cb.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Method to update the loops running in the scan controller to run in NanoTA mode.
        /// </summary>
        public void RTChannelUpdate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { RTChannelUpdate(); }));
                return;
            }
            // Runs only in NanoTA mode. Channels are numbered from 1 in cbChannel order, and an
            // empty selection is sent as Disabled.
            if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
            {
                int channel = 1;
                foreach (ComboBox cb in cbChannel)
                {
                    DataChannel ch = cb.SelectedItem as DataChannel;
                    UpdateChannel(channel++, (ch == null ? "Disabled" : ch.DataSignal));
                }
            }
        }

        /// <summary>
        /// Numeric feedback mode stored in NanoTAModeState and the registry: 3 dual, 2 power, 1
        /// resistance, 0 otherwise. The checks run in that order, so no checked button also gives
        /// 0.
        /// </summary>
        private int FeedbackMode
        {
            get
            {
                if (m_rbFeedbackDual.Checked)
                {
                    return 3;

                }
                else if (m_rbFeedbackPower.Checked)
                {
                    return 2;
                }
                else if (m_rbFeedbackResistance.Checked)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Also called directly at the end of RegistryRestoreState. It does not check the
        /// acquisition mode, although RTChannelUpdate inside it does.
        /// </summary>
        private void rtManager_InitializeHardware()
        {
            UpdateSensitivities();
            RTChannelUpdate();
            UpdateControlBits(); 
        }

        /// <summary>
        /// Enables or disables the whole form rather than single controls. The DisableControls
        /// arguments are not used.
        /// </summary>
        private void rtManager_EnableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { rtManager_EnableControls(); }));
                return;
            }

            this.Enabled = true;
        }

        private void rtManager_DisableControls(object sender, DisableControlsEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { rtManager_DisableControls(sender, e); }));
                return;
            }

            this.Enabled = false;
        }

        /// <summary>
        /// Runs only in NanoTA mode. Control bits go before sensitivities, the reverse of
        /// rtManager_InitializeHardware.
        /// </summary>
        private void rtManager_UpdateHardware()
        {
            if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
            {
                UpdateControllerSettings();
                UpdateSensitivities();
            }
        }

        #region Event Handlers

        /// <summary>
        /// CheckedChanged fires both for the button being checked and for the one being cleared.
        /// The save and restore run only for the newly checked button, while the max voltage and
        /// control bits are sent on both events. Saving m_dualState first keeps edits made in dual
        /// mode before the single settings replace them.
        /// </summary>
        private void m_rbModeSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeSingle.Checked)
            {
                BeginLayoutChange();
                m_rbFeedbackPower.Visible = true;
                m_rbFeedbackResistance.Visible = true;
                m_rbFeedbackDual.Visible = false;

                ModeSaveState(m_dualState);
                ModeRestoreState(m_singleState);
                EndLayoutChange();
            }
            rtManager.UpdateSthmMaxVoltage(false, m_tbMaxOutVoltage.Value);
            UpdateControlBits();
        }

        /// <summary>
        /// Works like the single handler: keeps single edits in m_singleState, loads m_dualState,
        /// and shows only the none and dual feedback buttons. Its max voltage call always passes
        /// true.
        /// </summary>
        private void m_rbModeDual_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeDual.Checked)
            {
                BeginLayoutChange();
                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = true;

                ModeSaveState(m_singleState);
                ModeRestoreState(m_dualState);
                EndLayoutChange();
            }
            rtManager.UpdateSthmMaxVoltage(true, m_tbMaxOutVoltage.Value);
            UpdateControlBits();
        }

        /// <summary>
        /// Mirror mode hides every feedback button except none and forces none. It swaps no mode
        /// state, so the visible gains and channels stay as they were.
        /// </summary>
        private void m_rbModeMirror_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbModeMirror.Checked)
            {
                BeginLayoutChange();
                m_rbFeedbackPower.Visible = false;
                m_rbFeedbackResistance.Visible = false;
                m_rbFeedbackDual.Visible = false;
                m_rbFeedbackNone.Checked = true;
                EndLayoutChange();
            }
            rtManager.UpdateSthmMaxVoltage(false, m_tbMaxOutVoltage.Value);
            UpdateControlBits();
        }

        /// <summary>
        /// Only updates the manager's flag. The POWER_MODE bit reaches the board the next time
        /// UpdateControlBits runs.
        /// </summary>
        private void m_cbHighPower_CheckedChanged(object sender, EventArgs e)
        {
            rtManager.HighPower4X = m_cbHighPower.Checked;
        }

        private void m_cbVsmpGain_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        /// <summary>
        /// Each gain button resends all control bits. Switching gain raises CheckedChanged on both
        /// the old and the new button, so the bits are sent twice.
        /// </summary>
        private void m_rb10x_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rb100x_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rb1000x_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rbFeedbackNone_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rbFeedbackPower_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rbFeedbackDual_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlBits();
        }

        private void m_rbFeedbackResistance_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each value box sends only its own setting straight to the hardware interface, without
        /// the mode or m_updating checks that UpdateControlBits makes.
        /// </summary>
        private void m_tbIGain_ValueUpdated()
        {
            UpdateIGain();
        }

        private void m_tbPGain_ValueUpdated()
        {
            UpdatePGain();
        }

        private void m_tbFeedbackLimitMin_ValueUpdated()
        {
            UpdateFeedbackLimit();
        }

        private void m_tbFeedbackLimitMax_ValueUpdated()
        {
            UpdateFeedbackLimit();
        }

        /// <summary>
        /// Resends the max output voltage, with the dual flag true only when SThM mode is checked.
        /// </summary>
        private void m_tbMaxOutVoltage_ValueUpdated()
        {
            bool dualMode = m_rbModeDual.Checked ? true : false;
            rtManager.UpdateSthmMaxVoltage(dualMode, m_tbMaxOutVoltage.Value);
        }

        private void m_tbZForce_ValueUpdated()
        {
            //no updating required - used for on-demand readout
        }

        /// <summary>
        /// In NanoTA mode a channel change routes the chosen signal at once; otherwise
        /// RTChannelUpdate applies it later. Errors, including those from the hardware call, appear
        /// in a dialog instead of propagating.
        /// </summary>
        private void m_cbChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
                {
                    DataChannel ch = m_cbChannel1.SelectedItem as DataChannel;
                    UpdateChannel(1, (ch == null ? "Disabled" : ch.DataSignal));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        /// <summary>
        /// Same as the channel 1 handler, for channel 2.
        /// </summary>
        private void m_cbChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
                {
                    DataChannel ch = m_cbChannel2.SelectedItem as DataChannel;
                    UpdateChannel(2, (ch == null ? "Disabled" : ch.DataSignal));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        /// <summary>
        /// Same as the channel 1 handler, for channel 3.
        /// </summary>
        private void m_cbChannel3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
                {
                    DataChannel ch = m_cbChannel3.SelectedItem as DataChannel;
                    UpdateChannel(3, (ch == null ? "Disabled" : ch.DataSignal));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        /// <summary>
        /// Same as the channel 1 handler, for channel 4.
        /// </summary>
        private void m_cbChannel4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NanoTA == rtDirector.AcquisitionMode)
                {
                    DataChannel ch = m_cbChannel4.SelectedItem as DataChannel;
                    UpdateChannel(4, (ch == null ? "Disabled" : ch.DataSignal));
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error", null);
            }
        }

        /// <summary>
        /// Shows or hides the advanced groups and switches the link text between Show and Hide.
        /// Options appears only on NANOTA2 systems. The SThM gain group appears only in dual mode,
        /// the same rule UpdateControlBits uses.
        /// </summary>
        private void UpdateAdvancedState(bool showAdvanced)
        {
            // We can be called from a thread, if this happens post a call to real method.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => { UpdateAdvancedState(showAdvanced); }));
                return;
            }

            // All visibility changes happen inside one suspended layout, so the auto-sized form
            // resizes once.
            BeginLayoutChange();

            this.m_showAdvanced = showAdvanced;
            m_gbOptions.Visible = (rtManager.Hardware.System == SystemConfig.NANOTA2) & showAdvanced;
            m_gbVsVrGain.Visible = showAdvanced && m_rbModeDual.Checked;
            m_gbFeedback.Visible = showAdvanced;
            m_gbZFeedback.Visible = showAdvanced;

            string advancedOptions = (m_showAdvanced ? "Hide" : "Show") + " advanced options";
            m_lnkShowAdvancedOptions.Text = advancedOptions;

            EndLayoutChange();
            
        }

        private void m_lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the current state; the new value is stored by UpdateAdvancedState and saved
            // as ShowAdvanced.
            UpdateAdvancedState(!m_showAdvanced);
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // Hides the window instead of closing it, so the form and its settings stay alive and
            // can be shown again.
            this.Hide();
        }
        #endregion

        /// <summary>
        /// Read on demand by other code. This form itself never sends the Z force value to
        /// hardware.
        /// </summary>
        public double ZForce
        {
            get { return m_tbZForce.Value; }
        }

        /// <summary>
        /// Must be paired with EndLayoutChange. It suspends the form and its layout panels so that
        /// several visibility changes cause a single layout.
        /// </summary>
        void BeginLayoutChange()
        {
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            SuspendLayout();
        }

        /// <summary>
        /// Resumes each panel without an immediate layout, then lays it out explicitly, ending with
        /// the form, so the auto-sized form picks up the new panel sizes.
        /// </summary>
        void EndLayoutChange()
        {
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
