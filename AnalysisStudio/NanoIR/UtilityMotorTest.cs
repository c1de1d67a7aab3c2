/*
 * Lets the user pick one of the configured motors, shows its stored drive parameters, and runs
 * home, sweep or lost-step test jobs on a background thread. The constructor fills the motor list,
 * Load restores the last settings from the registry, and a 200 ms UI timer polls the selected axis
 * for position and limit-switch state. Worker threads reach the controls through small Invoke
 * helpers and share two flags with the UI thread: m_cancelThread, which every motion loop polls,
 * and isClosing, which makes those helpers return at once while the form shuts down.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Lorvovia;
using Lorvovia.AFMAutomation;
using Lorvovia.PlugIns;
using Lorvovia.Ir6455Usb;
using Lorvovia.Config;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityMotorTest : Form
    {
        /// <summary>
        /// Source of the NanoIR and actuator managers and of the AFM stage configuration used to
        /// build the motor list.
        /// </summary>
        DirectorOfRealtimeManagement m_rtDirector;
        ManagerRealTimeNanoIR m_rtmNanoIR;
        AnalysisStudio.Actuators.ManagerRealTimeActuators m_rtmActuators;
        /// <summary>
        /// The most recently started worker. Only this one is joined when the form closes.
        /// </summary>
        Thread m_thread;
        /// <summary>
        /// Set first thing in FormClosing so that no UI helper calls Invoke while the UI thread may
        /// be blocked in Join.
        /// </summary>
        bool isClosing;
        /// <summary>
        /// Starts true, so motion loops do nothing until OnThreadStart clears it. Cancel and form
        /// closing set it back to true.
        /// </summary>
        bool m_cancelThread = true;
        System.Windows.Forms.Timer m_statusTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Convenience class 
        /// </summary>
        private class MotorDefinition
        {
            /// <summary>
            /// Display label. ToString falls back to the motor object when this is empty.
            /// </summary>
            private string userName;
            /// <summary>
            /// Configuration object for the entry. Its runtime type decides how MoveMotor drives it
            /// and whether the parameter boxes are enabled.
            /// </summary>
            private object motor;
            public MotorDefinition(string userName, object motor)
            {
                this.userName = userName;
                this.motor = motor;
            }

            /// <summary>
            /// The combo box uses this to draw each item. GetMotorName also relies on it, so
            /// MoveMotor's name checks compare against this value.
            /// </summary>
            public override string ToString()
            {
                if (userName.Length > 0)
                    return userName;
                else
                    return motor.ToString();
            }

            public string UserName
            {
                get
                {
                    return userName;
                }
            }

            public object Motor
            {
                get
                {
                    return motor;
                }
            }
        }

        public UtilityMotorTest(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
            m_rtmNanoIR = rtDirector.NanoIR;
            m_rtmActuators = rtDirector.Actuators;

            InitializeComponent();

            // Replaces the designer's placeholder entry with only the axes this instrument
            // actually has, in a fixed order.
            m_dlMotor.Items.Clear();
            if (m_rtmActuators.IRHasM13)
                m_dlMotor.Items.Add(new MotorDefinition("M13", m_rtmActuators.M13.Configuration));
            if (m_rtmActuators.IRHasM14)
                m_dlMotor.Items.Add(new MotorDefinition("M14", m_rtmActuators.M14.Configuration));
            if (m_rtmActuators.IRHasM20)
                m_dlMotor.Items.Add(new MotorDefinition("M20", m_rtmActuators.M20.Configuration));
            if (m_rtmActuators.IRHasM30)
                m_dlMotor.Items.Add(new MotorDefinition("M30", m_rtmActuators.M30.Configuration));
            if (m_rtmActuators.IRHasM40)
                m_dlMotor.Items.Add(new MotorDefinition("M40", m_rtmActuators.M40.Configuration));
            if (m_rtmActuators.IRHasFocus)
                m_dlMotor.Items.Add(new MotorDefinition("Focus", m_rtmActuators.Focus.Configuration));
            if (m_rtmActuators.IRHasOAPFocus)
                m_dlMotor.Items.Add(new MotorDefinition("OAPFocus", m_rtmActuators.OAPFocus.Configuration));
            // Optical focus and the head-stage axes below come from stage info rather than
            // actuator configuration, so their fields are copied into a new IR6455MotorParams that
            // the rest of the form can handle.
            if (m_rtDirector.AFM.HasOpticalFocus && m_rtDirector.AFM.StageConfig.HasOpticalFocus)
            {
                // An index of zero or less means no axis is assigned, so no entry is added.
                if (m_rtDirector.AFM.StageConfig.OpticalFocus.Index > 0)
                {
                    Lorvovia.Stage.MOTORINFO_IR6455 mi = m_rtDirector.AFM.StageConfig.OpticalFocus.Info as Lorvovia.Stage.MOTORINFO_IR6455;
                    if (mi != null)
                    {
                        Actuators.IR6455MotorParams mp = new Actuators.IR6455MotorParams();
                        mp.enabled = mi.IsEnabled;
                        mp.strIndex = mi.strIndex;
                        mp.HomeDirection = mi.HomeDirection;
                        mp.HomePolarity = mi.HomePolarity;
                        mp.MicrostepsPerStep = mi.MicrostepsPerStep;
                        mp.Acceleration = mi.Acceleration;
                        mp.Velocity = mi.Velocity;
                        mp.MoveCurrent = mi.MoveCurrent;
                        mp.HoldCurrent = mi.HoldCurrent;
                        mp.SpecialCommand = mi.SpecialCommand;
                        m_dlMotor.Items.Add(new MotorDefinition("Optical Focus", mp));
                    }
                }
            }
            if (m_rtmActuators.HasWireGridPolarizer)
                m_dlMotor.Items.Add(new MotorDefinition("Polarizing Atten.", m_rtmActuators.WireGridPolarizer.Configuration));
            // The entry is added only when the configuration is the IR6455 rotary type, so
            // MoveMotor treats it as a stepper.
            if (m_rtmActuators.IRHasRotaryPolarizer && ((m_rtmActuators.RotaryPolarizer.Configuration as Actuators.IR6455RotaryPolarizer) != null))
                m_dlMotor.Items.Add(new MotorDefinition("Rotary Polarizer", m_rtmActuators.RotaryPolarizer.Configuration as Actuators.IR6455RotaryPolarizer));
            if (m_rtmActuators.IRHasMeshAttenuator)
            {
                for (int i = 0; i < m_rtmNanoIR.IR6455Config.MeshAttenuator.Motors.Length; i++)
                {
                    if (m_rtmNanoIR.IR6455Config.MeshAttenuator.Motors != null)
                    {
                        // Wheels with index 0 are skipped. Labels are 1-based, so array slot 0
                        // shows as "Mesh Wheel 1".
                        if (m_rtmNanoIR.IR6455Config.MeshAttenuator.Motors[i].Index != 0)
                            m_dlMotor.Items.Add(new MotorDefinition("Mesh Wheel " + (i + 1), m_rtmNanoIR.IR6455Config.MeshAttenuator.Motors[i]));
                    }
                }
            }
            if (m_rtDirector.AFM.HasHeadStage)
            {
                if (m_rtDirector.AFM.HeadStage.AxisX != null)
                {
                    Lorvovia.Stage.MOTORINFO_IR6455 mi = m_rtDirector.AFM.StageConfig.HeadX.Info as Lorvovia.Stage.MOTORINFO_IR6455;
                    if (mi != null)
                    {
                        Actuators.IR6455MotorParams mp = new Actuators.IR6455MotorParams();
                        mp.enabled = mi.IsEnabled;
                        mp.strIndex = mi.strIndex;
                        mp.HomeDirection = mi.HomeDirection;
                        mp.HomePolarity = mi.HomePolarity;
                        mp.MicrostepsPerStep = mi.MicrostepsPerStep;
                        mp.Acceleration = mi.Acceleration;
                        mp.Velocity = mi.Velocity;
                        mp.MoveCurrent = mi.MoveCurrent;
                        mp.HoldCurrent = mi.HoldCurrent;
                        mp.SpecialCommand = mi.SpecialCommand;
                        m_dlMotor.Items.Add(new MotorDefinition("Tip-X", mp));
                    }
                }
                if (m_rtDirector.AFM.HeadStage.AxisY != null)
                {
                    Lorvovia.Stage.MOTORINFO_IR6455 mi = m_rtDirector.AFM.StageConfig.HeadY.Info as Lorvovia.Stage.MOTORINFO_IR6455;
                    if (mi != null)
                    {
                        Actuators.IR6455MotorParams mp = new Actuators.IR6455MotorParams();
                        mp.enabled = mi.IsEnabled;
                        mp.strIndex = mi.strIndex;
                        mp.HomeDirection = mi.HomeDirection;
                        mp.HomePolarity = mi.HomePolarity;
                        mp.MicrostepsPerStep = mi.MicrostepsPerStep;
                        mp.Acceleration = mi.Acceleration;
                        mp.Velocity = mi.Velocity;
                        mp.MoveCurrent = mi.MoveCurrent;
                        mp.HoldCurrent = mi.HoldCurrent;
                        mp.SpecialCommand = mi.SpecialCommand;
                        m_dlMotor.Items.Add(new MotorDefinition("Tip-Y", mp));
                    }
                }
            }
        }

        /// <summary>
        /// Runs from FormClosing. It stores the selection and the sweep settings, but not the drive
        /// parameters, which are always reloaded from the selected motor.
        /// </summary>
        private void RegistrySaveState()
        {
            // CreateSubKey opens the key, or creates it if it does not exist yet.
            Microsoft.Win32.RegistryKey  rkTemp = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Utilities\Motors");
            Program.RegSet(rkTemp, "Motor", m_dlMotor.Text);
            Program.RegSet(rkTemp, "Start", m_tbStart.Text);
            Program.RegSet(rkTemp, "End", m_tbEnd.Text);
            Program.RegSet(rkTemp, "StepSize", m_tbStepSize.Text);
            Program.RegSet(rkTemp, "UseStepSize", m_checkUseSteps.Checked);
            Program.RegSet(rkTemp, "Continuous", m_checkContinuous.Checked);
            Program.RegSet(rkTemp, "StepDelay", m_tbStepDelay.Text);
            rkTemp.Close();
        }

        private void RegistryRestoreState()
        {
            // CreateSubKey is used here too, so the first run gets an empty key and each read
            // falls back to the control's current value.
            Microsoft.Win32.RegistryKey rkTemp = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Utilities\Motors");
            // Falls back to "M13" when no motor name has been saved.
            Program.RegGetCBText(m_dlMotor, rkTemp, "Motor", "M13");
            m_tbStart.Text = Program.RegGet(rkTemp, "Start", m_tbStart.Text);
            m_tbEnd.Text = Program.RegGet(rkTemp, "End", m_tbEnd.Text);
            m_tbStepSize.Text = Program.RegGet(rkTemp, "StepSize", m_tbStepSize.Text);
            m_checkUseSteps.Checked = Program.RegGetBool(rkTemp, "UseStepSize", m_checkUseSteps.Checked);
            m_checkContinuous.Checked = Program.RegGetBool(rkTemp, "Continuous", m_checkContinuous.Checked);
            m_tbStepDelay.Text = Program.RegGet(rkTemp, "StepDelay", m_tbStepDelay.Text);
            rkTemp.Close();
        }

        /// <summary>
        /// The saved state is restored before both handlers are called by hand. Changing Checked or
        /// Text during restore may not raise the events, and the step-box enabling and parameter
        /// boxes must match the restored values.
        /// </summary>
        private void UtilityMotorTest_Load(object sender, EventArgs e)
        {
            RegistryRestoreState();
            m_checkUseSteps_CheckedChanged(null, null);
            m_dlMotor_SelectedIndexChanged(null, null);

            // 0.2 s gives a 200 ms polling interval. A Windows Forms timer ticks on the UI thread.
            m_statusTimer.Interval = (int)TimeSpan.FromSeconds(0.2f).TotalMilliseconds;
            m_statusTimer.Tick += new EventHandler(statusTimer_Tick);
            m_statusTimer.Start();
        }

        private void UtilityMotorTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            m_cancelThread = true;
            m_statusTimer.Stop();
            // Removes the handler so no tick runs against a form that is being torn down.
            m_statusTimer.Tick -= new EventHandler(statusTimer_Tick);

            RegistrySaveState();

            if (m_thread != null)
            {
                // Waits at most 4 s. With m_cancelThread set, WaitForMotor stops the axis and the
                // loops exit. With isClosing set, the worker's Invoke helpers return without
                // blocking on this UI thread.
                m_thread.Join(TimeSpan.FromSeconds(4));
            }
        }

		/// <summary>
		/// Returns the empty string when closing, when nothing is selected, or when the entry is
		/// not IR6455 parameters. Callers treat an empty id as "no axis".
		/// </summary>
		private string GetMotorAxisId()
		{
			if (isClosing)
				return string.Empty;

            // Invoke runs synchronously, so worker threads get the value the selection holds at
            // that moment.
            if (InvokeRequired)
                return (string)Invoke(new Func<string>(GetMotorAxisId));
			Actuators.IR6455MotorParams motorParams = GetMotorParams() as Actuators.IR6455MotorParams;
			if (motorParams != null)
				return motorParams.AxisId;
            return string.Empty;
        }

		private object GetMotorParams()
        {
			if (isClosing)
				return null;

            if (InvokeRequired)
                return Invoke(new Func<object>(GetMotorParams));
			// A missing selection makes item null, so the dereference throws. The empty catch
			// turns that into a null return.
			try
			{
				MotorDefinition item = m_dlMotor.SelectedItem as MotorDefinition;
				return item.Motor;
			}
			catch { }
			return null;
        }

		private string GetMotorName()
		{
			if (isClosing)
				return string.Empty;

            // Checks the combo box rather than the form, which has the same effect because both
            // live on the UI thread.
            if (m_dlMotor.InvokeRequired)
                return (string)m_dlMotor.Invoke(new Func<string>(GetMotorName));
			try
			{
				MotorDefinition item = m_dlMotor.SelectedItem as MotorDefinition;
				return item.ToString();
			}
			catch { }
			return "";
		}

        /// <summary>
        /// Pushes the values currently in the edit boxes to the controller for the selected axis.
        /// Each worker job calls this first, so edits apply without being saved. Non-IR6455 entries
        /// and axes with index 0 are left unchanged.
        /// </summary>
        private void UpdateMotorParameters()
        {
            Actuators.IR6455MotorParams motorParams = GetMotorParams() as Actuators.IR6455MotorParams;
            if (motorParams != null)
            {
                if (motorParams.Index == 0)
                    return;

                // The microsteps box is passed for two parameters. The special text is sent as
                // typed.
                m_rtmNanoIR.IR6455.motorSetup(motorParams.AxisId, motorParams.Type, motorParams.HomeDirection, motorParams.HomePolarity, m_tbMicrostepsPerStep.Value, m_tbMicrostepsPerStep.Value, m_tbSpecial.Text);
                m_rtmNanoIR.IR6455.motorSetVelocity(motorParams.AxisId, m_tbVelocity.Value);
                m_rtmNanoIR.IR6455.motorSetAcceleration(motorParams.AxisId, m_tbAcceleration.Value);
                // Sets a wide 0 to 999999999 range with zero offset and direction 1, so test moves
                // are not clipped or mirrored by any stored limits.
                m_rtmNanoIR.IR6455.motorSetRange(motorParams.AxisId, 0.00, 999999999.0);
                m_rtmNanoIR.IR6455.motorSetRangeOffset(motorParams.AxisId, 0.00);
                m_rtmNanoIR.IR6455.motorSetDirection(motorParams.AxisId, 1);
                m_rtmNanoIR.IR6455.motorSetCurrents(motorParams.AxisId, m_tbMoveCurrent.Value, m_tbHoldCurrent.Value);
                // Applies the setup, speed, range, direction and current values given just above.
                m_rtmNanoIR.IR6455.motorConfigure(motorParams.AxisId);
            }
        }

		/// <summary>
		/// Copies the selected entry's stored parameters into the edit boxes. Entries that are not
		/// IR6455 parameters leave the boxes disabled with their old values, and Home and Test are
		/// disabled too.
		/// </summary>
		private void LoadMotorParametersFromFile()
        {
			Actuators.IR6455MotorParams motorParams = GetMotorParams() as Actuators.IR6455MotorParams;
			m_tbAcceleration.Enabled = (motorParams != null);
			m_tbHoldCurrent.Enabled = (motorParams != null);
			m_tbMoveCurrent.Enabled = (motorParams != null);
			m_tbSpecial.Enabled = (motorParams != null);
			m_tbVelocity.Enabled = (motorParams != null);
			m_tbMicrostepsPerStep.Enabled = (motorParams != null);
			buttonHome.Enabled = (motorParams != null);
			buttonTest.Enabled = (motorParams != null);

			if (motorParams != null)
			{
				m_tbAcceleration.Value = motorParams.Acceleration;
				m_tbHoldCurrent.Value = motorParams.HoldCurrent;
				m_tbMoveCurrent.Value = motorParams.MoveCurrent;
				m_tbSpecial.Text = motorParams.SpecialCommand;
				m_tbVelocity.Value = motorParams.Velocity;
				m_tbMicrostepsPerStep.Value = motorParams.MicrostepsPerStep;
				return;
			}
        }

        private void UpdateMotorPosition(double pos)
        {
			if (isClosing)
				return;

            if (InvokeRequired)
            {
                Invoke(new Action<double>(UpdateMotorPosition), pos);
                return;
            }
            // Shows at most two decimals. For example, 12.345 displays as "12.35" and 400.0 as
            // "400".
            m_lbPosition.Text = string.Format("{0:0.##}", pos);
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
			try
			{
				UpdateMotorStatus();
			}
			catch (Exception ex)
			{
				// Stops the timer before the dialog appears, so one failing axis does not raise a
				// new error every 200 ms.
				m_statusTimer.Stop();
				Program.ShowErrorMessage(ex, "Motor Status Error");
			}
		}

		/// <summary>
		/// a to d map in order to switch 1, switch 2, opto 1 and opto 2.
		/// </summary>
		private void UpdateLEDs(bool a, bool b, bool c, bool d)
		{
			if (isClosing)
				return;

			if (InvokeRequired)
			{
				Invoke(new Action<bool, bool, bool, bool>(UpdateLEDs), a, b, c, d);
				return;
			}

			ledSwitch1.Value = a;
			ledSwitch2.Value = b;
			ledOpto1.Value = c;
			ledOpto2.Value = d;
		}

        private void UpdateMotorStatus()
        {
            string axis = GetMotorAxisId();
            if (!string.IsNullOrWhiteSpace(axis))
            {
                UpdateMotorPosition(m_rtmNanoIR.IR6455.motorGetPosition(axis));
                int sw = m_rtmNanoIR.IR6455.motorLimitState(axis);
                // Each limit bit drives one LED. For example, sw = 5 (binary 0101) lights switch 1
                // and opto 1 and turns the other two off.
                UpdateLEDs((sw & 0x1) != 0, (sw & 0x2) != 0, (sw & 0x4) != 0, (sw & 0x8) != 0);
            }
            else
            {
                // With no usable axis, the display resets to 0 and all LEDs go off instead of
                // showing stale values.
                UpdateMotorPosition(0);
                UpdateLEDs(false, false, false, false);
            }
        }

        /// <summary>
        /// Blocks the calling worker until the axis stops, checking every 20 ms. An empty id
        /// returns at once.
        /// </summary>
        private void WaitForMotor(string axisId)
        {
            if (string.IsNullOrWhiteSpace(axisId))
                return;

            while ((!m_cancelThread) && m_rtmNanoIR.IR6455.motorIsMoving(axisId))
            {
                Thread.Sleep(20);
            }
            // Reached when the user cancels or the form closes mid-move. An explicit stop is sent
            // so the axis does not keep moving after the worker gives up.
            if (m_cancelThread)
                m_rtmNanoIR.IR6455.motorStop(axisId);
        }

        #region Home Thread
        /// <summary>
        /// Each button starts a new thread and overwrites m_thread. Reentry is prevented only
        /// because OnThreadStart disables the job buttons.
        /// </summary>
        private void buttonHome_Click(object sender, EventArgs e)
        {
            m_thread = new Thread(HomeThread);
            // Background threads do not keep the process alive if one is still running after the 4
            // s join.
            m_thread.IsBackground = true;
            m_thread.Priority = ThreadPriority.Normal;
            m_thread.Name = "Homing motor";
            m_thread.Start();
        }
        #endregion // Home thread

        #region Sweep Thread
		private void buttonSweep_Click(object sender, EventArgs e)
        {
			m_thread = new Thread(SweepThread);
			m_thread.IsBackground = true;
			m_thread.Priority = ThreadPriority.Normal;
			m_thread.Name = "Sweeping motor";
			m_thread.Start();
		}
        #endregion // Sweep thread

        #region Test Thread
		private void buttonTest_Click(object sender, EventArgs e)
		{
			m_thread = new Thread(TestThread);
			m_thread.IsBackground = true;
			m_thread.Priority = ThreadPriority.Normal;
			m_thread.Name = "Testing motor";
			m_thread.Start();
		}
        #endregion // Test thread

		/// <summary>
		/// buttonTest.Enabled serves as the idle check: OnThreadStart disables it while a job runs.
		/// When it is disabled the click only raises the cancel flag, and the worker then stops its
		/// axis.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (buttonTest.Enabled)
				Close();

			m_cancelThread = true;
		}

		/// <summary>
		/// The step size and step delay only matter for stepped sweeps, so they are editable only
		/// when that option is checked.
		/// </summary>
		private void m_checkUseSteps_CheckedChanged(object sender, EventArgs e)
		{
			m_tbStepSize.Enabled = m_checkUseSteps.Checked;
			m_tbStepDelay.Enabled = m_checkUseSteps.Checked;
		}

		private void m_dlMotor_SelectedIndexChanged(object sender, EventArgs e)
		{          
			LoadMotorParametersFromFile();
		}

		/// <summary>
		/// Runs on the UI thread through a synchronous Invoke, so the cancel flag is cleared before
		/// the worker begins moving. When closing, it returns early and leaves the flag true, so
		/// the worker does nothing.
		/// </summary>
		private void OnThreadStart()
		{
			if (isClosing)
				return;

			if (InvokeRequired)
			{
				Invoke(new Action(OnThreadStart));
				return;
			}

			// Locks both parameter groups so edits cannot change values a running sweep reads from
			// the boxes.
			m_cancelThread = false;
			m_gbControl.Enabled = false;
			m_gbSweep.Enabled = false;
			buttonHome.Enabled = false;
			buttonSweep.Enabled = false;
			buttonTest.Enabled = false;
		}

		/// <summary>
		/// Skipped while closing, because the controls are about to be disposed.
		/// </summary>
		private void OnThreadEnd()
		{
			if (isClosing)
				return;

			if (InvokeRequired)
			{
				Invoke(new Action(OnThreadEnd));
				return;
			}

			m_gbControl.Enabled = true;
			m_gbSweep.Enabled = true;
			buttonHome.Enabled = true;
			buttonSweep.Enabled = true;
			buttonTest.Enabled = true;
		}		

		/// <summary>
		/// Applies the edited parameters, homes the selected axis, then always re-enables the UI,
		/// even when an exception was shown.
		/// </summary>
		private void HomeThread()
		{
			OnThreadStart();

			try
			{
				UpdateMotorParameters();
				HomeMotor();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
			finally
			{
				OnThreadEnd();
			}
		}

		/// <summary>
		/// Reads the sweep settings from the form while it runs. The step delay is read once and
		/// applies only to stepped sweeps. Each pass first moves to Start. Example with Start 0,
		/// End 10, Step 3: positions 0, 0, 3, 6, 9, then 10; if Continuous is checked, then 10, 7,
		/// 4, 1, then 0.
		/// </summary>
		private void SweepThread()
		{
			OnThreadStart();
			try
			{
				UpdateMotorParameters();

				bool initialValue = true;
				int stepDelayInMs = m_checkUseSteps.Checked ? (int)m_tbStepDelay.ValueMilli : 0;
				while ((!m_cancelThread) && (initialValue))
				{
					// Continuous is checked again on every pass, so clearing it ends the sweep
					// after the current pass.
					initialValue = m_checkContinuous.Checked;

					MoveMotor(m_tbStart.Value);
					if (!m_cancelThread)
					{
						if (m_checkUseSteps.Checked)
						{
							double v = m_tbStart.Value;
							// With a step size of 0, v never advances, so this loop repeats the
							// same position until cancelled.
							while ((!m_cancelThread) && (v < m_tbEnd.Value))
							{
								MoveMotor(v);
								if (stepDelayInMs != 0)
									Thread.Sleep(stepDelayInMs);
								v += m_tbStepSize.Value;
							}
						}

						if (!m_cancelThread)
						{
							// The last step rarely lands exactly on End, so End is always visited
							// explicitly.
							MoveMotor(m_tbEnd.Value);
							if (stepDelayInMs != 0)
								Thread.Sleep(stepDelayInMs);
						}
					}

					if ((!m_cancelThread) && m_checkContinuous.Checked)
					{
						if (m_checkUseSteps.Checked)
						{
							double v = m_tbEnd.Value;
							while ((!m_cancelThread) && (v > m_tbStart.Value))
							{
								MoveMotor(v);
								if (stepDelayInMs != 0)
									Thread.Sleep(stepDelayInMs);
								v -= m_tbStepSize.Value;
							}
						}
						if (!m_cancelThread)
						{
							MoveMotor(m_tbStart.Value);
							if (stepDelayInMs != 0)
								Thread.Sleep(stepDelayInMs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
			finally
			{
				OnThreadEnd();
			}
		}

		/// <summary>
		/// Measures lost steps. It finds the opto edge, homes, and finds the edge again. Both
		/// searches start at position 400, so equal counts mean homing put the axis back where it
		/// was.
		/// </summary>
		private void TestThread()
		{
			OnThreadStart();
			try
			{
				UpdateMotorParameters();

				double posA = 0;
				double posB = 0;

				if (!m_cancelThread)
				{
					posA = FindOptoSwitchPosition();
				}

				if (!m_cancelThread)
				{
					HomeMotor();
				}

				if (!m_cancelThread)
				{
					posB = FindOptoSwitchPosition();
				}

				if (!m_cancelThread)
				{
                    string resultText;
                    // Both positions are whole-number counts from 400, so an exact comparison is
                    // reliable. The reported loss is the absolute difference, for example 397 vs
                    // 395 gives 2.
                    if (posA == posB)
						resultText = string.Format("No steps lost. Opto pulse detected at {0}.", posA);
					else
						resultText = string.Format("Loss of {0} microsteps detected.\nOpto pulse detected at {1}.\nHome pulse detected at {2}.", Math.Abs(posA - posB), posA, posB);
					Lorvovia.Utilities.MessageBox.Forms.ShowMessage(resultText, "Test Results", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
			finally
			{
				OnThreadEnd();
			}
		}

		/// <summary>
		/// Blocks until homing finishes or is cancelled.
		/// </summary>
		private void HomeMotor()
		{
			m_rtmNanoIR.IR6455.motorHome(GetMotorAxisId());
			WaitForMotor(GetMotorAxisId());
		}

		/// <summary>
		/// Waits for arrival only on IR6455 steppers. Analog-output axes M20 and M30 are set
		/// directly and return at once, and any other entry type does nothing.
		/// </summary>
		private void MoveMotor(double pos)
		{
			object motorParams = GetMotorParams();
			if (motorParams is AnalysisStudio.Actuators.IR6455MotorParams)
			{
				string motorName = GetMotorName();
				// Backlash compensation applies only when the global config flag is on and the
				// entry's label is M13, M14 or M40.
				bool isBacklashCompensationNeeded = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.BeamPathAntiBacklashEnabled && (motorName.Equals("M13") || motorName.Equals("M14") || motorName.Equals("M40"));
                m_rtmNanoIR.IR6455.motorMoveAbsolute(GetMotorAxisId(), pos, isBacklashCompensationNeeded);
                WaitForMotor(GetMotorAxisId());
			}
			else if (motorParams is Actuators.NIDAQmxAnalogOutput.Configuration)
			{
				string motorName = GetMotorName();
                if ("M20" == motorName)
                {
                    m_rtmActuators.IRSetM20(pos);
                }
                else if ("M30" == motorName)
                {
                    m_rtmActuators.IRSetM30(pos);
                }
			}
		}

		/// <summary>
		/// Moves to 400, records the opto state there, then steps back one microstep at a time
		/// until the state flips, counting down. For example, a flip after 3 steps returns 397. If
		/// cancelled, it returns the count reached so far.
		/// </summary>
		private double FindOptoSwitchPosition()
		{
			double pos = 400;
			MoveMotor(pos);
			bool state = OptoState();
			while ((!m_cancelThread) && (OptoState() == state))
			{
				pos--;
				m_rtmNanoIR.IR6455.motorMoveRelative(GetMotorAxisId(), -1);
				WaitForMotor(GetMotorAxisId());
			}
			return pos;
		}

        private bool OptoState()
        {
            // True when the selected axis reports its opto limit as active.
            return m_rtmNanoIR.IR6455.motorIsAtLimit(GetMotorAxisId(), LimitSwitch.Opto);
        }
    }
}
