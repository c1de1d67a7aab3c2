/*
 * Heats the NanoTA probe to clean it, either from the Clean button or from a blocking auto-clean
 * run. In a manual clean, DoClean switches heating on and starts a form timer, and the timer's
 * tick calls CompleteClean to switch it off. In an auto-clean run, DoAutoClean raises the stage,
 * calls DoClean, sleeps for the hold time, calls CompleteClean and then returns the stage to where
 * it was. The AutoCleaning flag tells the two methods which of these paths they are on. Settings
 * are kept in the registry per calibration state, and closing the form copies the auto-clean
 * settings into the NanoTA manager.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Config;

namespace AnalysisStudio.NanoTA
{
    public class UtilityCleanProbe : Form
    {
        #region Member Variables

        private ManagerRealTimeNanoTA m_rtManagerNanoTA;
        private AnalysisStudio.AFM.ManagerRealTimeAFM m_rtManagerAFM;
        private ManagerCalibration m_calManager = new ManagerCalibration();
        private System.ComponentModel.IContainer components;
        private Button m_btnClean;
        private Button m_btnOK;
        private Button m_btnCancel;
        private DataTextBox m_tbCleanVoltage;
        private DataTextBox m_tbHoldTime;
        private Label label1;
        private Label label2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. CompleteClean stops it, so each
        /// manual clean gets a single tick.
        /// </summary>
        private System.Windows.Forms.Timer m_cleanTimer = new System.Windows.Forms.Timer();
        private Label label3;
        private DataTextBox m_tbAutoCleanScans;
        private CheckBox m_cbAutoCleanEnabled;
        private Label label4;
        private Label m_lblAutoCleanWithdrawHeight;
        private DataTextBox m_tbAutoCleanWithdrawHeight;
        /// <summary>
        /// DoAutoClean sets this flag. While it is true, DoClean and CompleteClean skip the timer
        /// and leave the timing to DoAutoClean, and Load enables Cancel instead of OK.
        /// </summary>
        public bool AutoCleaning;

        #endregion

        #region Constructors

        public UtilityCleanProbe(ManagerRealTimeNanoTA rtManagerNanoTA, AnalysisStudio.AFM.ManagerRealTimeAFM rtManagerAFM, ManagerCalibration calManager)
        {
            InitializeComponent();
            m_rtManagerNanoTA = rtManagerNanoTA;
            m_rtManagerAFM = rtManagerAFM;
            m_calManager = calManager;

            m_cleanTimer.Tick += new EventHandler(m_cleanTimer_Tick);
            Load += new EventHandler(UtilityCleanProbe_Load);
            FormClosing += new FormClosingEventHandler(UtilityCleanProbe_FormClosing);
            m_tbAutoCleanScans.ValueUpdated += new ValueUpdatedHandler(m_tbAutoCleanScans_ValueUpdated);

            // Must come after m_calManager is assigned, because the calibration state picks which
            // registry subkey is read.
            RegistryRestoreState();
        }


        private void UtilityCleanProbe_Load(object sender, EventArgs e)
        {
            // In high-power 4X mode the ceiling is 40, otherwise 10. It bounds the voltage range,
            // or the fit range when a calibration is loaded.
            double maxVoltage = m_rtManagerNanoTA.HighPower4X ? 40.0 : 10.0;

            if (!m_calManager.IsCalibrationLoaded)
            {
                // The current number is read before the metric and range change and assigned back
                // afterwards.
                double currentClean = m_tbCleanVoltage.Value;
                m_tbCleanVoltage.DataValue.Metric = Metric.VOLT;
                m_tbCleanVoltage.RangeMin = 0;
                m_tbCleanVoltage.RangeMax = maxVoltage;
                m_tbCleanVoltage.Value = currentClean;
            }
            else
            {
                // With a calibration loaded, the field holds a temperature delta bounded by the
                // fit's limits instead of a voltage.
                double currentClean = m_tbCleanVoltage.Value;
                m_tbCleanVoltage.DataValue.Metric = Metric.TEMPDELTA;
                m_tbCleanVoltage.RangeMin = m_calManager.GetFitMinimum();
                m_tbCleanVoltage.RangeMax = m_calManager.GetFitMaximum(maxVoltage);
                m_tbCleanVoltage.Value = currentClean;
            }

            // Restores again now that the metric and range match the calibration state, so the
            // stored values are applied to the final range.
            RegistryRestoreState();

            if (AutoCleaning)
            {
                m_btnOK.Enabled = false;
                m_btnCancel.Enabled = true;
            }
            else
            {
                m_btnOK.Enabled = true;
                m_btnCancel.Enabled = false;
            }

            // The withdraw height is used only on VESTA systems, so it is hidden elsewhere.
            m_tbAutoCleanWithdrawHeight.Visible = m_rtManagerNanoTA.Hardware.System == SystemConfig.VESTA;
            m_lblAutoCleanWithdrawHeight.Visible = m_rtManagerNanoTA.Hardware.System == SystemConfig.VESTA;
        }
        #endregion

        #region Dialog Events

        private void UtilityCleanProbe_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistrySaveState();

            // Copies the auto-clean settings into the manager. When auto-clean is off, the scan
            // counter is also reset.
            m_rtManagerNanoTA.AutoClean = m_cbAutoCleanEnabled.Checked;
            m_rtManagerNanoTA.AutoCleanScans = (int)m_tbAutoCleanScans.Value;

            if (!m_cbAutoCleanEnabled.Checked)
            {
                m_rtManagerNanoTA.AutoCleanCurScan = 0;
            }

            // Removing a newly created delegate works because delegate equality compares target
            // and method.
            m_cleanTimer.Tick -= new EventHandler(m_cleanTimer_Tick);
        }

        /// <summary>
        /// Writes the same five values under a "calibrated" or "uncalibrated" subkey, so each mode
        /// keeps its own clean value. The scans and withdraw height are stored as displayed text,
        /// such as "500 μm".
        /// </summary>
        public void RegistrySaveState()
        {
            if (!m_calManager.IsCalibrationLoaded)
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\CleanProbe\\uncalibrated");

                Program.RegSet(key, "CleanVoltage", m_tbCleanVoltage.Value);
                Program.RegSet(key, "HoldTime", m_tbHoldTime.Value);
                Program.RegSet(key, "AutoCleanEnabled", m_cbAutoCleanEnabled.Checked);
                Program.RegSet(key, "AutoCleanScans", m_tbAutoCleanScans.Text);
                Program.RegSet(key, "AutoCleanWithdrawHeight", m_tbAutoCleanWithdrawHeight.Text);

                key.Close();
            }
            else
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\CleanProbe\\calibrated");
          
                Program.RegSet(key, "CleanVoltage", m_tbCleanVoltage.Value);
                Program.RegSet(key, "HoldTime", m_tbHoldTime.Value);
                Program.RegSet(key, "AutoCleanEnabled", m_cbAutoCleanEnabled.Checked);
                Program.RegSet(key, "AutoCleanScans", m_tbAutoCleanScans.Text);
                Program.RegSet(key, "AutoCleanWithdrawHeight", m_tbAutoCleanWithdrawHeight.Text);

                key.Close();
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it. Missing values fall back to defaults: a clean
        /// value of 2 uncalibrated or 100 calibrated, a hold time of 1, 10 scans and 500 μm.
        /// </summary>
        public void RegistryRestoreState()
        {
            if (!m_calManager.IsCalibrationLoaded)
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\CleanProbe\\uncalibrated");

                m_tbCleanVoltage.Value = Program.RegGetDouble(key, "CleanVoltage", 2);
                m_tbHoldTime.Value = Program.RegGetDouble(key, "HoldTime", 1);
                m_cbAutoCleanEnabled.Checked = Program.RegGetBool(key, "AutoCleanEnabled", false);
                m_tbAutoCleanScans.Text = Program.RegGet(key, "AutoCleanScans", "10");
                m_tbAutoCleanWithdrawHeight.Text = Program.RegGet(key, "AutoCleanWithdrawHeight", "500 μm");

                key.Close();
            }
            else
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\CleanProbe\\calibrated");
                
                m_tbCleanVoltage.Value = Program.RegGetDouble(key, "CleanVoltage", 100);
                m_tbHoldTime.Value = Program.RegGetDouble(key, "HoldTime", 1);
                m_cbAutoCleanEnabled.Checked = Program.RegGetBool(key, "AutoCleanEnabled", false);
                m_tbAutoCleanScans.Text = Program.RegGet(key, "AutoCleanScans", "10");
                m_tbAutoCleanWithdrawHeight.Text = Program.RegGet(key, "AutoCleanWithdrawHeight", "500 μm");

                key.Close();
            }
        }
        #endregion

        /// <summary>
        /// Runs on the caller's thread and blocks until the clean finishes. Show and Update paint
        /// the disabled form first, so it stays visible while the thread sleeps.
        /// </summary>
        public DialogResult DoAutoClean()
		{
			AutoCleaning = true;
			Text = "Auto clean";
            Enabled = false;
			Show();
			Update();
			
			// Records the current Z so the stage can return to it after cleaning.
			double withdraw = m_rtManagerAFM.Stage.GetPositionZ();
            // The withdraw height is expressed in micrometres and used as a relative upward move.
            // The loop then polls every 50 ms until the stage stops.
            double maxWithdraw = m_tbAutoCleanWithdrawHeight.DataValue.ConvertValue(Prefix.Micro);
            m_rtManagerAFM.Stage.MoveRelativeZ(maxWithdraw);
			while (m_rtManagerAFM.Stage.IsMovingZ())
			{
				Thread.Sleep(50);
			}

			DoClean();
            // The hold time is converted to milliseconds. For example, a hold time of 1 s gives
            // Thread.Sleep(1000), and heating stays on for that long.
            Thread.Sleep((int)m_tbHoldTime.DataValue.ConvertValue(Prefix.Milli));
			CompleteClean();

            // Moves back to the recorded absolute Z and waits again, so the method returns only
            // once the stage has stopped.
            m_rtManagerAFM.Stage.SetPositionZ(withdraw);
            while (m_rtManagerAFM.Stage.IsMovingZ())
            {
                Thread.Sleep(50);
            }

			Enabled = true;
			Close();
			return DialogResult.OK;
		}

        #region Button Events

        private void DoClean()
        {
            m_btnClean.Enabled = false;
            m_btnOK.Enabled = false;
            m_btnCancel.Enabled = true;

			// Maps the clean setting to a heater value through the inverse fit, then divides by 4
			// in high-power mode. For example, an inverse fit value of 8 is sent as 2 in 4X mode.
			float VheatValue = (float)m_calManager.GetInverseFitValue(m_tbCleanVoltage.Value) / (m_rtManagerNanoTA.HighPower4X ? 4 : 1);

			// Feedback is switched off and DAC1 is routed to Vheat before the heater value is
			// written.
			m_rtManagerNanoTA.HardwareInterface.SetFeedbackMode(nanoTA6711Serial.FeedbackModes.Off);
			m_rtManagerNanoTA.HardwareInterface.SetDac1("Vheat");
			m_rtManagerNanoTA.HardwareInterface.SetDataSignal("Vheat", VheatValue);

			if (!AutoCleaning)
			{
				// Timer.Interval must be positive, so a hold time of 0 s becomes 1 ms.
				m_cleanTimer.Interval = Math.Max(1, (int)m_tbHoldTime.DataValue.ConvertValue(Prefix.Milli));
				m_cleanTimer.Start();

				// Waits 200 ms so the heating voltage can settle before it is read back.
				Thread.Sleep(200);
				m_rtManagerNanoTA.ReadHeatingVoltage();
			}
		}

        private void CompleteClean()
        {
            // Sets the heater to zero on both the manual and the auto path.
            m_rtManagerNanoTA.HardwareInterface.SetDataSignal("Vheat", 0);

			if (!AutoCleaning)
			{
				m_cleanTimer.Stop();
				Thread.Sleep(200);
				m_rtManagerNanoTA.ReadHeatingVoltage();

				// After a manual clean the scan counter restarts from zero.
				m_rtManagerNanoTA.AutoCleanCurScan = 0;
			}

            m_btnOK.Enabled = true;
            m_btnCancel.Enabled = false;
            m_btnClean.Enabled = true;
        }

        private void m_cbAutoCleanEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_cbAutoCleanEnabled.Checked)
            {
                m_tbAutoCleanScans.Enabled = true;
                // The withdraw height can be edited only on VESTA systems, and only while
                // auto-clean is checked.
                m_tbAutoCleanWithdrawHeight.Enabled = m_rtManagerNanoTA.Hardware.System == SystemConfig.VESTA;
            }
            else
            {
                m_tbAutoCleanScans.Enabled = false;
                m_tbAutoCleanWithdrawHeight.Enabled = false;
            }

            // Applies the change to the manager right away, not only when the form closes.
            m_rtManagerNanoTA.AutoClean = m_cbAutoCleanEnabled.Checked;
            m_rtManagerNanoTA.AutoCleanScans = (int)m_tbAutoCleanScans.Value;
        }

        #endregion

        #region RealTime Events

        private void m_tbAutoCleanScans_ValueUpdated()
        {
            m_rtManagerNanoTA.AutoCleanScans = (int)m_tbAutoCleanScans.Value;
        }

        #endregion

        private void m_btnClean_Click(object sender, EventArgs e)
        {
            DoClean();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // During an auto-clean run this closes the form with Cancel. On either path it then
            // runs the tick handler, which switches heating off through CompleteClean.
            if (AutoCleaning)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }

            m_cleanTimer_Tick(sender, e);
        }

        #region Timer Events

        /// <summary>
        /// Fires once the hold time has passed after a manual clean, and ends the heating.
        /// </summary>
        private void m_cleanTimer_Tick(object sender, EventArgs e)
        {
            CompleteClean();
        }
        #endregion

        #region Dispose


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            this.m_btnClean = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_tbCleanVoltage = new Lorvovia.Metric.DataTextBox();
            this.m_tbHoldTime = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_lblAutoCleanWithdrawHeight = new System.Windows.Forms.Label();
            this.m_tbAutoCleanWithdrawHeight = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbAutoCleanScans = new Lorvovia.Metric.DataTextBox();
            this.m_cbAutoCleanEnabled = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCleanVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAutoCleanWithdrawHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAutoCleanScans)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnClean
            // 
            this.m_btnClean.Location = new System.Drawing.Point(12, 192);
            this.m_btnClean.Name = "m_btnClean";
            this.m_btnClean.Size = new System.Drawing.Size(75, 23);
            this.m_btnClean.TabIndex = 0;
            this.m_btnClean.Text = "Clean";
            this.m_btnClean.UseVisualStyleBackColor = true;
            this.m_btnClean.Click += new System.EventHandler(this.m_btnClean_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(113, 192);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Enabled = false;
            this.m_btnCancel.Location = new System.Drawing.Point(194, 192);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_tbCleanVoltage
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit7;
            dataValue7.RangeMax = 10;
            dataValue7.RangeMin = 0;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 2;
            dataUnit8.Metric = Lorvovia.Metric.Metric.VOLT;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit8;
            dataValue7.Value = 10;
            this.m_tbCleanVoltage.DataValue = dataValue7;
            this.m_tbCleanVoltage.IncrementPercent = 1;
            this.m_tbCleanVoltage.Location = new System.Drawing.Point(110, 13);
            this.m_tbCleanVoltage.Name = "m_tbCleanVoltage";
            this.m_tbCleanVoltage.PrefixRange = null;
            this.m_tbCleanVoltage.Size = new System.Drawing.Size(156, 20);
            this.m_tbCleanVoltage.TabIndex = 3;
            // 
            // m_tbHoldTime
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100;
            dataValue1.RangeMin = 0;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.TIME;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 10;
            this.m_tbHoldTime.DataValue = dataValue1;
            this.m_tbHoldTime.IncrementPercent = 1;
            this.m_tbHoldTime.Location = new System.Drawing.Point(110, 39);
            this.m_tbHoldTime.Name = "m_tbHoldTime";
            this.m_tbHoldTime.PrefixRange = null;
            this.m_tbHoldTime.Size = new System.Drawing.Size(156, 20);
            this.m_tbHoldTime.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Cleaning Voltage";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Hold Time";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_tbCleanVoltage);
            this.groupBox1.Controls.Add(this.m_tbHoldTime);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 70);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_lblAutoCleanWithdrawHeight);
            this.groupBox2.Controls.Add(this.m_tbAutoCleanWithdrawHeight);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.m_tbAutoCleanScans);
            this.groupBox2.Controls.Add(this.m_cbAutoCleanEnabled);
            this.groupBox2.Location = new System.Drawing.Point(12, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(276, 98);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Auto Clean";
            // 
            // m_lblAutoCleanWithdrawHeight
            // 
            this.m_lblAutoCleanWithdrawHeight.AutoSize = true;
            this.m_lblAutoCleanWithdrawHeight.Location = new System.Drawing.Point(6, 72);
            this.m_lblAutoCleanWithdrawHeight.Name = "m_lblAutoCleanWithdrawHeight";
            this.m_lblAutoCleanWithdrawHeight.Size = new System.Drawing.Size(86, 13);
            this.m_lblAutoCleanWithdrawHeight.TabIndex = 11;
            this.m_lblAutoCleanWithdrawHeight.Text = "Withdraw Height";
            // 
            // m_tbAutoCleanWithdrawHeight
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit11;
            dataValue9.RangeMax = 0.001D;
            dataValue9.RangeMin = 0;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 1;
            dataUnit12.Metric = Lorvovia.Metric.Metric.LENGTH;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue9.Units = dataUnit12;
            dataValue9.Value = 0.0005D;
            this.m_tbAutoCleanWithdrawHeight.DataValue = dataValue9;
            this.m_tbAutoCleanWithdrawHeight.IncrementPercent = 1;
            this.m_tbAutoCleanWithdrawHeight.Location = new System.Drawing.Point(110, 69);
            this.m_tbAutoCleanWithdrawHeight.Name = "m_tbAutoCleanWithdrawHeight";
            this.m_tbAutoCleanWithdrawHeight.PrefixRange = null;
            this.m_tbAutoCleanWithdrawHeight.Size = new System.Drawing.Size(156, 20);
            this.m_tbAutoCleanWithdrawHeight.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(231, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "scans";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Clean every";
            // 
            // m_tbAutoCleanScans
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = dataUnit13;
            dataValue10.RangeMax = double.PositiveInfinity;
            dataValue10.RangeMin = 0;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 1;
            dataUnit14.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.Units = dataUnit14;
            dataValue10.Value = 10;
            this.m_tbAutoCleanScans.DataValue = dataValue10;
            this.m_tbAutoCleanScans.IncrementPercent = 1;
            this.m_tbAutoCleanScans.Location = new System.Drawing.Point(110, 42);
            this.m_tbAutoCleanScans.Name = "m_tbAutoCleanScans";
            this.m_tbAutoCleanScans.PrefixRange = null;
            this.m_tbAutoCleanScans.Size = new System.Drawing.Size(115, 20);
            this.m_tbAutoCleanScans.TabIndex = 7;
            // 
            // m_cbAutoCleanEnabled
            // 
            this.m_cbAutoCleanEnabled.AutoSize = true;
            this.m_cbAutoCleanEnabled.Location = new System.Drawing.Point(13, 19);
            this.m_cbAutoCleanEnabled.Name = "m_cbAutoCleanEnabled";
            this.m_cbAutoCleanEnabled.Size = new System.Drawing.Size(65, 17);
            this.m_cbAutoCleanEnabled.TabIndex = 0;
            this.m_cbAutoCleanEnabled.Text = "Enabled";
            this.m_cbAutoCleanEnabled.UseVisualStyleBackColor = true;
            this.m_cbAutoCleanEnabled.CheckedChanged += new System.EventHandler(this.m_cbAutoCleanEnabled_CheckedChanged);
            // 
            // UtilityCleanProbe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 245);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnClean);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityCleanProbe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clean Probe";
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCleanVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAutoCleanWithdrawHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAutoCleanScans)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
