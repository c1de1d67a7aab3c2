/*
 * Edits an AFM automation settings object in place. The constructor keeps the object passed in,
 * the Load handler copies each stored setting into its control, and each control's change handler
 * writes its value straight back to that same object, so changes reach it as they are made rather
 * than when OK or Cancel is pressed. The Metric checkbox decides which of two stored tapping
 * setpoints the setpoint box edits, and in which units.
 */
using System;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public partial class ConfigFormAFMAutomation : Form
    {
        #region Class Variables

        private System.ComponentModel.IContainer components;
        private GroupBox m_gbSystem; 
        private Label label2;
        private ComboBox m_cbAFM;
        private GroupBox m_gbNanoTAContact;
        private CheckBox m_chkEnableAFMAutomation;
        private Button m_btnCancel;
        private Button m_btnOK;
        private Label label4;
        private Lorvovia.Metric.DataTextBox m_tbTappingSetpoint;
        private CheckBox m_chkKeepFeedbackOn;
        private GroupBox m_gbNanoTATapping;
        private CheckBox m_chkTappingSetpointMetric;
        private Label label1;
        private ComboBox m_cbTappingSetpointSendPrefix;

        Lorvovia.Config.ConfigFileAFMAutomation m_configFile;
        #endregion

        /// <summary>
        /// Handlers are attached after InitializeComponent because the setpoint box must already
        /// exist, and Load must be hooked before the form is shown.
        /// </summary>
        public ConfigFormAFMAutomation(Lorvovia.Config.ConfigFileAFMAutomation configFile)
        {
            InitializeComponent();

            // Store the pointer to the config file
            m_configFile = configFile;

            Load += new EventHandler(ConfigFormAFMAutomation_Load);
            FormClosing += new FormClosingEventHandler(ConfigFormAFMAutomation_FormClosing);
            m_tbTappingSetpoint.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbTappingSetpoint_ValueUpdated);
        }

        private void ConfigFormAFMAutomation_Load(object sender, EventArgs e)
        {
            // On a drop-down list, setting Text selects the matching item, which raises
            // SelectedIndexChanged and writes the same name back to the config.
            m_cbAFM.Text = m_configFile.System.AFM;
            m_chkKeepFeedbackOn.Checked = m_configFile.NanoTA.KeepFeedbackOn;
            // The plain setpoint is loaded first; if the next line checks Metric, its handler
            // replaces this with TappingMetricSetpoint in the metric units.
            m_tbTappingSetpoint.Value = m_configFile.NanoTA.TappingSetpoint;
            m_chkTappingSetpointMetric.Checked = m_configFile.NanoTA.TappingSetpointUseMetric;
            // Index 0 is Millivolts and 1 is Volts, in the designer's item order; the manager
            // reads 0 as milli.
            m_cbTappingSetpointSendPrefix.SelectedIndex = m_configFile.NanoTA.TappingSetpointInputFormat;
            // The designer starts this box checked, so only a stored false raises CheckedChanged
            // and disables the system and contact groups.
            m_chkEnableAFMAutomation.Checked = m_configFile.AutomationEnabled;
        }

        private void ConfigFormAFMAutomation_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void m_cbAFM_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_configFile.System.AFM = m_cbAFM.Text;
        }

        private void m_chkKeepFeedbackOn_CheckedChanged(object sender, EventArgs e)
        {
            m_configFile.NanoTA.KeepFeedbackOn = m_chkKeepFeedbackOn.Checked;
        }

        /// <summary>
        /// Writes to whichever stored setpoint matches the current unit mode, so the metric and
        /// plain values never overwrite each other.
        /// </summary>
        private void m_tbTappingSetpoint_ValueUpdated()
        {
            if (m_chkTappingSetpointMetric.Checked)
            {
                m_configFile.NanoTA.TappingMetricSetpoint = m_tbTappingSetpoint.Value;
            }
            else
            {
                m_configFile.NanoTA.TappingSetpoint = m_tbTappingSetpoint.Value;
            }
        }

        private void m_chkEnableAFMAutomation_CheckedChanged(object sender, EventArgs e)
        {
            bool enableAFMAutomation = m_chkEnableAFMAutomation.Checked;
            m_configFile.AutomationEnabled = enableAFMAutomation;
            m_gbSystem.Enabled = enableAFMAutomation;
            m_gbNanoTAContact.Enabled = enableAFMAutomation;
        }

        /// <summary>
        /// Metric and Prefix are set before Value so the stored number is shown in the new unit,
        /// e.g. checked gives PeakToPeak with micro and loads TappingMetricSetpoint.
        /// </summary>
        private void m_chkTappingSetpointMetric_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkTappingSetpointMetric.Checked)
            {
                m_tbTappingSetpoint.Metric = Lorvovia.Metric.Metric.PeakToPeak;
                m_tbTappingSetpoint.Prefix = Lorvovia.Metric.Prefix.micro;
                m_tbTappingSetpoint.Value = m_configFile.NanoTA.TappingMetricSetpoint;
            }
            else
            {
                m_tbTappingSetpoint.Metric = Lorvovia.Metric.Metric.Volt;
                m_tbTappingSetpoint.Prefix = Lorvovia.Metric.Prefix.none;
                m_tbTappingSetpoint.Value = m_configFile.NanoTA.TappingSetpoint;
            }
            m_configFile.NanoTA.TappingSetpointUseMetric = m_chkTappingSetpointMetric.Checked;
            m_tbTappingSetpoint.UpdateValue();
        }

        private void m_cbTappingSetpointSendPrefix_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_configFile.NanoTA.TappingSetpointInputFormat = m_cbTappingSetpointSendPrefix.SelectedIndex;
        }
    }
}
