/*
 * Shows a fixed dialog where the user sets a primary value and an interleave value, both in volts
 * from −10 to 10, and a transition time in seconds from 0.001 to 2, for the AFM channel
 * interleave. When any of those boxes reports a new value, or the AFM raises its hardware-update
 * event, the form reads the PZ1 data signal name from the actuators and passes it with all three
 * current values to SetupChannelInterleave. LoadRTDirector must be called before LoadRTEvents
 * subscribes to the AFM events, and UnloadRTEvents removes the same three handlers. The
 * advanced-options flag and the primary and interleave values are kept under a per-user registry
 * subkey.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Metric;
using Microsoft.Win32;
using Lorvovia.Exceptions;

namespace AnalysisStudio.AFM
{
    public class InterleaveSettings : Form, IRegistryPersistence, IRealtimeComponent
    {
        /// <summary>
        /// Whether the Options group is shown; the link toggles it and the registry stores it as
        /// ShowAdvanced.
        /// </summary>
        private bool showAdvanced;
        /// <summary>
        /// Null until LoadRTDirector is called, so LoadRTEvents, UnloadRTEvents and
        /// AFM_UpdateHardware need it set first.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel7;
        private Button btnClose;
        private GroupBox gbOptions;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label1;
        private LinkLabel lnkShowAdvancedOptions;
        private GroupBox gbChannels;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label2;
        private Label label3;
        private DataTextBox tbPrimaryValue;
        private DataTextBox tbInterleaveValue;
        private Label label4;
        private DataTextBox tbTransitionTime;

        /// <summary>
        /// The box is set up in volts, limited to −10..10 V, and starts at 0 V.
        /// </summary>
        public double PrimaryValue
        {
            get { return tbPrimaryValue.Value; }
            set { tbPrimaryValue.Value = value; }
        }
        
        /// <summary>
        /// Same limits as PrimaryValue, but it starts at 1 V.
        /// </summary>
        public double InterleaveValue
        {
            get { return tbInterleaveValue.Value; }
            set { tbInterleaveValue.Value = value; }
        }

        /// <summary>
        /// The box is set up in seconds, limited to 0.001..2 s, and starts at 0.1 s.
        /// </summary>
        public double TransitionTime
        {
            get { return tbTransitionTime.Value; }
            set { tbTransitionTime.Value = value; }
        }

        public InterleaveSettings()
        {
            InitializeComponent();
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
        }

        /// <summary>
        /// Dereferences rtDirector.AFM directly, so call it after LoadRTDirector; calling it twice
        /// attaches each handler twice.
        /// </summary>
        public void LoadRTEvents()
        {
            rtDirector.AFM.EnableControls += AFM_EnableControls;
            rtDirector.AFM.DisableControls += AFM_DisableControls;
            rtDirector.AFM.UpdateHardware += AFM_UpdateHardware;
        }

        /// <summary>
        /// Removes the handlers added by LoadRTEvents; removing one that was never added has no
        /// effect.
        /// </summary>
        public void UnloadRTEvents()
        {
            rtDirector.AFM.EnableControls -= AFM_EnableControls;
            rtDirector.AFM.DisableControls -= AFM_DisableControls;
            rtDirector.AFM.UpdateHardware -= AFM_UpdateHardware;
        }

        public void RegistrySaveState()
        {
            try
            {
                // CreateSubKey opens the subkey or creates it if it is missing, so saving works on
                // first run; any failure is rethrown with a message naming this form.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\InterleaveSettings"))
                {
                    Program.RegSet(key, "ShowAdvanced", showAdvanced);
                    Program.RegSet(key, "PrimaryValue", PrimaryValue);
                    Program.RegSet(key, "InterleaveValue", InterleaveValue);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to save Interleave Settings data.", ex);
            }
        }

        public void RegistryRestoreState()
        {
            try
            {
                // A missing key is created empty, so every read falls back to the current value
                // passed in as the default.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\InterleaveSettings"))
                {
                    showAdvanced = Program.RegGetBool(key, "ShowAdvanced", showAdvanced);

                    PrimaryValue = Program.RegGetDouble(key, "PrimaryValue", PrimaryValue);
                    InterleaveValue = Program.RegGetDouble(key, "InterleaveValue", InterleaveValue);
                }

                // Without this call the link text and the Options group would not match the
                // restored flag, because setting the field alone changes no controls.
                UpdateAdvancedState(showAdvanced);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to read Interleave Settings data.", ex);
            }
        }
        

        /// <summary>
        /// Return the text boxes themselves rather than their values, so callers can work with the
        /// controls directly.
        /// </summary>
        public DataTextBox ReferencePrimary { get { return tbPrimaryValue; } }
        public DataTextBox ReferenceInterleave { get { return tbInterleaveValue; } }

        /// <summary>
        /// Example: passing true stores the flag, sets the link to "Hide advanced options" and
        /// shows the Options group; the table and form auto-size, so the window grows to fit.
        /// Layout is suspended so both changes are measured in one pass.
        /// </summary>
        private void UpdateAdvancedState(bool showAdvanced)
        {
            this.showAdvanced = showAdvanced;

            tableLayoutPanel1.SuspendLayout();
            string showTxt = this.showAdvanced ? "Hide" : "Show";
            lnkShowAdvancedOptions.Text = String.Format("{0} advanced options", showTxt);
            gbOptions.Visible = this.showAdvanced;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            // Disabling the form disables its child controls, so no value can be edited while the
            // AFM has controls disabled.
            Enabled = false;
        }

        private void AFM_EnableControls()
        {
            Enabled = true;
        }

        /// <summary>
        /// Resends the current settings on each hardware update. A blank or whitespace signal name
        /// skips the call, and errors appear in a message box instead of reaching the event source.
        /// </summary>
        private void AFM_UpdateHardware()
        {
            try
            {
                string pz1Signal = rtDirector.Actuators.GetPZ1DataSignal();
                if (!string.IsNullOrWhiteSpace(pz1Signal))
                {
                    rtDirector.AFM.SetupChannelInterleave(pz1Signal,
                        PrimaryValue,
                        InterleaveValue,
                        TransitionTime);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        private void lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                UpdateAdvancedState(!showAdvanced);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Hides rather than closes, so the form and its values stay available for reuse
                // and for later registry saves.
                Hide();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        private void tbTraceValue_ValueUpdated()
        {
            try
            {
                // The null check covers value changes raised before LoadRTDirector has been
                // called. The setup call also needs an initialized director and a non-blank signal
                // name.
                string pz1Signal = rtDirector != null ? rtDirector.Actuators.GetPZ1DataSignal() : null;
                if (rtDirector != null && rtDirector.IsInitialized() && !string.IsNullOrWhiteSpace(pz1Signal))
                {
                    rtDirector.AFM.SetupChannelInterleave(pz1Signal,
                        PrimaryValue,
                        InterleaveValue,
                        TransitionTime);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        /// <summary>
        /// Works like the primary-value handler: all three values are sent together, so changing
        /// any one of them reapplies the full interleave setup.
        /// </summary>
        private void tbRetraceValue_ValueUpdated()
        {
            try
            {
                string pz1Signal = rtDirector != null ? rtDirector.Actuators.GetPZ1DataSignal() : null;
                if (rtDirector != null && rtDirector.IsInitialized() && !string.IsNullOrWhiteSpace(pz1Signal))
                {
                    rtDirector.AFM.SetupChannelInterleave(pz1Signal,
                        PrimaryValue,
                        InterleaveValue,
                        TransitionTime);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }
        
        private void tbTransitionTime_ValueUpdated()
        {
            try
            {
                string pz1Signal = rtDirector != null ? rtDirector.Actuators.GetPZ1DataSignal() : null;
                if (rtDirector != null && rtDirector.IsInitialized() && !string.IsNullOrWhiteSpace(pz1Signal))
                {
                    rtDirector.AFM.SetupChannelInterleave(pz1Signal,
                        PrimaryValue,
                        InterleaveValue,
                        TransitionTime);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Interleave Settings Error");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-tracked components; base.Dispose handles the form's own
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ranges, units and starting values set here are the limits the properties rely on.
        /// The Options group starts hidden, and each value box's ValueUpdated is wired to its
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataValue primaryDataValue = new DataValue();
            DataUnit primaryDenomUnit = new DataUnit();
            DataUnit primaryUnit = new DataUnit();
            DataValue interleaveDataValue = new DataValue();
            DataUnit interleaveDenomUnit = new DataUnit();
            DataUnit interleaveUnit = new DataUnit();
            DataValue transitionDataValue = new DataValue();
            DataUnit transitionDenomUnit = new DataUnit();
            DataUnit transitionUnit = new DataUnit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.btnClose = new Button();
            this.gbOptions = new GroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.label1 = new Label();
            this.lnkShowAdvancedOptions = new LinkLabel();
            this.gbChannels = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label2 = new Label();
            this.label3 = new Label();
            this.tbPrimaryValue = new DataTextBox();
            this.tbInterleaveValue = new DataTextBox();
            this.label4 = new Label();
            this.tbTransitionTime = new DataTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbChannels.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.tbPrimaryValue)).BeginInit();
            ((ISupportInitialize)(this.tbInterleaveValue)).BeginInit();
            ((ISupportInitialize)(this.tbTransitionTime)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbOptions, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lnkShowAdvancedOptions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbChannels, 0, 1);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(6, 3, 6, 3);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(232, 186);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.btnClose, 1, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Bottom;
            this.tableLayoutPanel7.Location = new Point(6, 154);
            this.tableLayoutPanel7.Margin = new Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel7.Size = new Size(220, 29);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(72, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.AutoSize = true;
            this.gbOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbOptions.Controls.Add(this.tableLayoutPanel4);
            this.gbOptions.Dock = DockStyle.Top;
            this.gbOptions.Location = new Point(9, 113);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Padding = new Padding(6, 0, 6, 6);
            this.gbOptions.Size = new Size(214, 38);
            this.gbOptions.TabIndex = 2;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            this.gbOptions.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Top;
            this.tableLayoutPanel4.Location = new Point(6, 13);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new Padding(6, 0, 6, 0);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(202, 19);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ControlDark;
            this.label1.Location = new Point(19, 3);
            this.label1.Margin = new Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(163, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "This space intentionally left blank";
            // 
            // lnkShowAdvancedOptions
            // 
            this.lnkShowAdvancedOptions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lnkShowAdvancedOptions.AutoSize = true;
            this.lnkShowAdvancedOptions.Location = new Point(101, 3);
            this.lnkShowAdvancedOptions.Name = "lnkShowAdvancedOptions";
            this.lnkShowAdvancedOptions.Size = new Size(122, 13);
            this.lnkShowAdvancedOptions.TabIndex = 0;
            this.lnkShowAdvancedOptions.TabStop = true;
            this.lnkShowAdvancedOptions.Text = "Show advanced options";
            this.lnkShowAdvancedOptions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkShowAdvancedOptions_LinkClicked);
            // 
            // gbChannels
            // 
            this.gbChannels.AutoSize = true;
            this.gbChannels.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbChannels.Controls.Add(this.tableLayoutPanel3);
            this.gbChannels.Location = new Point(9, 19);
            this.gbChannels.Name = "gbChannels";
            this.gbChannels.Padding = new Padding(6, 0, 6, 6);
            this.gbChannels.Size = new Size(214, 88);
            this.gbChannels.TabIndex = 1;
            this.gbChannels.TabStop = false;
            this.gbChannels.Text = "Reference Mirror";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tbPrimaryValue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbInterleaveValue, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tbTransitionTime, 1, 2);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(6, 13);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new Padding(6, 0, 6, 0);
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(202, 69);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 3);
            this.label2.Margin = new Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(71, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Primary Value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 26);
            this.label3.Margin = new Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(84, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Interleave Value";
            // 
            // tbPrimaryValue
            // 
            primaryDenomUnit.Metric = Metric.None;
            primaryDenomUnit.Prefix = Prefix.None;
            primaryDataValue.DenomUnits = primaryDenomUnit;
            primaryDataValue.RangeMax = 10D;
            primaryDataValue.RangeMin = -10D;
            primaryDataValue.ShowAllSigDigits = false;
            primaryDataValue.SignificantDigits = 4;
            primaryUnit.Metric = Metric.Volts;
            primaryUnit.Prefix = Prefix.None;
            primaryDataValue.Units = primaryUnit;
            primaryDataValue.Value = 0D;
            this.tbPrimaryValue.DataValue = primaryDataValue;
            this.tbPrimaryValue.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.tbPrimaryValue.IncrementMin = 0.001D;
            this.tbPrimaryValue.IncrementPercent = 1D;
            this.tbPrimaryValue.Location = new Point(96, 0);
            this.tbPrimaryValue.Margin = new Padding(0, 0, 0, 3);
            this.tbPrimaryValue.Name = "tbPrimaryValue";
            this.tbPrimaryValue.PrefixRange = new Prefix[] { Prefix.None, Prefix.Milli };
            this.tbPrimaryValue.Size = new Size(100, 20);
            this.tbPrimaryValue.TabIndex = 1;
            this.tbPrimaryValue.ValueUpdated += new ValueUpdatedHandler(this.tbTraceValue_ValueUpdated);
            // 
            // tbInterleaveValue
            // 
            interleaveDenomUnit.Metric = Metric.None;
            interleaveDenomUnit.Prefix = Prefix.None;
            interleaveDataValue.DenomUnits = interleaveDenomUnit;
            interleaveDataValue.RangeMax = 10D;
            interleaveDataValue.RangeMin = -10D;
            interleaveDataValue.ShowAllSigDigits = false;
            interleaveDataValue.SignificantDigits = 4;
            interleaveUnit.Metric = Metric.Volts;
            interleaveUnit.Prefix = Prefix.None;
            interleaveDataValue.Units = interleaveUnit;
            interleaveDataValue.Value = 1D;
            this.tbInterleaveValue.DataValue = interleaveDataValue;
            this.tbInterleaveValue.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.tbInterleaveValue.IncrementMin = 0.001D;
            this.tbInterleaveValue.IncrementPercent = 1D;
            this.tbInterleaveValue.Location = new Point(96, 23);
            this.tbInterleaveValue.Margin = new Padding(0, 0, 0, 3);
            this.tbInterleaveValue.Name = "tbInterleaveValue";
            this.tbInterleaveValue.PrefixRange = new Prefix[] { Prefix.None, Prefix.Milli };
            this.tbInterleaveValue.Size = new Size(100, 20);
            this.tbInterleaveValue.TabIndex = 3;
            this.tbInterleaveValue.ValueUpdated += new ValueUpdatedHandler(this.tbRetraceValue_ValueUpdated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 49);
            this.label4.Margin = new Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new Size(79, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Transition Time";
            // 
            // tbTransitionTime
            // 
            transitionDenomUnit.Metric = Metric.None;
            transitionDenomUnit.Prefix = Prefix.None;
            transitionDataValue.DenomUnits = transitionDenomUnit;
            transitionDataValue.RangeMax = 2D;
            transitionDataValue.RangeMin = 0.001D;
            transitionDataValue.ShowAllSigDigits = false;
            transitionDataValue.SignificantDigits = 3;
            transitionUnit.Metric = Metric.Seconds;
            transitionUnit.Prefix = Prefix.None;
            transitionDataValue.Units = transitionUnit;
            transitionDataValue.Value = 0.1D;
            this.tbTransitionTime.DataValue = transitionDataValue;
            this.tbTransitionTime.IncrementBehavior = DataTextBox.IncrementType.Linear;
            this.tbTransitionTime.IncrementMin = 0.001D;
            this.tbTransitionTime.IncrementPercent = 1D;
            this.tbTransitionTime.Location = new Point(96, 46);
            this.tbTransitionTime.Margin = new Padding(0, 0, 0, 3);
            this.tbTransitionTime.Name = "tbTransitionTime";
            this.tbTransitionTime.PrefixRange = new Prefix[] { Prefix.None, Prefix.Milli };
            this.tbTransitionTime.Size = new Size(100, 20);
            this.tbTransitionTime.TabIndex = 3;
            this.tbTransitionTime.ValueUpdated += new ValueUpdatedHandler(this.tbTransitionTime_ValueUpdated);
            // 
            // InterleaveSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ClientSize = new Size(235, 187);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "InterleaveSettings";
            this.ShowIcon = false;
            this.Text = "Interleave Settings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbChannels.ResumeLayout(false);
            this.gbChannels.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.tbPrimaryValue)).EndInit();
            ((ISupportInitialize)(this.tbInterleaveValue)).EndInit();
            ((ISupportInitialize)(this.tbTransitionTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
