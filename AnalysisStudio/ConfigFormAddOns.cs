/*
 * Edits, in place, the add-on settings object passed to the constructor. It has three sections
 * (before heating, before cooling, after cooling), each with an enable flag, an executable path
 * and a timeout, plus a master enable flag shown as an inverted "disable" checkbox. The Load
 * handler copies the object into the controls. After that, the checkbox, browse and timeout
 * handlers write each change straight back to that same object, and the closing handler copies the
 * typed file names. No separate copy is kept, so the object holds every edit whichever button
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio
{
    /// <summary>
    /// Dialog for the add-on executables run around heating and cooling.
    /// </summary>
    public class ConfigFormAddOns : System.Windows.Forms.Form
    {
        /// <summary>
        /// Caller-owned settings object, stored in the constructor and read and written by every
        /// handler below; it is dereferenced without checks, so it must not be null.
        /// </summary>
        ConfigFileAddOns m_configFile;//configurable instrument settings

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// In the designer code all three groups start disabled and the master disable checkbox
        /// starts checked, so until Load runs the form shows a disabled configuration.
        /// </summary>
        private System.Windows.Forms.GroupBox m_grpBeforeHeating;
        private System.Windows.Forms.CheckBox m_cbBeforeHeatingEnabled;
        private System.Windows.Forms.TextBox m_tbBeforeHeatingFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnBeforeHeatingFileSelect;
        private Lorvovia.Metric.DataTextBox m_tbBeforeHeatingTimeout;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.GroupBox m_grpBeforeCooling;
        private System.Windows.Forms.Button m_btnBeforeCoolingFileSelect;
        private Lorvovia.Metric.DataTextBox m_tbBeforeCoolingTimeout;
        private System.Windows.Forms.CheckBox m_cbBeforeCoolingEnabled;
        private System.Windows.Forms.TextBox m_tbBeforeCoolingFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox m_grpAfterCooling;
        private System.Windows.Forms.Button m_btnAfterCoolingFileSelect;
        private Lorvovia.Metric.DataTextBox m_tbAfterCoolingTimeout;
        private System.Windows.Forms.CheckBox m_cbAfterCoolingEnabled;
        private System.Windows.Forms.TextBox m_tbAfterCoolingFileName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Inverted master switch: checked means the configuration's Enabled flag is false.
        /// </summary>
        private System.Windows.Forms.CheckBox m_cbDisableAddOns;
        //************************************************************************
        public ConfigFormAddOns(Lorvovia.Config.ConfigFileAddOns configFile)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_configFile = configFile;
            this.Load += new EventHandler(ConfigFormAddOns_Load);
            this.FormClosing += new FormClosingEventHandler(ConfigFormAddOns_FormClosing);
            // Timeout handlers are hooked here, while the CheckedChanged and Click handlers are
            // wired inside InitializeComponent.
            m_tbBeforeHeatingTimeout.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbBeforeHeatingTimeout_ValueUpdated);
            m_tbBeforeCoolingTimeout.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbBeforeCoolingTimeout_ValueUpdated);
            m_tbAfterCoolingTimeout.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbAfterCoolingTimeout_ValueUpdated);
        }
        //************************************************************************
        private void ConfigFormAddOns_Load(object sender, System.EventArgs e)
        {
            // Group enablement is set straight from the master flag because the disable checkbox's
            // handler may not fire at the end of Load.
            m_grpBeforeHeating.Enabled = m_configFile.Enabled;
            // Assigning Checked raises CheckedChanged only when the value differs from the
            // designer's unchecked state; that handler then writes the same value back to the
            // config.
            m_cbBeforeHeatingEnabled.Checked = m_configFile.BeforeHeating.Enabled;
            m_tbBeforeHeatingFileName.Text = m_configFile.BeforeHeating.FileName;
            m_tbBeforeHeatingTimeout.Value = m_configFile.BeforeHeating.Timeout;
            // Called explicitly because when the checkbox stays unchecked no event fires, and the
            // child controls would keep their designer state.
            UpdateEnableStateBeforeHeating();

            m_grpBeforeCooling.Enabled = m_configFile.Enabled;
            m_cbBeforeCoolingEnabled.Checked = m_configFile.BeforeCooling.Enabled;
            m_tbBeforeCoolingFileName.Text = m_configFile.BeforeCooling.FileName;
            m_tbBeforeCoolingTimeout.Value = m_configFile.BeforeCooling.Timeout;
            UpdateEnableStateBeforeCooling();

            m_grpAfterCooling.Enabled = m_configFile.Enabled;
            m_cbAfterCoolingEnabled.Checked = m_configFile.AfterCooling.Enabled;
            m_tbAfterCoolingFileName.Text = m_configFile.AfterCooling.FileName;
            m_tbAfterCoolingTimeout.Value = m_configFile.AfterCooling.Timeout;
            UpdateEnableStateAfterCooling();

            // Set last. With the config enabled, this unchecks the box, and its handler re-enables
            // the groups and writes Enabled = true back. With the config disabled, the box is
            // already checked, nothing fires, and the groups keep the false assigned above.
            m_cbDisableAddOns.Checked = !m_configFile.Enabled;
        }
        //************************************************************************
        private void ConfigFormAddOns_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, OK or Cancel, because typed file names reach the config only
            // here; browsed names, enable flags and timeouts were already written as they changed.
            m_configFile.BeforeHeating.FileName = m_tbBeforeHeatingFileName.Text;
            m_configFile.BeforeCooling.FileName = m_tbBeforeCoolingFileName.Text;
            m_configFile.AfterCooling.FileName = m_tbAfterCoolingFileName.Text;      
        }
        //************************************************************************
        private void UpdateEnableStateBeforeHeating()
        {
            // Only the children are toggled; the group itself follows the master switch, and a
            // disabled group leaves its children unusable whatever this sets.
            bool enabled = m_cbBeforeHeatingEnabled.Checked;
            m_tbBeforeHeatingFileName.Enabled = enabled;
            m_btnBeforeHeatingFileSelect.Enabled = enabled;
            m_tbBeforeHeatingTimeout.Enabled = enabled;
        }
        //************************************************************************
        private void m_cbBeforeHeatingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also fires during Load, where it writes back the value just read from the config.
            UpdateEnableStateBeforeHeating();
            m_configFile.BeforeHeating.Enabled = m_cbBeforeHeatingEnabled.Checked;
        }
        //************************************************************************
        private void m_btnBeforeHeatingFileSelect_Click(object sender, System.EventArgs e)
        {
            // The filter lists only .exe files; if the dialog is cancelled, both the text box and
            // the config keep their previous path.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "(*.exe)|*.exe";
            dlg.Title = "Open add on executable";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Writes both the text box and the config so the path is stored even if the
                // closing handler were skipped; the closing handler later writes the same text
                // again.
                m_tbBeforeHeatingFileName.Text = dlg.FileName;
                m_configFile.BeforeHeating.FileName = dlg.FileName;
            }
        }
        //************************************************************************
        private void m_tbBeforeHeatingTimeout_ValueUpdated()
        {
            // Copies the control's value into the config on each update; the designer limits it to
            // 0 through 1e9 seconds with a default of 100, which Load overwrites.
            m_configFile.BeforeHeating.Timeout = m_tbBeforeHeatingTimeout.Value;
        }
        //************************************************************************
        private void UpdateEnableStateBeforeCooling()
        {
            // Same rule as the before-heating section: children follow this section's checkbox,
            // and the group follows the master switch.
            bool enabled = m_cbBeforeCoolingEnabled.Checked;
            m_tbBeforeCoolingFileName.Enabled = enabled;
            m_btnBeforeCoolingFileSelect.Enabled = enabled;
            m_tbBeforeCoolingTimeout.Enabled = enabled;
        }
        //************************************************************************
        private void m_cbBeforeCoolingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateEnableStateBeforeCooling();
            // Stores the checkbox state immediately, so it is kept even when the dialog is
            // cancelled.
            m_configFile.BeforeCooling.Enabled = m_cbBeforeCoolingEnabled.Checked;
        }
        //************************************************************************
        private void m_btnBeforeCoolingFileSelect_Click(object sender, System.EventArgs e)
        {
            // Same browse behaviour as the before-heating button, for the before-cooling path.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "(*.exe)|*.exe";
            dlg.Title = "Open add on executable";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_tbBeforeCoolingFileName.Text = dlg.FileName;
                m_configFile.BeforeCooling.FileName = dlg.FileName;
            }
        }
        //************************************************************************
        private void m_tbBeforeCoolingTimeout_ValueUpdated()
        {
            // Runs on each DataTextBox update, including any raised while Load assigns Value.
            m_configFile.BeforeCooling.Timeout = m_tbBeforeCoolingTimeout.Value;
        }
       //************************************************************************
        private void UpdateEnableStateAfterCooling()
        {
            // Children follow the after-cooling checkbox; the group's own state comes from the
            // master switch.
            bool enabled = m_cbAfterCoolingEnabled.Checked;
            m_tbAfterCoolingFileName.Enabled = enabled;
            m_btnAfterCoolingFileSelect.Enabled = enabled;
            m_tbAfterCoolingTimeout.Enabled = enabled;
        }
        //************************************************************************
        private void m_cbAfterCoolingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateEnableStateAfterCooling();
            // Stores the checkbox state immediately, so it is kept even when the dialog is
            // cancelled.
            m_configFile.AfterCooling.Enabled = m_cbAfterCoolingEnabled.Checked;
        }
        //************************************************************************
        private void m_btnAfterCoolingFileSelect_Click(object sender, System.EventArgs e)
        {
            // Same browse behaviour as the other sections, for the after-cooling path.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "(*.exe)|*.exe";
            dlg.Title = "Open add on executable";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_tbAfterCoolingFileName.Text = dlg.FileName;
                m_configFile.AfterCooling.FileName = dlg.FileName;
            }
        }
        //************************************************************************
        private void m_tbAfterCoolingTimeout_ValueUpdated()
        {
            // Same copy-on-update rule as the other two timeouts.
            m_configFile.AfterCooling.Timeout = m_tbAfterCoolingTimeout.Value;
        }
        //************************************************************************
        private void m_cbDisableAddOns_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches set the three groups and the config flag to the inverse of Checked, so
            // after this runs the switch, the groups and the config agree; the per-section flags
            // are left as they are.
            if (m_cbDisableAddOns.Checked)
            {
                m_grpBeforeHeating.Enabled = false;
                m_grpBeforeCooling.Enabled = false;
                m_grpAfterCooling.Enabled = false;
                m_configFile.Enabled = false;
            }
            else
            {
                m_grpBeforeHeating.Enabled = true;
                m_grpBeforeCooling.Enabled = true;
                m_grpAfterCooling.Enabled = true;
                m_configFile.Enabled = true;
            }
        }
        /// <summary>
        /// When called with disposing true, disposes the designer container; the settings object
        /// belongs to the caller and is not disposed here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            this.m_grpBeforeHeating = new System.Windows.Forms.GroupBox();
            this.m_btnBeforeHeatingFileSelect = new System.Windows.Forms.Button();
            this.m_tbBeforeHeatingTimeout = new Lorvovia.Metric.DataTextBox();
            this.m_cbBeforeHeatingEnabled = new System.Windows.Forms.CheckBox();
            this.m_tbBeforeHeatingFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_grpBeforeCooling = new System.Windows.Forms.GroupBox();
            this.m_btnBeforeCoolingFileSelect = new System.Windows.Forms.Button();
            this.m_tbBeforeCoolingTimeout = new Lorvovia.Metric.DataTextBox();
            this.m_cbBeforeCoolingEnabled = new System.Windows.Forms.CheckBox();
            this.m_tbBeforeCoolingFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_grpAfterCooling = new System.Windows.Forms.GroupBox();
            this.m_btnAfterCoolingFileSelect = new System.Windows.Forms.Button();
            this.m_tbAfterCoolingTimeout = new Lorvovia.Metric.DataTextBox();
            this.m_cbAfterCoolingEnabled = new System.Windows.Forms.CheckBox();
            this.m_tbAfterCoolingFileName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbDisableAddOns = new System.Windows.Forms.CheckBox();
            this.m_grpBeforeHeating.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbBeforeHeatingTimeout)).BeginInit();
            this.m_grpBeforeCooling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbBeforeCoolingTimeout)).BeginInit();
            this.m_grpAfterCooling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAfterCoolingTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grpBeforeHeating
            // 
            this.m_grpBeforeHeating.Controls.Add(this.m_btnBeforeHeatingFileSelect);
            this.m_grpBeforeHeating.Controls.Add(this.m_tbBeforeHeatingTimeout);
            this.m_grpBeforeHeating.Controls.Add(this.m_cbBeforeHeatingEnabled);
            this.m_grpBeforeHeating.Controls.Add(this.m_tbBeforeHeatingFileName);
            this.m_grpBeforeHeating.Controls.Add(this.label2);
            this.m_grpBeforeHeating.Controls.Add(this.label1);
            this.m_grpBeforeHeating.Enabled = false;
            this.m_grpBeforeHeating.Location = new System.Drawing.Point(12, 12);
            this.m_grpBeforeHeating.Name = "m_grpBeforeHeating";
            this.m_grpBeforeHeating.Size = new System.Drawing.Size(457, 98);
            this.m_grpBeforeHeating.TabIndex = 0;
            this.m_grpBeforeHeating.TabStop = false;
            this.m_grpBeforeHeating.Text = "Before Heating";
            // 
            // m_btnBeforeHeatingFileSelect
            // 
            this.m_btnBeforeHeatingFileSelect.Location = new System.Drawing.Point(420, 31);
            this.m_btnBeforeHeatingFileSelect.Name = "m_btnBeforeHeatingFileSelect";
            this.m_btnBeforeHeatingFileSelect.Size = new System.Drawing.Size(26, 23);
            this.m_btnBeforeHeatingFileSelect.TabIndex = 5;
            this.m_btnBeforeHeatingFileSelect.Text = "...";
            this.m_btnBeforeHeatingFileSelect.UseVisualStyleBackColor = true;
            this.m_btnBeforeHeatingFileSelect.Click += new System.EventHandler(this.m_btnBeforeHeatingFileSelect_Click);
            // 
            // m_tbBeforeHeatingTimeout
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100D;
            this.m_tbBeforeHeatingTimeout.DataValue = dataValue1;
            this.m_tbBeforeHeatingTimeout.IncrementPercent = 1D;
            this.m_tbBeforeHeatingTimeout.Location = new System.Drawing.Point(66, 59);
            this.m_tbBeforeHeatingTimeout.Name = "m_tbBeforeHeatingTimeout";
            this.m_tbBeforeHeatingTimeout.PrefixRange = null;
            this.m_tbBeforeHeatingTimeout.Size = new System.Drawing.Size(124, 20);
            this.m_tbBeforeHeatingTimeout.TabIndex = 4;
            // 
            // m_cbBeforeHeatingEnabled
            // 
            this.m_cbBeforeHeatingEnabled.AutoSize = true;
            this.m_cbBeforeHeatingEnabled.Location = new System.Drawing.Point(381, 10);
            this.m_cbBeforeHeatingEnabled.Name = "m_cbBeforeHeatingEnabled";
            this.m_cbBeforeHeatingEnabled.Size = new System.Drawing.Size(65, 17);
            this.m_cbBeforeHeatingEnabled.TabIndex = 3;
            this.m_cbBeforeHeatingEnabled.Text = "Enabled";
            this.m_cbBeforeHeatingEnabled.UseVisualStyleBackColor = true;
            this.m_cbBeforeHeatingEnabled.CheckedChanged += new System.EventHandler(this.m_cbBeforeHeatingEnabled_CheckedChanged);
            // 
            // m_tbBeforeHeatingFileName
            // 
            this.m_tbBeforeHeatingFileName.Location = new System.Drawing.Point(66, 33);
            this.m_tbBeforeHeatingFileName.Name = "m_tbBeforeHeatingFileName";
            this.m_tbBeforeHeatingFileName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_tbBeforeHeatingFileName.Size = new System.Drawing.Size(348, 20);
            this.m_tbBeforeHeatingFileName.TabIndex = 2;
            this.m_tbBeforeHeatingFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Timeout";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File Name";
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(161, 324);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(242, 324);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_grpBeforeCooling
            // 
            this.m_grpBeforeCooling.Controls.Add(this.m_btnBeforeCoolingFileSelect);
            this.m_grpBeforeCooling.Controls.Add(this.m_tbBeforeCoolingTimeout);
            this.m_grpBeforeCooling.Controls.Add(this.m_cbBeforeCoolingEnabled);
            this.m_grpBeforeCooling.Controls.Add(this.m_tbBeforeCoolingFileName);
            this.m_grpBeforeCooling.Controls.Add(this.label3);
            this.m_grpBeforeCooling.Controls.Add(this.label4);
            this.m_grpBeforeCooling.Enabled = false;
            this.m_grpBeforeCooling.Location = new System.Drawing.Point(12, 116);
            this.m_grpBeforeCooling.Name = "m_grpBeforeCooling";
            this.m_grpBeforeCooling.Size = new System.Drawing.Size(457, 98);
            this.m_grpBeforeCooling.TabIndex = 6;
            this.m_grpBeforeCooling.TabStop = false;
            this.m_grpBeforeCooling.Text = "Before Cooling";
            // 
            // m_btnBeforeCoolingFileSelect
            // 
            this.m_btnBeforeCoolingFileSelect.Location = new System.Drawing.Point(420, 31);
            this.m_btnBeforeCoolingFileSelect.Name = "m_btnBeforeCoolingFileSelect";
            this.m_btnBeforeCoolingFileSelect.Size = new System.Drawing.Size(26, 23);
            this.m_btnBeforeCoolingFileSelect.TabIndex = 5;
            this.m_btnBeforeCoolingFileSelect.Text = "...";
            this.m_btnBeforeCoolingFileSelect.UseVisualStyleBackColor = true;
            this.m_btnBeforeCoolingFileSelect.Click += new System.EventHandler(this.m_btnBeforeCoolingFileSelect_Click);
            // 
            // m_tbBeforeCoolingTimeout
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 100D;
            this.m_tbBeforeCoolingTimeout.DataValue = dataValue2;
            this.m_tbBeforeCoolingTimeout.IncrementPercent = 1D;
            this.m_tbBeforeCoolingTimeout.Location = new System.Drawing.Point(66, 59);
            this.m_tbBeforeCoolingTimeout.Name = "m_tbBeforeCoolingTimeout";
            this.m_tbBeforeCoolingTimeout.PrefixRange = null;
            this.m_tbBeforeCoolingTimeout.Size = new System.Drawing.Size(124, 20);
            this.m_tbBeforeCoolingTimeout.TabIndex = 4;
            // 
            // m_cbBeforeCoolingEnabled
            // 
            this.m_cbBeforeCoolingEnabled.AutoSize = true;
            this.m_cbBeforeCoolingEnabled.Location = new System.Drawing.Point(381, 10);
            this.m_cbBeforeCoolingEnabled.Name = "m_cbBeforeCoolingEnabled";
            this.m_cbBeforeCoolingEnabled.Size = new System.Drawing.Size(65, 17);
            this.m_cbBeforeCoolingEnabled.TabIndex = 3;
            this.m_cbBeforeCoolingEnabled.Text = "Enabled";
            this.m_cbBeforeCoolingEnabled.UseVisualStyleBackColor = true;
            this.m_cbBeforeCoolingEnabled.CheckedChanged += new System.EventHandler(this.m_cbBeforeCoolingEnabled_CheckedChanged);
            // 
            // m_tbBeforeCoolingFileName
            // 
            this.m_tbBeforeCoolingFileName.Location = new System.Drawing.Point(66, 33);
            this.m_tbBeforeCoolingFileName.Name = "m_tbBeforeCoolingFileName";
            this.m_tbBeforeCoolingFileName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_tbBeforeCoolingFileName.Size = new System.Drawing.Size(348, 20);
            this.m_tbBeforeCoolingFileName.TabIndex = 2;
            this.m_tbBeforeCoolingFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Timeout";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "File Name";
            // 
            // m_grpAfterCooling
            // 
            this.m_grpAfterCooling.Controls.Add(this.m_btnAfterCoolingFileSelect);
            this.m_grpAfterCooling.Controls.Add(this.m_tbAfterCoolingTimeout);
            this.m_grpAfterCooling.Controls.Add(this.m_cbAfterCoolingEnabled);
            this.m_grpAfterCooling.Controls.Add(this.m_tbAfterCoolingFileName);
            this.m_grpAfterCooling.Controls.Add(this.label5);
            this.m_grpAfterCooling.Controls.Add(this.label6);
            this.m_grpAfterCooling.Enabled = false;
            this.m_grpAfterCooling.Location = new System.Drawing.Point(12, 220);
            this.m_grpAfterCooling.Name = "m_grpAfterCooling";
            this.m_grpAfterCooling.Size = new System.Drawing.Size(457, 98);
            this.m_grpAfterCooling.TabIndex = 6;
            this.m_grpAfterCooling.TabStop = false;
            this.m_grpAfterCooling.Text = "After Cooling";
            // 
            // m_btnAfterCoolingFileSelect
            // 
            this.m_btnAfterCoolingFileSelect.Location = new System.Drawing.Point(420, 31);
            this.m_btnAfterCoolingFileSelect.Name = "m_btnAfterCoolingFileSelect";
            this.m_btnAfterCoolingFileSelect.Size = new System.Drawing.Size(26, 23);
            this.m_btnAfterCoolingFileSelect.TabIndex = 5;
            this.m_btnAfterCoolingFileSelect.Text = "...";
            this.m_btnAfterCoolingFileSelect.UseVisualStyleBackColor = true;
            this.m_btnAfterCoolingFileSelect.Click += new System.EventHandler(this.m_btnAfterCoolingFileSelect_Click);
            // 
            // m_tbAfterCoolingTimeout
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000000000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 0;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 100D;
            this.m_tbAfterCoolingTimeout.DataValue = dataValue3;
            this.m_tbAfterCoolingTimeout.IncrementPercent = 1D;
            this.m_tbAfterCoolingTimeout.Location = new System.Drawing.Point(66, 59);
            this.m_tbAfterCoolingTimeout.Name = "m_tbAfterCoolingTimeout";
            this.m_tbAfterCoolingTimeout.PrefixRange = null;
            this.m_tbAfterCoolingTimeout.Size = new System.Drawing.Size(124, 20);
            this.m_tbAfterCoolingTimeout.TabIndex = 4;
            // 
            // m_cbAfterCoolingEnabled
            // 
            this.m_cbAfterCoolingEnabled.AutoSize = true;
            this.m_cbAfterCoolingEnabled.Location = new System.Drawing.Point(381, 10);
            this.m_cbAfterCoolingEnabled.Name = "m_cbAfterCoolingEnabled";
            this.m_cbAfterCoolingEnabled.Size = new System.Drawing.Size(65, 17);
            this.m_cbAfterCoolingEnabled.TabIndex = 3;
            this.m_cbAfterCoolingEnabled.Text = "Enabled";
            this.m_cbAfterCoolingEnabled.UseVisualStyleBackColor = true;
            this.m_cbAfterCoolingEnabled.CheckedChanged += new System.EventHandler(this.m_cbAfterCoolingEnabled_CheckedChanged);
            // 
            // m_tbAfterCoolingFileName
            // 
            this.m_tbAfterCoolingFileName.Location = new System.Drawing.Point(66, 33);
            this.m_tbAfterCoolingFileName.Name = "m_tbAfterCoolingFileName";
            this.m_tbAfterCoolingFileName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_tbAfterCoolingFileName.Size = new System.Drawing.Size(348, 20);
            this.m_tbAfterCoolingFileName.TabIndex = 2;
            this.m_tbAfterCoolingFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Timeout";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "File Name";
            // 
            // m_cbDisableAddOns
            // 
            this.m_cbDisableAddOns.AutoSize = true;
            this.m_cbDisableAddOns.Checked = true;
            this.m_cbDisableAddOns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbDisableAddOns.Location = new System.Drawing.Point(12, 324);
            this.m_cbDisableAddOns.Name = "m_cbDisableAddOns";
            this.m_cbDisableAddOns.Size = new System.Drawing.Size(105, 17);
            this.m_cbDisableAddOns.TabIndex = 7;
            this.m_cbDisableAddOns.Text = "Disable Add-Ons";
            this.m_cbDisableAddOns.UseVisualStyleBackColor = true;
            this.m_cbDisableAddOns.CheckedChanged += new System.EventHandler(this.m_cbDisableAddOns_CheckedChanged);
            // 
            // ConfigFormAddOns
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(479, 362);
            this.Controls.Add(this.m_cbDisableAddOns);
            this.Controls.Add(this.m_grpAfterCooling);
            this.Controls.Add(this.m_grpBeforeCooling);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_grpBeforeHeating);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigFormAddOns";
            this.ShowIcon = false;
            this.Text = "Add-On Settings";
            this.m_grpBeforeHeating.ResumeLayout(false);
            this.m_grpBeforeHeating.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbBeforeHeatingTimeout)).EndInit();
            this.m_grpBeforeCooling.ResumeLayout(false);
            this.m_grpBeforeCooling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbBeforeCoolingTimeout)).EndInit();
            this.m_grpAfterCooling.ResumeLayout(false);
            this.m_grpAfterCooling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAfterCoolingTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
