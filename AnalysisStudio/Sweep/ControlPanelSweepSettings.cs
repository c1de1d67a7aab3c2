/*
 * Lets the user pick up to four acquisition channels and whether a sweep runs both ways, and keeps
 * those choices in the current user's registry. LoadRTDirector stores the director and fills every
 * channel box from the configured channel list, so it must run before LoadRTEvents, which reads
 * rtDirector.Sweep. The events keep the lists current when the channel configuration changes, and
 * they enable or disable the input group when the sweep manager asks. AcqChannels turns the four
 * selections into a list of distinct enabled channels.
 */
using Lorvovia.Config;
using Lorvovia.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Control panel settings for the sweep mode: the acquired data channels and the sweep direction.
    /// </summary>
    public partial class ControlPanelSweepSettings : Form, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Stays null until LoadRTDirector is called; LoadRTEvents and UnloadRTEvents dereference
        /// it and throw if it is still null.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;

        public ControlPanelSweepSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registry sub key the settings are kept under.
        /// </summary>
        protected virtual string RegistryName
        {
            // Appended to Program.RegKeyString to form the key; a different name reads and writes
            // a different key, so values saved under the old name are no longer restored.
            get { return "SweepSettings"; }
        }

        /// <summary>
        /// Builds a new array on each access, always in the order 0 to 3; index j pairs with the
        /// registry value "Channel{j}".
        /// </summary>
        private ComboBox[] m_cbChannel { get { return new[] { this.m_cbChannel0, this.m_cbChannel1, this.m_cbChannel2, this.m_cbChannel3 }; } }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form instance and its selections, so it can be shown again.
            Hide();
        }

        #region RealtimeComponent Loading

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            // Every box is reset to the disabled entry at index 0, so any earlier selection is
            // lost until RegistryRestoreState or the user sets it.
            UpdateChannelOptions();
        }

        public void LoadRTEvents()
        {
            ConfigFileDataChannels.DataChannelsChanged += new Action(Config_DataChannelsChanged);
            rtDirector.Sweep.EnableControls += new EnableControlsHandler(rtManager_EnableControls);
            rtDirector.Sweep.DisableControls += new DisableControlsHandler(rtManager_DisableControls);
        }

        public void UnloadRTEvents()
        {
            // Removing with a new delegate works because delegates compare equal when their target
            // and method match.
            ConfigFileDataChannels.DataChannelsChanged -= new Action(Config_DataChannelsChanged);
            rtDirector.Sweep.EnableControls -= new EnableControlsHandler(rtManager_EnableControls);
            rtDirector.Sweep.DisableControls -= new DisableControlsHandler(rtManager_DisableControls);
        }

        #endregion RealtimeComponent Loading

        #region IRegistryPersistance

        public void RegistrySaveState()
        {
            // CreateSubKey opens the key or creates it; the using block disposes it after the
            // writes.
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\" + RegistryName))
            {
                Program.RegSet(regKey, "SweepBothWays", SweepBothWays);
                for (int j = 0; j < m_cbChannel.Length; j++)
                {
                    // The displayed text is saved, not the channel object, so restoring matches
                    // the entry by text.
                    Program.RegSet(regKey, string.Format("Channel{0}", j), m_cbChannel[j].Text);
                }
            }
        }

        public void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\" + RegistryName))
            {
                // The current checkbox state is passed as the default for a missing value.
                m_cbSweepBothWays.Checked = Program.RegGetBool(key, "SweepBothWays", SweepBothWays);
                for (int i = 0; i < m_cbChannel.Length; i++)
                {
                    // The disabled entry's label is the fallback for a box with no saved value.
                    Program.RegGetCBText(m_cbChannel[i], key, string.Format("Channel{0}", i), DataChannel.DisabledChannel.Label);
                }
            }
        }

        #endregion IRegistryPersistance

        #region Public

        /// <summary>
        /// The enabled data channels selected, each once.
        /// </summary>
        public List<DataChannel> AcqChannels
        {
            get
            {
                var channels = new List<DataChannel>();
                foreach (var cbChannel in m_cbChannel)
                {
                    var channel = cbChannel.SelectedItem as DataChannel;
                    // A box whose selection is not a DataChannel, or whose channel is not Enabled,
                    // adds nothing. A signal already taken is skipped, so boxes holding A, B, A
                    // and Disabled give [A, B].
                    if (channel != null && channel.Enabled && channels.Find(c => c.DataSignal == channel.DataSignal) == null)
                    {
                        channels.Add(channel);
                    }
                }
                return channels;
            }
        }

        /// <summary>
        /// Sweep forward and back.
        /// </summary>
        public bool SweepBothWays
        {
            get { return m_cbSweepBothWays.Checked; }
        }

        #endregion

        #region Private

        private void UpdateChannelOptions()
        {
            foreach (var cbChannel in m_cbChannel)
            {
                // BeginUpdate holds off repaints while the items are rebuilt, and finally calls
                // EndUpdate even if AddRange throws.
                cbChannel.BeginUpdate();
                try
                {
                    cbChannel.Items.Clear();
                    cbChannel.Items.Add(DataChannel.DisabledChannel);
                    cbChannel.Items.AddRange(ConfigFileDataChannels.Config.Channels.ToArray());
                    cbChannel.SelectedIndex = 0;
                }
                finally
                {
                    cbChannel.EndUpdate();
                }
            }
        }

        void Config_DataChannelsChanged()
        {
            try
            {
                // The selections are cached by DataSignal because UpdateChannelOptions clears the
                // items and resets each box to index 0.
                var cache = new Dictionary<ComboBox, string>();
                foreach (var cb in m_cbChannel)
                {
                    var dataChannel = cb.SelectedItem as DataChannel;
                    cache[cb] = dataChannel == null ? "Disabled" : dataChannel.DataSignal;
                }

                UpdateChannelOptions();

                foreach (var cb in m_cbChannel)
                {
                    // A signal that is no longer configured finds no match, so that box falls back
                    // to the disabled entry.
                    var dataChannel = ConfigFileDataChannels.Config.Channels.Find(ch => ch.DataSignal == cache[cb]);
                    cb.SelectedItem = dataChannel == null ? DataChannel.DisabledChannel : dataChannel;
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so the boxes can be left with only part of
                // their selections restored.
                Program.ShowErrorMessage(ex, "Sweep Data Channels Error");
            }
        }

        void rtManager_EnableControls()
        {
            m_gbInput.Enabled = true;
        }

        void rtManager_DisableControls(object sender, DisableControlsEventArgs e)
        {
            // The event arguments are not used; the whole input group is disabled.
            m_gbInput.Enabled = false;
        }

        #endregion
    }
}
