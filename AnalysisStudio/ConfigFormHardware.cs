/*
 * Edits the hardware config object held by the config file through a dialog. The constructor takes
 * that object and fills the system and laser drop-downs with every value of their enums. Load
 * copies the object's values into the controls. Closing with OK checks that all four port boxes
 * are filled, writes the controls back onto the same object and serializes it. Each acquisition
 * option is stored as a string with three states: a blank string shows as an indeterminate box
 * (controller default), and any other string is parsed as on or off. Any error while saving
 * cancels the close and shows a message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Config;

namespace AnalysisStudio
{
    /// <summary>
    /// Setup > Hardware Configuration: the system type, the laser, the serial ports and the acquisition options of Hardware.config.
    /// </summary>
    public partial class ConfigFormHardware : Form
    {
        /// <summary>
        /// This is a reference to the config object, not a copy, so every assignment in the closing
        /// handler changes it directly.
        /// </summary>
        private ConfigFileHardware m_configFile;

        public ConfigFormHardware()
        {
            InitializeComponent();

            m_configFile = ConfigFile<ConfigFileHardware>.Config;

            // The items are boxed enum values, so setting SelectedItem to an enum on load selects
            // the matching item, and SelectedItem casts back to the enum on save.
            m_cbSystem.Items.AddRange(Enum.GetValues(typeof(SystemConfig)).Cast<object>().ToArray());
            m_cbLaser.Items.AddRange(Enum.GetValues(typeof(Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType)).Cast<object>().ToArray());

            this.Load += new EventHandler(ConfigFormHardware_Load);
            this.FormClosing += new FormClosingEventHandler(ConfigFormHardware_FormClosing);
        }

        /// <summary> An option check box: indeterminate when the file leaves the option to the controller's default. </summary>
        private static void LoadOption(CheckBox cb, string strEnable)
        {
            // A null, empty or whitespace string means the file leaves the option unset.
            if (string.IsNullOrWhiteSpace(strEnable))
                cb.CheckState = CheckState.Indeterminate;
            else
                cb.CheckState = ConfigFile<ConfigFileHardware>.ParseEnable(strEnable) ? CheckState.Checked : CheckState.Unchecked;
        }

        private static string SaveOption(CheckBox cb)
        {
            // This mirrors LoadOption: a checked box gives "true", an unchecked box gives "false",
            // and an indeterminate box gives null.
            switch (cb.CheckState)
            {
                case CheckState.Checked:
                    return "true";
                case CheckState.Unchecked:
                    return "false";
                default:
                    // Null leaves the option unset, so the controller default applies.
                    return null;
            }
        }

        private void ConfigFormHardware_Load(object sender, EventArgs e)
        {
            try
            {
                m_cbSystem.SelectedItem = m_configFile.System;
                m_cbLaser.SelectedItem = m_configFile.Laser;
                // A missing port entry shows as an empty box instead of throwing.
                m_tbControllerPort.Text = m_configFile.ControllerPort?.Port ?? string.Empty;
                m_tbStagePort.Text = m_configFile.StagePort?.Port ?? string.Empty;
                m_tbLaserPort.Text = m_configFile.LaserPort?.Port ?? string.Empty;
                m_tbPowerMeterPort.Text = m_configFile.PowerMeterPort?.Port ?? string.Empty;

                LoadOption(m_chkNanoTA, m_configFile.enableNanoTAStr);
                LoadOption(m_chkSweep, m_configFile.enableSweepStr);
                LoadOption(m_chkForce, m_configFile.enableForceStr);
                LoadOption(m_chkNuDMA, m_configFile.enableNuDMAStr);
                LoadOption(m_chkLCR, m_configFile.enableLCRStr);
                LoadOption(m_chkAFMIR, m_configFile.enableAFMIRStr);
                LoadOption(m_chkSNOM, m_configFile.enableSNOMStr);
                LoadOption(m_chkBroadbandFTIR, m_configFile.enableBroadbandFTIRStr);
            }
            catch (Exception ex)
            {
                // The load error is wrapped with context and reported, and the form still opens
                // with whatever was filled in before the error.
                Program.ShowErrorMessage(new Exception("An error occurred while loading the hardware configuration file.", ex), "Configuration Error");
            }
        }

        private void ConfigFormHardware_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK saves; any other close keeps the file as it is.
            if (DialogResult.OK != this.DialogResult)
                return;

            try
            {
                var ports = new[] { m_tbControllerPort, m_tbStagePort, m_tbLaserPort, m_tbPowerMeterPort };
                // The boxes are checked in the order listed, and the first blank one is reported
                // using its Tag as the name. For example, a blank stage port gives "The stage port
                // may not be empty."
                var empty = ports.FirstOrDefault(tb => string.IsNullOrWhiteSpace(tb.Text));
                if (empty != null)
                {
                    throw new ArgumentException(string.Format("The {0} may not be empty.", empty.Tag));
                }

                // If nothing is selected, unboxing a null SelectedItem throws. The catch below
                // handles it and the close is cancelled.
                m_configFile.System = (SystemConfig)m_cbSystem.SelectedItem;
                // The port assignments that follow create a SerialPortConfig when none exists,
                // then store the trimmed text in it.
                m_configFile.Laser = (Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType)m_cbLaser.SelectedItem;
                (m_configFile.ControllerPort = m_configFile.ControllerPort ?? new SerialPortConfig()).Port = m_tbControllerPort.Text.Trim();
                (m_configFile.StagePort = m_configFile.StagePort ?? new SerialPortConfig()).Port = m_tbStagePort.Text.Trim();
                (m_configFile.LaserPort = m_configFile.LaserPort ?? new SerialPortConfig()).Port = m_tbLaserPort.Text.Trim();
                (m_configFile.PowerMeterPort = m_configFile.PowerMeterPort ?? new SerialPortConfig()).Port = m_tbPowerMeterPort.Text.Trim();

                m_configFile.enableNanoTAStr = SaveOption(m_chkNanoTA);
                m_configFile.enableSweepStr = SaveOption(m_chkSweep);
                m_configFile.enableForceStr = SaveOption(m_chkForce);
                m_configFile.enableNuDMAStr = SaveOption(m_chkNuDMA);
                m_configFile.enableLCRStr = SaveOption(m_chkLCR);
                m_configFile.enableAFMIRStr = SaveOption(m_chkAFMIR);
                m_configFile.enableSNOMStr = SaveOption(m_chkSNOM);
                // Unlike the other options, an indeterminate broadband nano-FTIR box is saved as
                // "false" instead of being left unset.
                m_configFile.enableBroadbandFTIRStr = SaveOption(m_chkBroadbandFTIR) ?? "false";

                // Serialize writes out all of the object's values, including any not edited on
                // this form.
                ConfigFile<ConfigFileHardware>.Serialize();
            }
            catch (Exception ex)
            {
                // The dialog stays open after an error, so the user can correct the entries or
                // cancel.
                e.Cancel = true;
                Program.ShowErrorMessage(ex, "Configuration Error");
            }
        }
    }
}
