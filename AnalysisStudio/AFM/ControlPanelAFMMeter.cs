/*
 * Shows live readings for four user-chosen data channels and passes on focus-position changes,
 * refreshing ten times a second from a WinForms timer. LoadRTDirector must run first: it supplies
 * the director and its AFM real-time manager and fills the channel lists. LoadRTEvents then hooks
 * the configuration events and starts the timer, and UnloadRTEvents detaches them. Each combo box
 * selection is passed by slot index (0–3) to the manager's SetMeterChannel, and each tick reads
 * MeterValue(i) back into the matching label. Selections are kept by display text under the
 * current user's registry, per system and laser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Utilities;
using AnalysisStudio.Actuators;
using AnalysisStudio.Hardware;
using Microsoft.Win32;

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// This control panel auto-updates real-time readings for data inputs and focus positions.
    /// Users can also select the displayed data channels.
    /// </summary>
    public partial class ControlPanelAFMMeter : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Set only by LoadRTDirector. LoadRTEvents and UnloadRTEvents dereference it, so
        /// LoadRTDirector must run before either of them.
        /// </summary>
        DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// AFM manager taken from the director. It holds the slot channel assignments, their colors
        /// and the live values this panel shows.
        /// </summary>
        private ManagerRealTimeAFM m_rtManager = null;
        System.Windows.Forms.Timer m_meterTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Last focus position passed on. It starts at 0, so the first tick with a nonzero reading
        /// fires FireFocusChanged.
        /// </summary>
        double m_focusPosition;
        /// <summary>
        /// True until the Load event. The channel handlers return early while it is set, so
        /// selections made while the lists are first filled don't reach the manager.
        /// </summary>
        private bool isLoading = true;

        public ControlPanelAFMMeter() : base()
        {
            InitializeComponent();
        }

        #region IRealtimeComponent

        /// <summary>
        /// Builds a new array on every access, always in slot order 1–4. The array position is also
        /// the meter index given to the manager.
        /// </summary>
        ComboBox[] cbSignal
        {
            get { return new ComboBox[] { m_cbSignal1, m_cbSignal2, m_cbSignal3, m_cbSignal4 }; }
        }

        /// <summary>
        /// Same slot order as cbSignal, so vals[i] shows the reading for cbSignal[i].
        /// </summary>
        Label[] lblSignalValue
        {
            get { return new Label[] { m_lblSignal1Value, m_lblSignal2Value, m_lblSignal3Value, m_lblSignal4Value }; }
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            this.m_rtManager = this.rtDirector.AFM;
            this.UpdateChannelOptions();
        }

        public void LoadRTEvents()
        {
            rtDirector.FinalizeInit += this.rtDirector_FinalizeInit;
            ConfigFileDataChannels.DataChannelsChanged += this.Config_DataChannelsChanged;

            ConfigFileHardware.AdminModeChanged += this.Config_AdminModeChanged;

            // Update Meter (10x/s)
            m_meterTimer.Tick += this.m_meterTimer_Tick;
            m_meterTimer.Interval = 100;
            m_meterTimer.Start();
        }

        public void UnloadRTEvents()
        {
            rtDirector.FinalizeInit -= this.rtDirector_FinalizeInit;
            ConfigFileDataChannels.DataChannelsChanged -= this.Config_DataChannelsChanged;
            
            m_meterTimer.Stop();
            m_meterTimer.Tick -= this.m_meterTimer_Tick;
        }

        /// <summary>
        /// Path is {RegKeyString}\IRMeter\{System}\{LaserName}, with "default" when LaserName is
        /// null, so each system and laser pair keeps its own selections.
        /// </summary>
        private string LocalRegistryKey
        {
            get { return string.Format(@"{0}\{1}\{2}\{3}", Program.RegKeyString, "IRMeter", ConfigFile<ConfigFileHardware>.Config.System.ToString(), ConfigFile<ConfigFileHardware>.Config.LaserName ?? "default"); }
        }

        #endregion

        #region IRegistryPersistence

        public void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
            {
                for (int i = 0; i < cbSignal.Length; i++)
                {
                    // Stores each slot's display text as Signal1..Signal4. For
                    // AFMMeterChannelLabel entries this text is the Label.
                    key.SetValue(string.Format("Signal{0}", i + 1), cbSignal[i].SelectedItem.ToString());
                }
            }
        }

        public void RegistryRestoreState()
        {
            try
            {
                // CreateSubKey opens or creates the key. On a first run the values are absent, so
                // every slot gets the disabled channel's DataSignal default.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
                {
                    for (int i = 0; i < cbSignal.Length; i++)
                    {
                        // Assigning Text on a DropDownList selects the item with matching text.
                        // Any exception is swallowed and the current selections stay.
                        cbSignal[i].Text = key.GetValue(string.Format("Signal{0}", i + 1), DataChannel.DisabledChannel.DataSignal).ToString();
                    }
                }
            }
            catch
            {}
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds every combo box list in this order: the disabled entry, the configured data
        /// channels, analog inputs and enabled sensors. In admin mode it adds a separator, the
        /// actuators and the alignment laser's power control when that laser is an EZ17 IO type.
        /// Selection is restored by display text and falls back to index 0, the disabled entry.
        /// </summary>
        private void UpdateChannelOptions()
        {
            foreach (ComboBox cb in cbSignal)
            {
                // BeginUpdate stops repainting for each added item. EndUpdate sits in finally so
                // painting resumes even if a source throws.
                cb.BeginUpdate();
                try
                {
                    // Save off the currently selected item.
                    object selected = cb.SelectedItem;

                    cb.Items.Clear();
                    cb.Items.Add(new AFMMeterChannelLabel(DataChannel.DisabledChannel.DataSignal, DataChannel.DisabledChannel.Label));
                    // Null collections are replaced by empty ones, so a missing config adds no
                    // items instead of failing.
                    cb.Items.AddRange((ConfigFile<ConfigFileDataChannels>.Config.Channels ?? new AXDCollection<DataChannel>()).Select(item => new AFMMeterChannelLabel(item.DataSignal, item.Label)).ToArray());

                    // Analog Inputs
                    cb.Items.AddRange((AnalogInput.GetAllInputs() ?? new AnalogInputConfig[] { }).ToArray());
                    cb.Items.AddRange((ConfigFile<ConfigFileHardware>.Config.sensorConfigs ?? new SensorConfig[] { }).Where(sensor => sensor.IsEnabled).ToArray());

                    // Actuators (admin only)
                    if (ConfigFile<ConfigFileHardware>.Config.AdminMode)
                    {
                        // The separator carries the disabled DataSignal as its DataType.
                        AFMMeterChannelLabel separatorLine = new AFMMeterChannelLabel(DataChannel.DisabledChannel.DataSignal, "-----------------");
                        cb.Items.Add(separatorLine);
                        cb.Items.AddRange((rtDirector.Actuators.GetActuators() ?? new IActuator[] { }).ToArray());

                        if (rtDirector.NanoIR != null)
                        {
                            AlignmentLaserControlEZ17IO sourcePowerIO = rtDirector.NanoIR.AlignmentLaser as AlignmentLaserControlEZ17IO;
                            if (sourcePowerIO != null)
                            {
                                cb.Items.Add(sourcePowerIO.PowerControl as IActuator);
                            }
                        }
                    }

                    if (selected != null)
                    {
                        int index = cb.FindStringExact(selected.ToString());
                        // Items.Clear reset the index, so this assignment raises
                        // SelectedIndexChanged. That handler passes the item on to the manager
                        // once loading is over.
                        cb.SelectedIndex = ((index >= 0) ? index : 0);
                    }
                    else
                    {
                        cb.SelectedIndex = 0;
                    }
                }
                finally
                {
                    cb.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Updates all four labels under suspended layout, so the table reflows once per tick.
        /// </summary>
        private void UpdateMeterDisplay()
        {
            ComboBox[] sigs = cbSignal;
            Label[] vals = lblSignalValue;
            tableLayoutPanel2.SuspendLayout();
            try
            {
                for (int i = 0; i < sigs.Length; i++)
                {
                    // A slot whose text equals the disabled DataSignal shows "-" without querying
                    // the manager. Every other slot shows MeterValue(i).String.
                    vals[i].Text = DataChannel.DisabledChannel.DataSignal == sigs[i].Text ? "-" : m_rtManager.MeterValue(i).String;
                }
            }
            catch
            {
                // Any failure writes "err" to all four labels, including ones already updated this
                // tick.
                for (int i = 0; i < vals.Length; i++)
                {
                    vals[i].Text = "err";
                }
            }
            finally
            {
                tableLayoutPanel2.ResumeLayout(false);
                tableLayoutPanel2.PerformLayout();
            }
        }

        private void UpdateFocusDisplays()
        {
            // FireFocusChanged fires only when the value differs from the cached one, so listeners
            // hear once per change rather than every 100 ms.
            double focusPosition = m_rtManager.FocusPosition;
            if (focusPosition != m_focusPosition)
            {
                m_focusPosition = focusPosition;
                if (m_rtManager != null)
                {
                    m_rtManager.FireFocusChanged(m_focusPosition);
                }
            }
        }

        private void RefreshMeterChannels()
        {
            // Calling the handlers directly with null arguments re-sends each slot's current item
            // and color to the manager. Before Load they still return early.
            this.m_cbSignal1_SelectedIndexChanged(null, null);
            this.m_cbSignal2_SelectedIndexChanged(null, null);
            this.m_cbSignal3_SelectedIndexChanged(null, null);
            this.m_cbSignal4_SelectedIndexChanged(null, null);
        }

        #endregion

        #region Event handlers

        private void ControlPanelAFMMeter_Load(object sender, EventArgs e)
        {
            // From here on, selection changes reach the manager.
            this.isLoading = false;
        }

        private void rtDirector_FinalizeInit()
        {
            try
            {
                // Sends the current selections first, then rebuilds the lists. Index changes
                // during the rebuild send them again.
                this.RefreshMeterChannels();
                this.UpdateChannelOptions();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "AFM Meter Error");
            }
        }

        private void Config_DataChannelsChanged()
        {
            try
            {
                // Records each slot's text before the rebuild, so each slot can be matched by name
                // against the new list.
                List<string> oldSelectedChannels = new List<string>();
                foreach (var cb in cbSignal)
                {
                    oldSelectedChannels.Add(cb.Text);
                }

                this.UpdateChannelOptions();

                for (int i = 0; i < cbSignal.Length; i++)
                {
                    try
                    {
                        int index = cbSignal[i].FindStringExact(oldSelectedChannels[i]);
                        // A match at index 0 and no match both end on index 0, the disabled entry.
                        cbSignal[i].SelectedIndex = ((index > 0) ? index : 0);
                    }
                    catch
                    {
                        cbSignal[i].SelectedIndex = 0;
                    }
                }
            }
            catch { }
        }

        private void Config_AdminModeChanged(bool adminMode)
        {
            // Admin mode adds or removes the actuator section, so the lists must be rebuilt.
            this.UpdateChannelOptions();
        }

        private void m_meterTimer_Tick(object sender, EventArgs e)
        {
            UpdateMeterDisplay();
            UpdateFocusDisplays();
        }

        private void m_cbSignal1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isLoading || this.DesignMode) return;
            try
            {
                m_rtManager.SetMeterChannel(0, m_cbSignal1.SelectedItem);
                // The label color follows the channel the manager assigned to slot 0.
                lblSignalValue[0].ForeColor = m_rtManager.MeterColor[0];
            }
            catch (Exception ex)
            {
                // On failure the label turns LightGray, the same as its background, which hides
                // the slot's value. The error message is shown afterwards.
                try { lblSignalValue[0].ForeColor = System.Drawing.Color.LightGray; }
                catch { }
                Program.ShowErrorMessage(ex, "Channel Error");
            }
        }

        private void m_cbSignal2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isLoading || this.DesignMode) return;
            try
            {
                m_rtManager.SetMeterChannel(1, m_cbSignal2.SelectedItem);
                lblSignalValue[1].ForeColor = m_rtManager.MeterColor[1];
            }
            catch (Exception ex)
            {
                try { lblSignalValue[1].ForeColor = System.Drawing.Color.LightGray; }
                catch { }
                Program.ShowErrorMessage(ex, "Channel Error");
            }
        }

        private void m_cbSignal3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isLoading || this.DesignMode) return;
            try
            {
                m_rtManager.SetMeterChannel(2, m_cbSignal3.SelectedItem);
                lblSignalValue[2].ForeColor = m_rtManager.MeterColor[2];
            }
            catch (Exception ex)
            {
                try { lblSignalValue[2].ForeColor = System.Drawing.Color.LightGray; }
                catch { }
                Program.ShowErrorMessage(ex, "Channel Error");
            }
        }

        private void m_cbSignal4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isLoading || this.DesignMode) return;
            try
            {
                m_rtManager.SetMeterChannel(3, m_cbSignal4.SelectedItem);
                lblSignalValue[3].ForeColor = m_rtManager.MeterColor[3];
            }
            catch (Exception ex)
            {
                try { lblSignalValue[3].ForeColor = System.Drawing.Color.LightGray; }
                catch { }
                Program.ShowErrorMessage(ex, "Channel Error");
            }
        }

        #endregion
        
        /// <summary>
        /// EnableInput calls, such as those from LocalExtensions, leave this panel unchanged.
        /// </summary>
        public override void EnableInput(bool bEnable)
        {
            // Read only control panel
        }
    }

    /// <summary>
    /// Combo box entry pairing a data signal with its display label. ToString returns Label, so the
    /// list shows it and FindStringExact, Text assignment and the registry all match on it.
    /// </summary>
    public class AFMMeterChannelLabel
    {
        public string DataType = "";
        public string Label = "";

        public AFMMeterChannelLabel(string datatype, string label)
        {
            this.DataType = datatype;
            this.Label = label;
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
