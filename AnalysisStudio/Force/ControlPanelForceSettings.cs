/*
 * Hosts the force-curve settings form: four channel slots, each a combo box of data channels with
 * its own center and range boxes, and two deflection limits sent to the real-time force manager.
 * LoadRTDirector must run before LoadRTEvents, because it stores the director and manager that the
 * event wiring and most handlers use, and it fills the combos from the data-channel configuration.
 * Picking a channel re-units that slot's boxes through SetTextBoxDataType, raises OnChannelUpdated
 * and, in force-curve mode, sends the signal to NanoTA with a 1-based slot number. Edits to a
 * center or range box raise OnCenterUpdated or OnRangeUpdated, and the registry stores the
 * selections, box texts, limits and advanced flag.
 */
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Sweep;
using NationalInstruments.UI;
using System;
using System.Windows.Forms;
using Lorvovia.Config;
using System.Collections.Generic;
using Microsoft.Win32;

namespace AnalysisStudio.Force
{
    /// <summary>
    /// Control panel settings for the force spectroscopy mode.
    /// </summary>
    public partial class ControlPanelForceSettings : Form, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Set by LoadRTDirector; UpdateChannel, RTChannelUpdate and the event wiring read it, so
        /// they need that call to have happened first.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// The director's Force manager; it receives the deflection limits and raises the enable
        /// and disable notices this form follows.
        /// </summary>
        private ManagerRealTimeForce rtManager = null;

        /// <summary>
        /// m_showAdvanced decides whether the feedback-limits group is shown. m_bNoUpdate is one
        /// guard shared by all eight center and range handlers, so a nested ValueUpdated raised
        /// while a notification is still running is not passed on again.
        /// </summary>
        private bool m_showAdvanced = false, m_bNoUpdate = false;

        public ControlPanelForceSettings()
        {
            // Handlers must be attached after InitializeComponent, because the controls they
            // attach to are created there.
            InitializeComponent();

            m_cbChannel0.SelectedIndexChanged += new EventHandler(m_cbChannel0_SelectedIndexChanged);
            m_cbChannel1.SelectedIndexChanged += new EventHandler(m_cbChannel1_SelectedIndexChanged);
            m_cbChannel2.SelectedIndexChanged += new EventHandler(m_cbChannel2_SelectedIndexChanged);
            m_cbChannel3.SelectedIndexChanged += new EventHandler(m_cbChannel3_SelectedIndexChanged);

            m_tbDisplayCenter0.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayCenter0_ValueUpdated);
            m_tbDisplayCenter1.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayCenter1_ValueUpdated);
            m_tbDisplayCenter2.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayCenter2_ValueUpdated);
            m_tbDisplayCenter3.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayCenter3_ValueUpdated);

            m_tbDisplayRange0.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayRange0_ValueUpdated);
            m_tbDisplayRange1.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayRange1_ValueUpdated);
            m_tbDisplayRange2.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayRange2_ValueUpdated);
            m_tbDisplayRange3.ValueUpdated += new ValueUpdatedHandler(m_tbDisplayRange3_ValueUpdated);
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // Hides the form instead of closing it, so the same instance and its selections stay
            // available to be shown again.
            Hide();
        }

        #region Events

        /// <summary>
        /// Arguments are the slot index (0 to 3) and the channel just selected in that slot.
        /// </summary>
        public event Action<int, DataChannel> OnChannelUpdated;

        /// <summary>
        /// Arguments are the slot index and the new center value read from that slot's center box.
        /// </summary>
        public event Action<int, double> OnCenterUpdated;

        public event Action<int, double> OnRangeUpdated;

        #endregion

        #region RealtimeComponent Loading

        /// <summary>
        /// See IRealtimeComponent LoadRTDirector.
        /// </summary>
        /// <param name="rtDirector">DirectorOfRealtimeManagement.</param>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
			this.rtDirector = rtDirector;
			this.rtManager = rtDirector.Force;

            // Fills all four combos now, so LoadRTEvents and the selection handlers find the
            // channel lists already in place.
            UpdateChannelOptions();
        }

        /// <summary>
        /// See IRealtimeComponent LoadRTEvents.
        /// </summary>
        public void LoadRTEvents()
        {
            rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>(rtDirector_AcquisitionModeChanged);

            // A static event, so the form stays subscribed until UnloadRTEvents removes the
            // handler.
            ConfigFileDataChannels.DataChannelsChanged += new Action(Config_DataChannelsChanged);

			rtManager.EnableControls += new EnableControlsHandler(rtManager_EnableControls);
			rtManager.DisableControls += new DisableControlsHandler(rtManager_DisableControls);
        }

        /// <summary>
        /// See IRealtimeComponent UnloadRTEvents.
        /// </summary>
        public void UnloadRTEvents()
        {
            // Removal works with fresh delegate instances, because delegates with the same target
            // and method compare equal.
            rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(rtDirector_AcquisitionModeChanged);
            ConfigFileDataChannels.DataChannelsChanged -= new Action(Config_DataChannelsChanged);

			rtManager.EnableControls -= new EnableControlsHandler(rtManager_EnableControls);
			rtManager.DisableControls -= new DisableControlsHandler(rtManager_DisableControls);
        }

        #endregion RealtimeComponent Loading

        #region IRegistryPersistance

        /// <summary>
        /// See IRegistryPersistance RegistrySaveState
        /// </summary>
        public void RegistrySaveState()
        {
            // Values go under ForceSettings, with one named value per slot for the channel, center
            // and range (for example Channel0 to Channel3). Centers and ranges are stored as box
            // text, not as numbers.
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ForceSettings"))
            {
                Program.RegSet(regKey, "ShowAdvanced", m_showAdvanced);
                Program.RegSet(regKey, "ForceMaxDeflection", m_tbForceMaxDef.Value);
                Program.RegSet(regKey, "ForceMaxFreeAirDeflection", m_tbForceMaxFreeAirDef.Value);
                for (int j = 0; j < this.m_cbChannel.Length; j++)
                {
                    Program.RegSet(regKey, string.Format("Channel{0}", j), m_cbChannel[j].Text);
                }
                for (int j = 0; j < m_tbDisplayCenter.Length; j++)
                {
                    Program.RegSet(regKey, string.Format("Center{0}", j), m_tbDisplayCenter[j].Text);
                }
                for (int j = 0; j < this.m_tbDisplayRange.Length; j++)
                {
                    Program.RegSet(regKey, string.Format("Range{0}", j), m_tbDisplayRange[j].Text);
                }
            }
        }

        /// <summary>
        /// See IRegistryPersistance RegistryRestoreState
        /// </summary>
        public void RegistryRestoreState()
        {
            // CreateSubKey opens the key or creates it, so on a first run every read falls back to
            // the default passed in, which is the control's current value.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ForceSettings"))
            {
                m_showAdvanced = Program.RegGetBool(key, "ShowAdvanced", m_showAdvanced);
                m_tbForceMaxDef.Value = Program.RegGetDouble(key, "ForceMaxDeflection", m_tbForceMaxDef.Value);
                m_tbForceMaxFreeAirDef.Value = Program.RegGetDouble(key, "ForceMaxFreeAirDeflection", m_tbForceMaxFreeAirDef.Value);
                for (int i = 0; i < m_cbChannel.Length; i++)
                {
                    // The combo keeps its text in slot order. A missing value falls back to the
                    // disabled channel's label.
                    Program.RegGetCBText(m_cbChannel[i], key, string.Format("Channel{0}", i), DataChannel.DisabledChannel.Label);
                }
                // Centers and ranges are restored after the channels. A channel selection rewrites
                // units and limits through SetTextBoxDataType, so the saved text is applied last
                // and is not overwritten.
                for (int i = 0; i < m_tbDisplayCenter.Length; i++)
                {
                    m_tbDisplayCenter[i].Text = Program.RegGet(key, string.Format("Center{0}", i), m_tbDisplayCenter[i].Text);
                }
                for (int i = 0; i < this.m_tbDisplayRange.Length; i++)
                {
                    m_tbDisplayRange[i].Text = Program.RegGet(key, string.Format("Range{0}", i), m_tbDisplayRange[i].Text);
                }
            }
            // Brings the link text and the limits group in line with the restored flag, since the
            // read above only set the field.
            UpdateAdvancedState(m_showAdvanced);
        }

        #endregion IRegistryPersistance

        #region Private


        /// <summary>
        /// Return true if the current selection is enabled
		/// else return false.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        protected bool ChannelEnabled(int ch)
        {
            // Any exception gives false; an index outside 0 to 3 makes the array access throw, and
            // a selection that is not a DataChannel makes the cast give null.
            try
            {
                var dataChannel = m_cbChannel[ch].SelectedItem as DataChannel;
                return dataChannel != null && dataChannel.Enabled;
            }
            catch
            {
                return false;
            }
        }

        protected void ChannelUpdatedNotify(int ch, DataChannel dataChannel)
        {
            if (OnChannelUpdated != null)
            {
                OnChannelUpdated(ch, dataChannel);
            }
        }

        protected void CenterUpdatedNotify(int ch, double value)
        {
            if (OnCenterUpdated != null)
            {
                OnCenterUpdated(ch, value);
            }
        }

        protected void RangeUpdatedNotify(int ch, double value)
        {
            if (OnRangeUpdated != null)
            {
                OnRangeUpdated(ch, value);
            }
        }

        #region DataTextBox Update

        /// <summary>
        /// Gives a box the selected channel's units and limits while keeping its number. The limits
        /// are offset plus and minus ten times the scale, converted from no prefix into the
        /// channel's prefix. For example, scale 2 and offset 1 give 21 and -19. Max and Min keep
        /// the limits ordered when the scale is negative.
        /// </summary>
        public static void SetTextBoxDataType(ref DataTextBox tbox, DataChannel chan)
        {
            // Read before the units change, so it can be written back at the end.
            double value = tbox.Value;
            double scale = chan.Scale;
            double offset = chan.Offset;

            tbox.Metric = chan.Metric;
            tbox.Prefix = chan.Prefix;

            double tmax = DataValue.Convert(offset + (scale * 10), Prefix.None, tbox.Prefix);
            double tmin = DataValue.Convert(offset - (scale * 10), Prefix.None, tbox.Prefix);

            tbox.RangeMax = Math.Max(tmax, tmin);
            tbox.RangeMin = Math.Min(tmax, tmin);
            tbox.Text = " 1" + DataUnit.GetPrefixString(chan.Prefix) + DataUnit.GetMetricString(chan.Metric);

            // Written last, so the box ends up holding the original number under the new units and
            // limits rather than the text set just above.
            tbox.Value = value;
        }

        #endregion DataTextBox Update

        #region Channel Update

		/// <summary>
		/// Each call builds a new array but holds the same four controls, so indexes 0 to 3 always
		/// match the numbered fields and dictionary keys built on the elements still match.
		/// </summary>
		private ComboBox[] m_cbChannel { get { return new[] { this.m_cbChannel0, this.m_cbChannel1, this.m_cbChannel2, this.m_cbChannel3 }; } }
		private DataTextBox[] m_tbDisplayCenter { get { return new[] { this.m_tbDisplayCenter0, this.m_tbDisplayCenter1, this.m_tbDisplayCenter2, this.m_tbDisplayCenter3 }; } }
		private DataTextBox[] m_tbDisplayRange { get { return new[] { this.m_tbDisplayRange0, this.m_tbDisplayRange1, this.m_tbDisplayRange2, this.m_tbDisplayRange3 }; } }

        #region UI Update

        /// <summary>
        /// Does nothing when the selection is not a DataChannel. Otherwise it updates both boxes,
        /// notifies subscribers and, only in force-curve mode, pushes the signal to NanoTA.
        /// </summary>
        private void UpdateChannel(int channel)
        {
            var dataChannel = m_cbChannel[channel].SelectedItem as DataChannel;
            if (dataChannel == null)
                return;

            // The ref points at an element of the fresh array, but SetTextBoxDataType only changes
            // the box it is given, so the form's control is the one updated.
            SetTextBoxDataType(ref m_tbDisplayCenter[channel], dataChannel);
            SetTextBoxDataType(ref m_tbDisplayRange[channel], dataChannel);
            ChannelUpdatedNotify(channel, dataChannel);

            if(DirectorOfRealtimeManagement.AcqMode.ForceCurves == rtDirector.AcquisitionMode)
            {
                // NanoTA slots are numbered from 1, so combo 0 maps to slot 1.
                rtDirector.NanoTA.UpdateChannel(channel + 1, dataChannel.DataSignal);
            }
        }

        #endregion

        #region Real Time Update

        private void UpdateChannelOptions()
        {
            // Rebuild the channel options
            foreach (var cbChannel in m_cbChannel)
            {
                // BeginUpdate and EndUpdate stop the combo redrawing while it is rebuilt. The
                // finally block restarts drawing even if reading the configuration throws.
                cbChannel.BeginUpdate();
                try
                {
                    // Clearing drops the designer's plain "Disabled" string item and the current
                    // selection.
                    cbChannel.Items.Clear();
                    // Index 0 is always the disabled channel, which SetAcqChannel and
                    // Config_DataChannelsChanged use as their fallback selection.
                    cbChannel.Items.Add(DataChannel.DisabledChannel);
                    cbChannel.Items.AddRange(ConfigFileDataChannels.Config.Channels.ToArray());
                }
                finally
                {
                    cbChannel.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Pushes all four slots, numbered 1 to 4, and sends "Disabled" for any slot without a
        /// DataChannel selected. It does nothing outside force-curve mode.
        /// </summary>
        private void RTChannelUpdate()
        {
            if (DirectorOfRealtimeManagement.AcqMode.ForceCurves == rtDirector.AcquisitionMode)
            {
                int i = 1;
                foreach (var cbChannel in m_cbChannel)
                {
                    var dataChannel = cbChannel.SelectedItem as DataChannel;
                    rtDirector.NanoTA.UpdateChannel(i++, dataChannel == null ? "Disabled" : dataChannel.DataSignal);
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the lists when the channel configuration changes and tries to keep each slot's
        /// selection, matched by DataSignal.
        /// </summary>
        void Config_DataChannelsChanged()
        {
            try
            {
                // Keyed by combo box; the values are signal names, because the old DataChannel
                // objects are replaced by the rebuild.
                var cache = new Dictionary<ComboBox, string>();

                // Cache the current selections
                foreach (var cb in m_cbChannel)
                {
                    var dataChannel = cb.SelectedItem as DataChannel;
                    cache[cb] = dataChannel == null ? "Disabled" : dataChannel.DataSignal;
                }

                // Update the options
                UpdateChannelOptions();

                // Attempt to restore the previous selections
                foreach (var cb in m_cbChannel)
                {
                    try
                    {
                        // A signal that no longer exists gives null, and that slot falls back to
                        // the disabled channel.
                        var dataChannel = ConfigFileDataChannels.Config.Channels.Find(ch => ch.DataSignal == cache[cb]);
                        cb.SelectedItem = dataChannel == null ? DataChannel.DisabledChannel : dataChannel;
                    }
                    catch
                    {
                        // On failure set to first item (Disabled)
                        cb.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside a single slot's restore are reported in a dialog instead of
                // being thrown to whoever raised the config event.
                Program.ShowErrorMessage(ex, "Force Curves Data Channels Error");
            }
        }
        #endregion Channel Update

        #endregion

        #region Public
        
        /// <summary>
        /// Lists the enabled channels in slot order and drops repeats by DataSignal. For example,
        /// slots 0 and 2 on the same signal with slot 1 disabled give one entry. An all-disabled
        /// form gives an empty list.
        /// </summary>
        public List<DataChannel> AcqChannels
        {
            get
            {
                var channels = new List<DataChannel>();

                foreach (var cbChannel in m_cbChannel)
                {
                    var channel = cbChannel.SelectedItem as DataChannel;
                    if (channel != null && channel.Enabled && channels.Find(c => c.DataSignal == channel.DataSignal) == null)
                    {
                        channels.Add(channel);
                    }
                }

                return channels;
            }
        }

        /// <summary>
        /// Always returns four entries, one per slot in slot order. A slot without a DataChannel
        /// selected gets DisabledChannel, so callers can index by slot.
        /// </summary>
        public DataChannel[] GetSelectedAcqChannels()
        {
            var channels = new List<DataChannel>();

            foreach (var cb in m_cbChannel)
            {
                var dataChannel = cb.SelectedItem as DataChannel;
                channels.Add(dataChannel == null ? DataChannel.DisabledChannel : dataChannel);
            }

            return channels.ToArray();
        }
        #region Properties

        /// <summary>
        /// Get the MaxDeflection from the textbox.
        /// </summary>
        /// <returns></returns>
        public double MaxDeflection
        {
            get { return m_tbForceMaxDef.Value; }
        }

        /// <summary>
        /// Get the MaxFreeAirDeflection from the textbox.
        /// </summary>
        /// <returns></returns>
        public double MaxFreeAirDeflection
        {
            get { return m_tbForceMaxFreeAirDef.Value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Matches by DataSignal rather than by reference, so a channel object from another
        /// configuration instance still selects the right item. With no match, the slot falls back
        /// to index 0, the disabled channel. An index outside 0 to 3 throws.
        /// </summary>
        public void SetAcqChannel(int index, DataChannel channel)
        {
            foreach (var item in m_cbChannel[index].Items)
            {
                if ((item is DataChannel) && ((DataChannel)(item)).DataSignal == channel.DataSignal)
                {
                    // Changing the selection raises SelectedIndexChanged, which runs UpdateChannel
                    // and the visibility update for that slot.
                    m_cbChannel[index].SelectedItem = item;
                    return;
                }
            }

            m_cbChannel[index].SelectedIndex = 0;
        }

        public void SetChannelCenter(int channel, double center)
        {
            // Channel numbers outside 0 to 3 are ignored here and in the other setters below.
            switch (channel)
            {
                case 0: m_tbDisplayCenter0.Value = center; break;
                case 1: m_tbDisplayCenter1.Value = center; break;
                case 2: m_tbDisplayCenter2.Value = center; break;
                case 3: m_tbDisplayCenter3.Value = center; break;
            }
        }

        public double GetChannelCenter(int channel)
        {
            switch (channel)
            {
                case 0: return m_tbDisplayCenter0.Value;
                case 1: return m_tbDisplayCenter1.Value;
                case 2: return m_tbDisplayCenter2.Value;
                case 3: return m_tbDisplayCenter3.Value;
                // An unknown channel gives 0 rather than an error.
                default: return 0;
            }
        }

        public void SetChannelRange(int channel, double range)
        {
            switch (channel)
            {
                case 0: m_tbDisplayRange0.Value = range; break;
                case 1: m_tbDisplayRange1.Value = range; break;
                case 2: m_tbDisplayRange2.Value = range; break;
                case 3: m_tbDisplayRange3.Value = range; break;
            }
        }

        public double GetChannelRange(int channel)
        {
            switch (channel)
            {
                case 0: return m_tbDisplayRange0.Value;
                case 1: return m_tbDisplayRange1.Value;
                case 2: return m_tbDisplayRange2.Value;
                case 3: return m_tbDisplayRange3.Value;
                default: return 0;
            }
        }

        public void EnableRangeControls(int ch, bool bEnable)
        {
            switch (ch)
            {
                case 0: m_tbDisplayRange0.Enabled = bEnable; break;
                case 1: m_tbDisplayRange1.Enabled = bEnable; break;
                case 2: m_tbDisplayRange2.Enabled = bEnable; break;
                case 3: m_tbDisplayRange3.Enabled = bEnable; break;
            }
        }

        public void EnableCenterControls(int ch, bool bEnable)
        {
            switch (ch)
            {
                case 0: m_tbDisplayCenter0.Enabled = bEnable; break;
                case 1: m_tbDisplayCenter1.Enabled = bEnable; break;
                case 2: m_tbDisplayCenter2.Enabled = bEnable; break;
                case 3: m_tbDisplayCenter3.Enabled = bEnable; break;
            }
        }

        #endregion Methods

        #region Methods

        /// <summary>
        /// When the controls are enabled (not in script mode) update the fb limits
        /// </summary>
        void rtManager_EnableControls()
        {
            // In array or map mode the groups are left as they are rather than enabled.
            if (rtManager.ArrayMode || rtManager.MapMode)
                return;

            m_gbInput.Enabled = true;
            gbFeedbackLimits.Enabled = true;
        }

		/// <summary>
		/// When the controls are disabled (not in script mode) update the fb limits
		/// </summary>
		void rtManager_DisableControls(object sender, DisableControlsEventArgs e)
		{
			// While the manager runs continuously, the groups stay enabled.
			if (!rtManager.IsContinuouslyRunning)
			{
                m_gbInput.Enabled = false;
                gbFeedbackLimits.Enabled = false;
            }
		}

        /// <summary>
        /// Fixes the channel selections to work with forcecurves.
        /// </summary>
        /// <param name="mode"></param>
        void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // Entering force-curve mode resends every slot's signal, because selections made in
            // other modes were not sent to NanoTA.
            if (DirectorOfRealtimeManagement.AcqMode.ForceCurves == mode)
            {
                RTChannelUpdate();
            }
        }

        private void m_cbChannel0_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateChannel(0);
            // The center and range group is shown only for an enabled DataChannel. UpdateChannel
            // runs first, so the boxes are already re-united when they appear.
            groupDisplay0.Visible = ChannelEnabled(0);
        }

        private void m_cbChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateChannel(1);
            groupDisplay1.Visible = ChannelEnabled(1);
        }

        private void m_cbChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateChannel(2);
            groupDisplay2.Visible = ChannelEnabled(2);
        }

        private void m_cbChannel3_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateChannel(3);
            groupDisplay3.Visible = ChannelEnabled(3);
        }

        #region Update Notifications

        void m_tbDisplayCenter0_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                // The finally block clears the guard even if a subscriber throws, so later edits
                // still notify.
                try
                {
                    m_bNoUpdate = true;
                    CenterUpdatedNotify(0, m_tbDisplayCenter0.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayCenter1_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    CenterUpdatedNotify(1, m_tbDisplayCenter1.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayCenter2_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    CenterUpdatedNotify(2, m_tbDisplayCenter2.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayCenter3_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    CenterUpdatedNotify(3, m_tbDisplayCenter3.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayRange0_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    RangeUpdatedNotify(0, m_tbDisplayRange0.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayRange1_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    RangeUpdatedNotify(1, m_tbDisplayRange1.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayRange2_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    RangeUpdatedNotify(2, m_tbDisplayRange2.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }

        void m_tbDisplayRange3_ValueUpdated()
        {
            if (!m_bNoUpdate)
            {
                try
                {
                    m_bNoUpdate = true;
                    RangeUpdatedNotify(3, m_tbDisplayRange3.Value);
                }
                finally
                {
                    m_bNoUpdate = false;
                }
            }
        }
        #endregion Update Notifications

        #region CaptureSettings

        public void CaptureSettings(ref AXDForceCurveSettings settings)
        {
        }

        #endregion CaptureSettings
        #endregion Methods

        #region Advanced Options Button /  Control Update

        void UpdateAdvancedState(bool showAdvanced)
        {
            m_showAdvanced = showAdvanced;

            // Suspending layout lets the text change and visibility change cost one layout pass.
            // ResumeLayout(false) followed by PerformLayout then lays out once, explicitly.
            tableLayoutPanel8.SuspendLayout();
            try
            {
                // For example, true gives "Hide advanced options" and a visible limits group.
                string prefix = m_showAdvanced ? "Hide" : "Show";
                m_lnkShowAdvancedOptions.Text = prefix + " advanced options";
                gbFeedbackLimits.Visible = m_showAdvanced;
            }
            finally
            {
                tableLayoutPanel8.ResumeLayout(false);
                tableLayoutPanel8.PerformLayout();
            }
        }

        #endregion

        #region Max Deflection Value Updating

        void m_tbForceMaxDef_ValueUpdated()
        {
            // Edits made before the manager is initialized are not sent. The boxes keep them until
            // the next edit sends them.
            if (rtManager.IsInitialized())
            {
                // Both limits are always sent together, so changing either box sends the current
                // pair.
                rtManager.SetMaxDeflection(m_tbForceMaxDef.Value, m_tbForceMaxFreeAirDef.Value);
            }
        }

        void m_tbForceMaxFreeAirDef_ValueUpdated()
        {
            if (rtManager.IsInitialized())
            {
                rtManager.SetMaxDeflection(m_tbForceMaxDef.Value, m_tbForceMaxFreeAirDef.Value);
            }
        }

        #endregion Max Deflection Value Updating

        #region Advanced Options Button

        private void m_lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips the current state; RegistrySaveState stores the result.
            UpdateAdvancedState(!m_showAdvanced);
        }

        #endregion

        #endregion
    }
}
