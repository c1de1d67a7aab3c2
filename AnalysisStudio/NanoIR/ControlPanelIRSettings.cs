/*
 * Presents the enabled data channels as a checklist plus two checkboxes, and reports channel
 * changes through AcqChannelsChanged. The realtime host calls LoadRTDirector, then LoadRTEvents,
 * which subscribes to channel-configuration changes, fills the list and raises
 * MirageSettingsChanged; UnloadRTEvents removes the subscription. LoadChannels rebuilds the list
 * while keeping checked channels matched by DataSignal. The registry methods save and restore the
 * checked signals and both checkbox states under RegistryPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The settings window of the nanoIR control panel: which data channels a spectrum acquires and
    /// whether successive spectra sweep in alternate directions. Kept in the registry.
    /// </summary>
    public partial class ControlPanelIRSettings : Form, IRealtimeComponent, IRegistryPersistence
    {
        public event Action<IEnumerable<DataChannel>> AcqChannelsChanged;
        public event Action<ConfigFileMirage.MirageGeneralSettings> MirageSettingsChanged;

        protected DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Appended to Program.RegKeyString; subclasses can override it to keep their own settings
        /// under another key.
        /// </summary>
        protected virtual string RegistryPath { get { return "\\IR\\Settings"; } }

        public ControlPanelIRSettings()
        {
            InitializeComponent();
            clbChannels.ItemCheck += (s, e) =>
            {
                // The clicked item's old state is still in the list, so its NewValue replaces it;
                // e.g. with A checked and C being checked, the result is [A, C].
                var channels = clbChannels.Items.Cast<DataChannel>()
                    .Where((ch, i) => i == e.Index ? e.NewValue != CheckState.Unchecked : clbChannels.GetItemChecked(i)).ToList();
                // The list is captured now, so handlers get the state after the click even when
                // run later.
                BeginInvokeIfCreated(() => AcqChannelsChanged?.Invoke(channels));
            };
        }

        public bool IsMirage
        {
            // False until LoadRTDirector supplies a director that has a NanoIR.
            get { return rtDirector != null && rtDirector.NanoIR != null && rtDirector.NanoIR.IsMirage; }
        }

        public IEnumerable<DataChannel> AcqChannels
        {
            // Copied to a list in display order, so callers keep a snapshot while the list is
            // rebuilt.
            get { return clbChannels.CheckedItems.Cast<DataChannel>().ToList(); }
        }

        public bool AlternateSweepDirection
        {
            get { return chkAlternateSweep.Checked; }
            set { chkAlternateSweep.Checked = value; }
        }

        /// <summary>
        /// Whether spectra record the attenuation as a channel of their own
        /// </summary>
        public bool Attenuation
        {
            get { return chkAttenuation.Checked; }
            set { chkAttenuation.Checked = value; }
        }

        /// <summary>
        /// The channels shown on the mIRage meters
        /// </summary>
        public IEnumerable<DataChannel> MirageMeterChannels
        {
            get
            {
                var settings = ConfigFile<ConfigFileMirage>.Config.Settings;
                // No settings or meter list gives an empty result; signals with no configured
                // channel are dropped.
                if (settings == null || settings.meterSignals == null)
                    return new DataChannel[0];
                return settings.meterSignals
                    .Select(ms => ConfigFile<ConfigFileDataChannels>.Config.GetChannel(ms.dataSignal))
                    .Where(ch => ch != null).ToList();
            }
        }

        /// <summary>
        /// Posting to the message loop runs the action after ItemCheck returns; without a handle it
        /// runs at once.
        /// </summary>
        void BeginInvokeIfCreated(Action action)
        {
            // ItemCheck fires before the check state changes
            if (IsHandleCreated) BeginInvoke(action);
            else action();
        }

        protected void RaiseMirageSettingsChanged()
        {
            if (ConfigFile<ConfigFileMirage>.Config.Settings != null)
                MirageSettingsChanged?.Invoke(ConfigFile<ConfigFileMirage>.Config.Settings);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // the panel shows and hides this window; closing only hides it
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Canceling keeps the window and its state; closes for other reasons, such as
                // application exit, go ahead.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        #region IRealtimeComponent Members

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
        }

        public void LoadRTEvents()
        {
            ConfigFileDataChannels.DataChannelsChanged += LoadChannels;
            LoadChannels();
            RaiseMirageSettingsChanged();
        }

        public void UnloadRTEvents()
        {
            ConfigFileDataChannels.DataChannelsChanged -= LoadChannels;
        }

        void LoadChannels()
        {
            // Signals are compared ignoring case, so "CAFM" and "cafm" count as the same channel.
            var selected = new HashSet<string>(AcqChannels.Select(ch => ch.DataSignal), StringComparer.InvariantCultureIgnoreCase);
            clbChannels.Items.Clear();
            // Only enabled channels are listed; a checked channel that is no longer enabled drops
            // out of the selection.
            foreach (var ch in ConfigFile<ConfigFileDataChannels>.Config.Channels.Cast<DataChannel>().Where(ch => ch.Enabled))
                clbChannels.Items.Add(ch, selected.Contains(ch.DataSignal));
        }

        #endregion

        #region IRegistryPersistence Members

        public void RegistrySaveState()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + RegistryPath))
            {
                // Signals are joined with ";", e.g. "cafm;height".
                Program.RegSet(rk, "channels", string.Join(";", AcqChannels.Select(ch => ch.DataSignal)));
                Program.RegSet(rk, "alternateSweep", AlternateSweepDirection);
                Program.RegSet(rk, "attenuation", Attenuation);
            }
        }

        public void RegistryRestoreState()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + RegistryPath))
            {
                // Empty entries are skipped, so an empty or missing value checks nothing.
                var signals = new HashSet<string>(Program.RegGet(rk, "channels", "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), StringComparer.InvariantCultureIgnoreCase);
                // The list must hold the channels before the stored selection can be applied to
                // it.
                if (clbChannels.Items.Count == 0)
                    LoadChannels();
                // Each listed channel ends up checked only if its signal was stored; stored
                // signals with no listed channel are ignored.
                for (int i = 0; i < clbChannels.Items.Count; ++i)
                    clbChannels.SetItemChecked(i, signals.Contains(((DataChannel)clbChannels.Items[i]).DataSignal));
                // A missing or unparsable value leaves the option off.
                AlternateSweepDirection = bool.TryParse(Program.RegGet(rk, "alternateSweep", "False"), out bool alt) && alt;
                Attenuation = bool.TryParse(Program.RegGet(rk, "attenuation", "False"), out bool att) && att;
            }
        }

        #endregion
    }
}
