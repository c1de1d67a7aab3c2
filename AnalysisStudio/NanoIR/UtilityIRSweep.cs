using System;
using System.Windows.Forms;
using System.Threading;

using Lorvovia.Ir6455Usb;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Stage;

using Microsoft.Win32;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIRSweep : Form
    {
        /// <summary>
        /// Multiplier chosen by the 1 X, 10 X, 100 X and 1000 X buttons. It scales each peak value
        /// shown on the power meter; the plot always receives the unscaled peak.
        /// </summary>
        private double m_scale = 1;
        /// <summary>
        /// Number of points in the current sweep, set by the Sweep handler; the data handler
        /// compares m_curPoint against it to decide between taking another point and finishing.
        /// </summary>
        private int m_numPoints = 1;
        ManagerRealTimeNanoIR m_rtManagerNanoIR;
        Actuators.ManagerRealTimeActuators m_rtManagerActuators;

        private DirectorOfRealtimeManagement m_rtDirector;

        /// <summary>
        /// Index of the next point to record; reset to 0 when a sweep starts so the first block
        /// clears the plot and sets up its x axis.
        /// </summary>
        private int m_curPoint = 0;
        /// <summary>
        /// Target value currently applied to the swept actuator; starts at the start value and
        /// grows by the resolution after each recorded point, clamped to the end value.
        /// </summary>
        private double m_curValue;

        /// <summary>
        /// True only while the Sweep handler runs UpdateMirrorPositions with a focus entry
        /// selected, so the configured focus position is not applied to the motor that is about to
        /// be swept.
        /// </summary>
        private bool m_bNotFocus = false;

        /// <summary>
        /// Set while a motor change or a restore writes the start, end and resolution boxes.
        /// MirrorSaveState does nothing while it is set, so those writes are not stored into the
        /// selected entry's slot.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// Handed to IRStartLaser as its cancel signal; Cancel sets it and each new sweep resets it
        /// before starting the laser.
        /// </summary>
        private ManualResetEvent m_cxLaserEvent = new ManualResetEvent(false);
        /// <summary>
        /// Focus-axis-correction setting in force when the form opened. It is written back to the
        /// actuator manager on close, so the checkbox only affects that setting while the form is
        /// open.
        /// </summary>
        private bool m_cachedUseFocusAxisCorrection;
        /// <summary>
        /// One start/end/resolution record per list entry, indexed by the entry's position in
        /// m_cbMirror. The registry keys StartValue0, EndValue0 and so on therefore follow list
        /// order, not entry names, and a different hardware set shifts which record belongs to
        /// which entry.
        /// </summary>
        private CalibrateMirrorParms[] m_savedMirrorParms;

        /// <summary>
        /// Lets UpdateStageXYSpeed call itself again through Invoke on the UI thread.
        /// </summary>
        private delegate void UpdateCallback();

        /// <summary>
        /// One selectable sweep target: the name shown in the list, the action that drives the
        /// actuator to a value, and the action that reconfigures the start, end and resolution
        /// boxes when the entry is selected.
        /// </summary>
        private class MotorDefinition
        {
            private string userName;
            private Action<double> setValue;
            private Action onSelect;

            public MotorDefinition(string userName, Action<double> setValue, Action onSelect)
            {
                this.userName = userName;
                this.setValue = setValue;
                this.onSelect = onSelect;
            }

            /// <summary>
            /// The combo box displays this text, and m_cbMirror.Text is later used for the plot
            /// caption and for the focus test in the Sweep handler; an empty name falls back to the
            /// setter delegate's own text.
            /// </summary>
            public override string ToString()
            {
                if (userName.Length > 0)
                    return userName;

                return setValue.ToString();
            }

            public string UserName
            {
                get
                {
                    return userName;
                }
            }

            /// <summary>
            /// A null setter turns a sweep step into no move at all rather than an error.
            /// </summary>
            public void SetValue(double curValue)
            {
                if (setValue != null)
                    setValue(curValue);
            }

            public void OnSelect()
            {
                if (onSelect != null)
                    onSelect();
            }
        }


        /// <summary>
        /// Builds the target list in a fixed order (M12 first, then each optional actuator and the
        /// stage axes), sizes the per-entry slots to match, subscribes to manager events and then
        /// restores saved state. Every later step reads the NanoIR and Actuators managers taken
        /// from rtDirector.
        /// </summary>
        public UtilityIRSweep(DirectorOfRealtimeManagement rtDirector)
        {
            InitializeComponent();

            m_rtDirector = rtDirector;
            if (rtDirector != null)
            {
                m_rtManagerNanoIR = rtDirector.NanoIR;
                m_rtManagerActuators = rtDirector.Actuators;
            }

            // Captured before RegistryRestoreState overwrites the manager's setting with the
            // registry value.
            m_cachedUseFocusAxisCorrection = m_rtManagerActuators.UseFocusAxisCorrection;

            m_btnGetFocusPosition.Visible = m_rtManagerActuators.IRHasFocus;

            m_cbMirror.Items.Clear();
            // M12 is driven through SetM12Position, which retunes the laser with the step value as
            // the M12 position. Its limits are ±32000 with no unit, matching the designer's M12
            // box. UpdateValue re-applies each box after its unit and limits change.
            m_cbMirror.Items.Add(new MotorDefinition("M12", j => SetM12Position(j), delegate
            {
                m_tbStartValue.Metric = Metric.None;
                m_tbEndValue.Metric = Metric.None;
                m_tbResolution.Metric = Metric.None;
                m_tbStartValue.Prefix = Prefix.Unit;
                m_tbEndValue.Prefix = Prefix.Unit;
                m_tbResolution.Prefix = Prefix.Unit;
                m_tbStartValue.RangeMin = -32000;
                m_tbEndValue.RangeMin = -32000;
                m_tbResolution.RangeMin = -32000;
                m_tbStartValue.RangeMax = 32000;
                m_tbEndValue.RangeMax = 32000;
                m_tbResolution.RangeMax = 32000;
                m_tbStartValue.UpdateValue();
                m_tbEndValue.UpdateValue();
                m_tbResolution.UpdateValue();

                // Re-enables the manual controls of every non-disabled stage axis, since selecting
                // a stage-axis entry earlier may have disabled the swept axis' controls.
                XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
                YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
            }
                                               )
                              );

            // Rotary entries M13, M14 and M40 wait up to 5 seconds after each step, so the next
            // co-averaged block is taken with the motor at rest. OnSelectRotaryMotor gives their
            // boxes no unit and no limits.
            if (m_rtManagerActuators.IRHasM13)
            {
                m_cbMirror.Items.Add(new MotorDefinition("M13", curValue =>
                                                               {
                                                                   m_rtManagerActuators.IRSetM13(curValue);
                                                                   m_rtManagerActuators.IRWaitForM13(TimeSpan.FromSeconds(5), null);
                                                               },
                                                         () => OnSelectRotaryMotor()
                                                        )
                                  );
            }

            if (m_rtManagerActuators.IRHasM14)
            {
                m_cbMirror.Items.Add(new MotorDefinition("M14", curValue =>
                                                               {
                                                                   m_rtManagerActuators.IRSetM14(curValue);
                                                                   m_rtManagerActuators.IRWaitForM14(TimeSpan.FromSeconds(5), null);
                                                               },
                                                         () => OnSelectRotaryMotor()
                                                        )
                                  );
            }

            // M20 and M30 are analog outputs: there is no wait after setting them, and their
            // limits come from the actuator's voltage range, or ±10 V when it is not an
            // IAnalogOut.
            if (m_rtManagerActuators.IRHasM20)
            {                
                m_cbMirror.Items.Add(new MotorDefinition("M20", curValue =>
                                                               {
                                                                   m_rtManagerActuators.IRSetM20(curValue);
                                                               },
                                                         () => OnSelectAnalogOut(m_rtManagerActuators.M20 as Actuators.IAnalogOut)
                                                        )
                                  );
            }

            if (m_rtManagerActuators.IRHasM30)
            {
                m_cbMirror.Items.Add(new MotorDefinition("M30", curValue =>
                                                               {
                                                                   m_rtManagerActuators.IRSetM30(curValue);
                                                               },
                                                         () => OnSelectAnalogOut(m_rtManagerActuators.M30 as Actuators.IAnalogOut)
                                                        )
                                  );
            }

            if (m_rtManagerActuators.IRHasM40)
            {
                m_cbMirror.Items.Add(new MotorDefinition("M40", curValue =>
                                                               {
                                                                   m_rtManagerActuators.IRSetM40(curValue);
                                                                   m_rtManagerActuators.IRWaitForM40(TimeSpan.FromSeconds(5), null);
                                                               },
                                                         () => OnSelectRotaryMotor()
                                                        )
                                  );
            }

			// Each focus step may wait up to 20 seconds. The Get focus position button is shown
			// exactly when this motor exists, matching the earlier assignment.
			if (m_rtManagerActuators.IRHasFocus)
			{
				m_cbMirror.Items.Add(new MotorDefinition("Focus", curValue =>
																{
																    m_rtManagerActuators.IRFocusAdjustPosition(curValue);
																    m_rtManagerActuators.IRWaitForFocus(TimeSpan.FromSeconds(20), null);
                                                                },
																() => OnSelectRotaryMotor()
															)
								   );
                m_btnGetFocusPosition.Visible = true;
			}
			else
			{
			    m_btnGetFocusPosition.Visible = false;
			}

            // The OAP focus entry also waits up to 20 seconds. Its name contains "focus", so the
            // Sweep handler treats it like the Focus entry when applying positions.
            if (m_rtManagerActuators.IRHasOAPFocus)
            {
                m_cbMirror.Items.Add(new MotorDefinition("IR Focus", curValue =>
                                                                {
                                                                    m_rtManagerActuators.IROAPFocusMoveToPosition(curValue);
                                                                    m_rtManagerActuators.IRWaitForOAPFocus(TimeSpan.FromSeconds(20), null);
                                                                },
                                                                () => OnSelectRotaryMotor()
                                                            )
                                   );
            }

            // The wire-grid polarizer is stepped by angle, and WaitForPolarizer polls for up to 5
            // seconds. Start and end accept -360 to 360 degrees, and the resolution may be as
            // large as that whole 720-degree span.
            if (m_rtManagerActuators.HasWireGridPolarizer)
            {
                m_cbMirror.Items.Add(new MotorDefinition("Polarizing Atten.", curValue =>
                                                                              {
                                                                                  m_rtManagerActuators.IRSetWGPAngle(curValue);
                                                                                  WaitForPolarizer();
                                                                              },
                                                         delegate
                                                         {
                                                             m_tbStartValue.Metric = Metric.Angle;
                                                             m_tbEndValue.Metric = Metric.Angle;
                                                             m_tbResolution.Metric = Metric.Angle;
                                                             m_tbStartValue.Prefix = Prefix.Unit;
                                                             m_tbEndValue.Prefix = Prefix.Unit;
                                                             m_tbResolution.Prefix = Prefix.Unit;
                                                             m_tbStartValue.RangeMin = -360;
                                                             m_tbEndValue.RangeMin = -360;
                                                             m_tbResolution.RangeMin = 0.00001;
                                                             m_tbStartValue.RangeMax = 360;
                                                             m_tbEndValue.RangeMax = 360;
                                                             m_tbResolution.RangeMax = 720;

                                                             XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
                                                             YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
                                                         }
                                                        )
                                  );

            }

            // The boxes show percent while the attenuator takes a fraction, so each step value is
            // divided by 100; a step to 25 % sets 0.25.
            if (m_rtManagerActuators.IRHasMeshAttenuator)
            {
                m_cbMirror.Items.Add(new MotorDefinition("Mesh Atten.", curValue =>
                                                                        {
                                                                            m_rtManagerActuators.IRSetMeshAttenuatorPower(curValue / 100);
                                                                            m_rtManagerActuators.IRWaitForMeshAttenuator(TimeSpan.FromSeconds(5), null);
                                                                        },
                                                        delegate
                                                        {
                                                            double minPower = 0;
                                                            double maxPower = 1;

                                                            // The discrete powers are sorted in place, and their
                                                            // extremes, times 100, set the start and end limits.
                                                            // For example {1, 0.1, 0.5} gives 10 % to 100 %.
                                                            // With no powers the limits stay 0 % to 100 %.
                                                            var powers = m_rtManagerActuators.GetMeshAttenuatorDiscretePowers();
                                                            if (powers.Count > 0)
                                                            {
                                                                powers.Sort();
                                                                minPower = powers[0];
                                                                maxPower = powers[powers.Count - 1];
                                                            }

                                                            m_tbStartValue.Metric = Metric.Percent;
                                                            m_tbEndValue.Metric = Metric.Percent;
                                                            m_tbResolution.Metric = Metric.Percent;
                                                            m_tbStartValue.Prefix = Prefix.Unit;
                                                            m_tbEndValue.Prefix = Prefix.Unit;
                                                            m_tbResolution.Prefix = Prefix.Unit;
                                                            m_tbStartValue.RangeMin = minPower * 100;
                                                            m_tbEndValue.RangeMin = minPower * 100;
                                                            m_tbResolution.RangeMin = 0.001;
                                                            m_tbStartValue.RangeMax= maxPower * 100;
                                                            m_tbEndValue.RangeMax = maxPower * 100;
                                                            m_tbResolution.RangeMax = maxPower * 100;

                                                            XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
                                                            YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
                                                        }
                                                       )
                                  );
            }

            // Rotary polarizer target in degrees; how the motor is driven depends on the
            // configured motor type.
            if (m_rtManagerActuators.IRHasRotaryPolarizer)
            {
                m_cbMirror.Items.Add(new MotorDefinition("Rotary Polarizer", curValue =>
                                                                            {
                                                                                double degrees = curValue;
                                                                                // For the IR6455 controller, the angle is converted
                                                                                // to microsteps (truncated to int) and moved
                                                                                // absolutely with the configured anti-backlash
                                                                                // option. A failure is reported through
                                                                                // VerifyMotorMove and logged, and the wait below
                                                                                // still runs.
                                                                                if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.IR6455RotaryPolarizer)
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        int mcurr = (int)m_rtManagerActuators.ConvertRP_DegToMicrosteps(degrees);
                                                                                        m_rtManagerNanoIR.IR6455.motorMoveAbsolute(((Actuators.IR6455RotaryPolarizer) m_rtManagerActuators.RotaryPolarizer.Configuration).AxisId, mcurr, ConfigFile<ConfigFileIR6455>.Config.BeamPathAntiBacklashEnabled);
                                                                                    }
                                                                                    catch (Exception ex)
                                                                                    {
                                                                                        Actuators.ManagerRealTimeActuators.VerifyMotorMove(false, "Rotary Polarizer");
                                                                                        AnalysisStudio.Program.WriteToErrorLog(ex);
                                                                                    }
                                                                                }
                                                                                else if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.EZHR17ENMotor.Configuration)
                                                                                {
                                                                                    m_rtManagerActuators.RotaryPolarizer.MoveTo(degrees);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Any other motor configuration ends the step with
                                                                                    // an exception thrown from the setter.
                                                                                    throw new Exception("Unsupported 'Rotary Polarizer' motor type.");
                                                                                }

                                                                                // Both supported paths end with the same wait of up
                                                                                // to 5 seconds for the motor to stop.
                                                                                m_rtManagerActuators.RotaryPolarizer.WaitStopped(TimeSpan.FromSeconds(5), null);
                                                                            },
                                                         delegate
                                                         {
                                                             m_tbStartValue.Metric = Metric.Angle;
                                                             m_tbEndValue.Metric = Metric.Angle;
                                                             m_tbResolution.Metric = Metric.Angle;
                                                             m_tbStartValue.Prefix = Prefix.Unit;
                                                             m_tbEndValue.Prefix = Prefix.Unit;
                                                             m_tbResolution.Prefix = Prefix.Unit;
                                                             m_tbStartValue.RangeMin = -360;
                                                             m_tbEndValue.RangeMin = -360;
                                                             m_tbResolution.RangeMin = 0.00001;
                                                             m_tbStartValue.RangeMax = 360;
                                                             m_tbEndValue.RangeMax = 360;
                                                             m_tbResolution.RangeMax = 720;

                                                             XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
                                                             YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
                                                             
                                                         }
                                                        )
                                  );
            }

            // Stage axes are offered only when the stage exists and the axis is not disabled; a
            // null axis counts as disabled through the "?? true" fallback. The sweep value is in
            // micro units and is converted to base units for MoveAbsolute, and each step waits up
            // to 20 seconds.
            if (m_rtDirector.AFM.HasStage)
            {
                if (m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true)
                {
                    XAxisEnabled = false;
                }
                else
                {
                    m_cbMirror.Items.Add(new MotorDefinition("X-Axis", curValue =>
                                                                        {
                                                                            m_rtDirector.AFM.Stage.AxisX.MoveAbsolute(DataValue.Convert(curValue, Prefix.Micro, Prefix.Unit));
                                                                            WaitForAxis(m_rtDirector.AFM.Stage.AxisX, TimeSpan.FromSeconds(20));
                                                                        },
                                                                () => OnSelectStageAxis(m_rtDirector.AFM.Stage.AxisX)
                        )
                    );

                    // The manual position box of the axis gets the axis range converted to micro
                    // units and is filled with the current position.
                    XAxisEnabled = true;
                    m_tbXAxisPosition.RangeMin = DataValue.Convert(m_rtDirector.AFM.Stage.AxisX.RangeMin, Prefix.Unit, Prefix.Micro);
                    m_tbXAxisPosition.RangeMax = DataValue.Convert(m_rtDirector.AFM.Stage.AxisX.RangeMax, Prefix.Unit, Prefix.Micro);
                    m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX.GetPosition();
                }

                if (m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true)
                {
                    YAxisEnabled = false;
                }
                else
                {
                    m_cbMirror.Items.Add(new MotorDefinition("Y-Axis", curValue =>
                                                                        {
                                                                            m_rtDirector.AFM.Stage.AxisY.MoveAbsolute(DataValue.Convert(curValue, Prefix.Micro, Prefix.Unit));
                                                                            WaitForAxis(m_rtDirector.AFM.Stage.AxisY, TimeSpan.FromSeconds(20));
                                                                        },
                                                                () => OnSelectStageAxis(m_rtDirector.AFM.Stage.AxisY)
                        )
                    );

                    YAxisEnabled = true;
                    m_tbYAxisPosition.RangeMin = DataValue.Convert(m_rtDirector.AFM.Stage.AxisY.RangeMin, Prefix.Unit, Prefix.Micro);
                    m_tbYAxisPosition.RangeMax = DataValue.Convert(m_rtDirector.AFM.Stage.AxisY.RangeMax, Prefix.Unit, Prefix.Micro);
                    m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY.GetPosition();
                }

                // The speed limits are the overlap of both axes' limits: the larger minimum and
                // the smaller maximum. X at 1..1000 and Y at 5..800 give 5..800. The track bar
                // takes both limits truncated to int.
                double minSpeed = Math.Max(m_rtDirector.AFM.StageConfig.X.SpeedMin, m_rtDirector.AFM.StageConfig.Y.SpeedMin);
                double maxSpeed = Math.Min(m_rtDirector.AFM.StageConfig.X.SpeedMax, m_rtDirector.AFM.StageConfig.Y.SpeedMax);
                m_trackBarXYSpeed.Minimum = (int)minSpeed;
                m_trackBarXYSpeed.Maximum = (int)maxSpeed;
                m_tbXYSpeed.RangeMin = DataValue.Convert(minSpeed, Prefix.Unit, Prefix.Micro);
                m_tbXYSpeed.RangeMax = DataValue.Convert(maxSpeed, Prefix.Unit, Prefix.Micro);
            }
            else
            {
                // Without a stage the XY group is hidden, and no axis entries are added.
                m_gbStage.Visible = false;
            }
               
            // Created only after every entry has been added, so there is one slot per list item.
            // Each slot keeps CalibrateMirrorParms defaults until the registry is read.
            m_savedMirrorParms = new CalibrateMirrorParms[m_cbMirror.Items.Count];
            for (var i = 0; i < m_savedMirrorParms.Length; ++i)
            {
                m_savedMirrorParms[i] = new CalibrateMirrorParms();
            }

            // These handlers are removed again in the FormClosing handler.
            m_rtManagerNanoIR.RxCoAverageData += m_rtManager_RxCoAverageData;
            m_rtManagerNanoIR.AlignmentLaserStarted += m_rtManager_AlignmentLaserStarted;
            m_rtManagerNanoIR.AlignmentLaserStopped += m_rtManager_AlignmentLaserStopped;
            m_rtManagerNanoIR.IRLaserErrorDetected += m_rtManager_IRLaserErrorDetected;

            // Set before the window handle exists, so m_chkGreenLaser_CheckedChanged returns early
            // and sends no laser command.
            m_chkGreenLaser.Checked = m_rtManagerNanoIR.AlignLaserOn;

            Load += UtilityCollectIRBackground_Load;
            FormClosing += UtilityCollectIRBackgroundr_FormClosing;

            m_tbStartValue.ValueUpdated += m_tbStartValue_ValueUpdated;
            m_tbEndValue.ValueUpdated += m_tbEndValue_ValueUpdated;
            m_tbResolution.ValueUpdated += m_tbResolution_ValueUpdated;
 
            // The wavenumber box limits follow the laser's tunable range, converted to centi
            // units.
            m_tbWavenumber.RangeMin = DataValue.Convert(m_rtManagerNanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.Unit, Prefix.Centi);
            m_tbWavenumber.RangeMax = DataValue.Convert(m_rtManagerNanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.Unit, Prefix.Centi);

            m_tbPolarization.Enabled        = m_rtManagerActuators.IRRotaryPolarizerEnabled;

            m_tbM20Position.Enabled         = m_rtManagerActuators.IRHasM20;
            m_tbM30Position.Enabled         = m_rtManagerActuators.IRHasM30;
            m_tbM40Position.Enabled         = m_rtManagerActuators.IRHasM40;
            // Chained assignment: m_tbLaserPower.Visible keeps this result, while
            // m_chkPolarizerAngle.Enabled is replaced by the assignment three lines down, which
            // enables it only with an enabled wire-grid polarizer and a hidden discrete power
            // list.
            m_chkPolarizerAngle.Enabled = m_tbLaserPower.Visible = m_rtManagerNanoIR.IRLaser.SupportsParameter(Parameter.LaserIntensityPercent) || m_rtManagerActuators.IsWireGridPolarizerEnabled;
            m_cbLaserPowerDiscrete.Visible  = m_rtManagerActuators.IRMeshAttenuatorEnabled;
            // Subscribed before BuildDiscretePowerList, so that when it selects the nearest
            // discrete power, the choice is copied back into the power box.
            m_cbLaserPowerDiscrete.SelectedIndexChanged += m_cbLaserPowerDiscrete_SelectedIndexChanged;
            m_chkPolarizerAngle.Enabled = m_rtManagerActuators.IsWireGridPolarizerEnabled && !m_cbLaserPowerDiscrete.Visible;


            // Runs after the list and the slots exist, because it selects an entry by index and
            // fills the per-entry slots.
            RegistryRestoreState();
            BuildDiscretePowerList();
        }

        /// <summary>
        /// Write-only. The speed controls stay enabled while either axis is enabled, judged by the
        /// other axis' position box. When X and Y are set in turn, the Y assignment decides the
        /// final state: X false then Y true leaves speed enabled.
        /// </summary>
        private bool XAxisEnabled
        {
            set
            {
                label11.Enabled = value;
                m_tbXAxisPosition.Enabled = value;

                m_btnStageWest.Enabled = value;
                m_btnStageEast.Enabled = value;

                bool speedEnabled = value || m_tbYAxisPosition.Enabled;
                labelXYSpeed.Enabled = speedEnabled;
                m_tbXYSpeed.Enabled = speedEnabled;
                m_trackBarXYSpeed.Enabled = speedEnabled;
            }
        }

        /// <summary>
        /// Counterpart of XAxisEnabled for the Y box, its label and the north/south jog buttons.
        /// </summary>
        private bool YAxisEnabled
        {
            set
            {
                label12.Enabled = value;
                m_tbYAxisPosition.Enabled = value;

                m_btnStageNorth.Enabled = value;
                m_btnStageSouth.Enabled = value;

                bool speedEnabled = value || m_tbXAxisPosition.Enabled;
                labelXYSpeed.Enabled = speedEnabled;
                m_tbXYSpeed.Enabled = speedEnabled;
                m_trackBarXYSpeed.Enabled = speedEnabled;
            }
        }

        /// <summary>
        /// Fills the discrete list only when the mesh attenuator is enabled and reports powers;
        /// otherwise the list stays empty. The selected item is the one whose value exactly equals
        /// the manager's nearest discrete power to the current power box value.
        /// </summary>
        private void BuildDiscretePowerList()
        {
            m_cbLaserPowerDiscrete.Items.Clear();
            var powers = m_rtManagerActuators.GetMeshAttenuatorDiscretePowers();
            if ((powers != null) && m_rtManagerActuators.IRMeshAttenuatorEnabled)
            {
                foreach (var power in powers)
                {
                    m_cbLaserPowerDiscrete.Items.Add(new Actuators.ManagerRealTimeActuators.DiscretePower(power));
                }

                double nearestPower = m_rtManagerActuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                foreach (Actuators.ManagerRealTimeActuators.DiscretePower power in m_cbLaserPowerDiscrete.Items)
                {
                    if (power.Value == nearestPower)
                    {
                        m_cbLaserPowerDiscrete.SelectedItem = power;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Used by the rotary motor and focus entries: no unit and no limits, so any value is
        /// accepted. Unlike the M12 and stage-axis entries, it does not call UpdateValue on the
        /// boxes.
        /// </summary>
        private void OnSelectRotaryMotor()
        {
            m_tbStartValue.Metric = Metric.None;
            m_tbEndValue.Metric = Metric.None;
            m_tbResolution.Metric = Metric.None;
            m_tbStartValue.Prefix = Prefix.Unit;
            m_tbEndValue.Prefix = Prefix.Unit;
            m_tbResolution.Prefix = Prefix.Unit;
            m_tbStartValue.RangeMin = double.NegativeInfinity;
            m_tbEndValue.RangeMin = double.NegativeInfinity;
            m_tbResolution.RangeMin = double.NegativeInfinity;
            m_tbStartValue.RangeMax = double.PositiveInfinity;
            m_tbEndValue.RangeMax = double.PositiveInfinity;
            m_tbResolution.RangeMax = double.PositiveInfinity;
            XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
            YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
        }

        /// <summary>
        /// A null actuator (an M20 or M30 that is not an IAnalogOut) falls back to ±10 V, like the
        /// designer defaults. The resolution box gets the same limits as start and end.
        /// </summary>
        private void OnSelectAnalogOut(Actuators.IAnalogOut actuator)
        {
            m_tbStartValue.Metric = Metric.Voltage;
            m_tbEndValue.Metric = Metric.Voltage;
            m_tbResolution.Metric = Metric.Voltage;
            m_tbStartValue.Prefix = Prefix.Unit;
            m_tbEndValue.Prefix = Prefix.Unit;
            m_tbResolution.Prefix = Prefix.Unit;
            m_tbStartValue.RangeMin = actuator == null ? -10 : actuator.MinVolts;
            m_tbEndValue.RangeMin = actuator == null ? -10 : actuator.MinVolts;
            m_tbResolution.RangeMin = actuator == null ? -10 : actuator.MinVolts;
            m_tbStartValue.RangeMax = actuator == null ? 10 : actuator.MaxVolts;
            m_tbEndValue.RangeMax = actuator == null ? 10 : actuator.MaxVolts;
            m_tbResolution.RangeMax = actuator == null ? 10 : actuator.MaxVolts;

            XAxisEnabled = !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
            YAxisEnabled = !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
        }

        /// <summary>
        /// Uses micro distance units and the axis range for start and end. The resolution may run
        /// from 0.01 base units up to the full span RangeMax − RangeMin. The swept axis' manual
        /// controls are disabled so it cannot be moved by hand, while the other axis follows its
        /// own disabled state.
        /// </summary>
        private void OnSelectStageAxis(StageAxis axis)
        {
            m_tbStartValue.Metric = Metric.Distance;
            m_tbEndValue.Metric = Metric.Distance;
            m_tbResolution.Metric = Metric.Distance;
            m_tbStartValue.Prefix = Prefix.Micro;
            m_tbEndValue.Prefix = Prefix.Micro;
            m_tbResolution.Prefix = Prefix.Micro;

            m_tbStartValue.RangeMin = DataValue.Convert(axis.RangeMin, Prefix.Unit, Prefix.Micro);
            m_tbEndValue.RangeMin = DataValue.Convert(axis.RangeMin, Prefix.Unit, Prefix.Micro);
            m_tbResolution.RangeMin = DataValue.Convert(0.01, Prefix.Unit, Prefix.Micro);

            m_tbStartValue.RangeMax = DataValue.Convert(axis.RangeMax, Prefix.Unit, Prefix.Micro);
            m_tbEndValue.RangeMax = DataValue.Convert(axis.RangeMax, Prefix.Unit, Prefix.Micro);
            m_tbResolution.RangeMax = DataValue.Convert(axis.RangeMax-axis.RangeMin, Prefix.Unit, Prefix.Micro);

            m_tbStartValue.UpdateValue();
            m_tbEndValue.UpdateValue();
            m_tbResolution.UpdateValue();

            XAxisEnabled = (axis != m_rtDirector.AFM.Stage.AxisX) && !(m_rtDirector.AFM.Stage.AxisX?.IsDisabled ?? true);
            YAxisEnabled = (axis != m_rtDirector.AFM.Stage.AxisY) && !(m_rtDirector.AFM.Stage.AxisY?.IsDisabled ?? true);
        }

        /// <summary>
        /// Polls the wire-grid polarizer every 50 ms until it stops or 5 seconds pass. It returns
        /// at once when there is no polarizer, and a timeout is not reported.
        /// </summary>
        private void WaitForPolarizer()
        {
            var startTimeStamp = DateTime.Now;
            var endTimeStamp = DateTime.Now + TimeSpan.FromSeconds(5);
            if (m_rtManagerActuators.WireGridPolarizer != null)
            {
                var wgp = m_rtManagerActuators.WireGridPolarizer;
                while ( wgp.IsMoving && DateTime.Now < endTimeStamp )
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(50));
            }
        }

        /// <summary>
        /// Polls a stage axis every 50 ms until it stops or the caller's timeout passes; it blocks
        /// the calling thread and reports no timeout.
        /// </summary>
        private void WaitForAxis(StageAxis axis, TimeSpan timeout)
        {
            var startTimeStamp = DateTime.Now;
            while (axis.IsMoving() && DateTime.Now.Subtract(startTimeStamp) < timeout)
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        #region State Management
        /// <summary>
        /// Writes the configuration values and one start/end/resolution triple per list slot under
        /// the current user's CalibrateMirror key. MirrorSaveState runs first, so pending edits on
        /// the selected entry are captured.
        /// </summary>
        public void RegistrySaveState()
        {
            string keyString = Program.RegKeyString + "\\IR\\CalibrateMirror";

            RegistryKey key = Registry.CurrentUser.CreateSubKey(keyString);

            Program.RegSet(key, "Wavenumber", m_tbWavenumber.ValueMicro);
            Program.RegSet(key, "Oversample", m_cbOversample.SelectedIndex);
            Program.RegSet(key, "Attenuation", m_tbLaserPower.Value);
            Program.RegSet(key, "Mirror", m_cbMirror.SelectedIndex);

            Program.RegSet(key, "M12Position", m_tbM12Position.Value);
            Program.RegSet(key, "M13Position", m_tbM13Position.Value);
            Program.RegSet(key, "M14Position", m_tbM14Position.Value);
            Program.RegSet(key, "M20Position", m_tbM20Position.Value);
            Program.RegSet(key, "M30Position", m_tbM30Position.Value);
            Program.RegSet(key, "M40Position", m_tbM40Position.Value);
            Program.RegSet(key, "FocusPosition", m_tbFocus.Value);

            MirrorSaveState();
            for (int i = 0; i < m_savedMirrorParms.Length; ++i)
            {
                Program.RegSet(key, "StartValue" + i, m_savedMirrorParms[i].Start);
                Program.RegSet(key, "EndValue" + i, m_savedMirrorParms[i].End);
                Program.RegSet(key, "Resolution" + i, m_savedMirrorParms[i].Resolution);
            }

            Program.RegSet(key, "SettleTime", m_tbSettleTime.Value);
            Program.RegSet(key, "XYSpeed", m_tbXYSpeed.Value);
            Program.RegSet(key, "FocusAxisCorrection", m_chkUseFocusAxisCorrection.Checked);
            key.Close();
        }

        /// <summary>
        /// Reads back what RegistrySaveState wrote. Missing values get defaults: wavenumber 1000,
        /// power 50, start 0, end 360, resolution 1, speed 1000, focus correction on. The speed and
        /// focus-correction settings are then pushed to the hardware managers. The key is created
        /// if it does not exist.
        /// </summary>
        public void RegistryRestoreState()
        {
            string keyString = Program.RegKeyString + "\\IR\\CalibrateMirror";

            RegistryKey key = Registry.CurrentUser.CreateSubKey(keyString);

            m_tbWavenumber.ValueMicro = Program.RegGetDouble(key, "Wavenumber", 1000);
            Program.RegGetCB(m_cbOversample, key, "Oversample", 0);
            m_tbLaserPower.Value = Program.RegGetDouble(key, "Attenuation", 50);
            // The entry is selected here before the per-entry slots are read, so
            // MirrorRestoreState runs again further down to load the selected entry's saved
            // values.
            Program.RegGetCB(m_cbMirror, key, "Mirror", 0);

            m_tbM12Position.Value = Program.RegGetDouble(key, "M12Position", 0);
            m_tbM13Position.Value = Program.RegGetDouble(key, "M13Position", 0);
            m_tbM14Position.Value = Program.RegGetDouble(key, "M14Position", 0);
            m_tbM20Position.Value = Program.RegGetDouble(key, "M20Position", 0);
            m_tbM30Position.Value = Program.RegGetDouble(key, "M30Position", 0);
            m_tbM40Position.Value = Program.RegGetDouble(key, "M40Position", 0);
            m_tbFocus.Value = Program.RegGetDouble(key, "FocusPosition", 0);

            // A failed read ends the loop; slots not yet read keep their defaults, and the rest of
            // the restore still runs.
            try
            {
                for (int i = 0; i < m_savedMirrorParms.Length; ++i)
                {
                    m_savedMirrorParms[i].Start = Program.RegGetDouble(key, "StartValue" + i, 0);
                    m_savedMirrorParms[i].End = Program.RegGetDouble(key, "EndValue" + i, 360);
                    m_savedMirrorParms[i].Resolution = Program.RegGetDouble(key, "Resolution" + i, 1);
                }
            }
            catch
            {
            }
            MirrorRestoreState();

            m_tbSettleTime.Value = Program.RegGetDouble(key, "SettleTime", 0);
            m_tbXYSpeed.Value = Program.RegGetDouble(key, "XYSpeed", 1000);
            // The track bar follows the restored speed in micro units before UpdateStageXYSpeed
            // applies it to both axes.
            m_trackBarXYSpeed.Value = (int)m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro);
            UpdateStageXYSpeed();
            m_chkUseFocusAxisCorrection.Checked = Program.RegGetBool(key, "FocusAxisCorrection", true);
            key.Close();

            // Pushed directly because setting Checked raises the checkbox handler only when the
            // value changes.
            m_rtManagerActuators.UseFocusAxisCorrection = m_chkUseFocusAxisCorrection.Checked;
        }

        /// <summary>
        /// Copies the three sweep boxes into the selected entry's slot. It does nothing while
        /// m_updating is set or when no valid entry is selected. Each box's ValueUpdated handler
        /// calls it.
        /// </summary>
        private void MirrorSaveState()
        {
            if (m_updating)
                return;

            int index = m_cbMirror.SelectedIndex;
            if (index >= 0 && index < m_savedMirrorParms.Length)
            {
                m_savedMirrorParms[index].Start = m_tbStartValue.Value;
                m_savedMirrorParms[index].End = m_tbEndValue.Value;
                m_savedMirrorParms[index].Resolution = m_tbResolution.Value;
            }
        }

        /// <summary>
        /// Loads the selected slot into the boxes with m_updating forced on, so the resulting
        /// ValueUpdated events do not save back. The previous flag is put back afterwards, so a
        /// caller that had already set it keeps it set.
        /// </summary>
        private void MirrorRestoreState()
        {
            var saveUpdating = m_updating;
            m_updating = true;

            int index = m_cbMirror.SelectedIndex;
            if (index >= 0 && index < m_savedMirrorParms.Length)
            {
                m_tbStartValue.Value = m_savedMirrorParms[index].Start;
                m_tbEndValue.Value = m_savedMirrorParms[index].End;
                m_tbResolution.Value = m_savedMirrorParms[index].Resolution;
            }

            m_updating = saveUpdating;
        }

        /// <summary>
        /// Applies every position in the Configuration group. The laser retune starts
        /// asynchronously, the other actuators are set while it runs, and then the method waits for
        /// the retune with the laser's default timeout before a final wait for all motors. The
        /// wavenumber is rounded to 6 decimals wherever it is passed. It blocks the calling thread.
        /// </summary>
        private void UpdateMirrorPositions()
        {
            m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5), null);

            // Set by the SetWavelength callback; if it is not set in time, VerifyLaser below
            // receives false.
            EventWaitHandle tuneComplete = new ManualResetEvent(false);
            m_rtManagerNanoIR.IRLaser.SetParameter(Parameter.DGMode, m_rtManagerNanoIR.IR6455Config.DGMode, null);
            m_rtManagerNanoIR.IRLaser.SetWavelength(Math.Round(m_tbWavenumber.ValueCenti, 6), (int)m_tbM12Position.Value,
                (wn, ex) =>
                {
                    tuneComplete.Set();
                    ManagerRealTimeNanoIR.VerifyLaser(ex, "SetWavelength", m_rtManagerNanoIR.IRLaser.LaserCtrl);
                });
            m_rtManagerActuators.IRSetM13(m_tbM13Position.Value);
            m_rtManagerActuators.IRSetM14(m_tbM14Position.Value);
            m_rtManagerActuators.IRSetM20(m_tbM20Position.Value);
            m_rtManagerActuators.IRSetM30(m_tbM30Position.Value);
            m_rtManagerActuators.IRSetM40(m_tbM40Position.Value);
            // Skipped while a focus entry is being swept, so that motor goes straight to the
            // sweep's start value.
            if (!m_bNotFocus)
			{
			    m_rtManagerActuators.IRFocusAdjustPosition(m_tbFocus.Value);
                m_rtManagerActuators.IROAPFocusMoveToPosition(m_tbFocus.Value);
			}

            if (m_rtManagerNanoIR.IRLaser.SupportsParameter(Parameter.LaserIntensityPercent))
            {
                m_rtManagerNanoIR.IRLaser.SetParameter(Parameter.LaserIntensityPercent, m_tbLaserPower.ValueHecto, null);
            }

            // Four cases. With the wire-grid polarizer enabled and angle mode checked, the angle
            // is set directly and the rotary polarizer is derived from it. Enabled without angle
            // mode, attenuation follows the power box. Present but disabled, attenuation is 1.0.
            // With no wire grid at all, the rotary polarizer is set from the power box.
            if (m_rtManagerActuators.HasWireGridPolarizer)
            {
                if (m_rtManagerActuators.IsWireGridPolarizerEnabled)
                {
                    if (m_chkPolarizerAngle.Checked)
                    {
                        m_rtManagerActuators.IRSetWGPAngle(m_tbAttenuatorAngle.Value);
                        m_rtManagerActuators.IRSetRotaryPolarizerByAttenAngle(m_tbPolarization.Value, m_tbAttenuatorAngle.Value, Math.Round(m_tbWavenumber.ValueCenti, 6));
                    }
                    else
                    {
                        m_rtManagerActuators.IRSetWGPAtten(m_tbLaserPower.ValueHecto, Math.Round(m_tbWavenumber.ValueCenti, 6));
                        m_rtManagerActuators.IRSetRotaryPolarizer(m_tbPolarization.Value, m_tbLaserPower.ValueHecto, Math.Round(m_tbWavenumber.ValueCenti, 6));
                    }
                }
                else
                {
                    m_rtManagerActuators.IRSetWGPAtten(1.0, Math.Round(m_tbWavenumber.ValueCenti, 6));
                }
            }
            else
            {
                m_rtManagerActuators.IRSetRotaryPolarizer(m_tbPolarization.Value, m_tbLaserPower.ValueHecto, Math.Round(m_tbWavenumber.ValueCenti, 6));
            }

            if (m_rtManagerActuators.IRHasMeshAttenuator)
            {
                if (m_rtManagerActuators.IRMeshAttenuatorEnabled)
                {
                    // A selected discrete power overrides the power box, and the box then shows
                    // the power the attenuator reports it applied.
                    var power = m_cbLaserPowerDiscrete.SelectedItem as Actuators.ManagerRealTimeActuators.DiscretePower;
                    if (power != null)
                    {
                        m_tbLaserPower.ValueHecto = power.Value;
                    }

                    m_tbLaserPower.ValueHecto = m_rtManagerActuators.IRSetMeshAttenuatorPower(m_tbLaserPower.ValueHecto);
                }
                else
                {
                    // disable mesh attenuator
                    m_rtManagerActuators.IRSetMeshAttenuatorPower(1);
                }
            }
            
            // The retune is awaited only here, after all other moves were started, so the motor
            // moves overlap the retune.
            ManagerRealTimeNanoIR.VerifyLaser(tuneComplete.WaitOne(m_rtManagerNanoIR.IRLaser.LaserCtrl.DefaultTimeout), "SetWavelength - timeout", m_rtManagerNanoIR.IRLaser.LaserCtrl);

            m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5), null);
        }

        /// <summary>
        /// Setter for the M12 entry. It retunes to the current wavenumber with the step value
        /// (truncated to int) as the M12 position, does not wait for completion, and records the
        /// wavenumber on the manager.
        /// </summary>
        private void SetM12Position(double curValue)
        {
            m_rtManagerNanoIR.IRLaser.SetParameter(Parameter.DGMode, m_rtManagerNanoIR.IR6455Config.DGMode, null);
            m_rtManagerNanoIR.IRLaser.SetWavelength(Math.Round(m_tbWavenumber.ValueCenti, 6), (int)curValue, null);
            m_rtManagerNanoIR.Wavenumber = Math.Round(m_tbWavenumber.ValueCenti, 6);
        }
        #endregion

        #region UI Helpers

        /// <summary>
        /// The oversample index is log2 of the co-average count, following the list order 1x
        /// through 256x: index 3 means 8x. It is -1 when nothing is selected.
        /// </summary>
        private int CoaveragesLog2
        {
            get { return m_cbOversample.SelectedIndex; }
        }

        #region UI Done Methods
        private void EnableACQControls()
        {
            m_gbSweepParams.Enabled = true;
            m_btnAcquire.Enabled = true;
        }

        private void DisableACQControls()
        {
            m_gbSweepParams.Enabled = false;
            m_btnAcquire.Enabled = false;
            m_btnSave.Enabled = false;
        }

        /// <summary>
        /// Returns max − min of the block. A single sample gives 0, and an empty array gives
        /// positive infinity because both starting infinities remain.
        /// </summary>
        private double CalculatePeakToPeakAmplitude(double[] data)
        {
            double minHeight = double.PositiveInfinity;
            double maxHeight = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                minHeight = Math.Min(minHeight, data[i]);
                maxHeight = Math.Max(maxHeight, data[i]);
            }
            return Math.Abs(maxHeight - minHeight);
        }

        #endregion
        #endregion

        /// <summary>
        /// Sets both axis velocities to the same speed box value in micro units and syncs the track
        /// bar. Any failure, including a value outside the track bar limits, is shown as a message
        /// instead of being thrown.
        /// </summary>
        private void UpdateStageXYSpeed()
        {
            // If we were called by another, non-ui, thread then we need to
            // call ourselves again via the UI's invoke method
            if (InvokeRequired == true)
            {
                UpdateCallback cb = new UpdateCallback(UpdateStageXYSpeed);
                this.Invoke(cb);
                return;
            }

            if (m_rtDirector.AFM.HasStage == true)
            {
                try
                {
                    m_trackBarXYSpeed.Value = (int)m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro);
                    m_rtDirector.AFM.Stage.SetVelocityX(m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro));
                    m_rtDirector.AFM.Stage.SetVelocityY(m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro));
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Invalid Stage XY Speed");
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread; fractional milliseconds are truncated, so 1.7 ms sleeps 1 ms.
        /// </summary>
        private void WaitSettleTime()
        {
            Thread.Sleep((int)m_tbSettleTime.ValueMilli);
        }

        /// <summary>
        /// Aborts a sweep: signals the laser start to cancel, stops the laser, clears the
        /// calibrating flag and re-enables the controls the Sweep handler disabled. Also runs when
        /// the manager reports an IR laser error.
        /// </summary>
        private void Cancel()
        {
            m_cxLaserEvent.Set();
            m_rtManagerNanoIR.IRStopLaser(false);
            m_rtManagerNanoIR.IRCalibratingMirror = false;

            m_btnAcquire.Enabled = true;
            m_gbConfig.Enabled = true;
            m_gbSweepParams.Enabled = true;
        }

        #region Event Handlers
        private void UtilityCollectIRBackground_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves state, detaches the manager events, clears the calibrating flag and restores the
        /// focus-correction setting cached at construction.
        /// </summary>
        private void UtilityCollectIRBackgroundr_FormClosing(object sender, FormClosingEventArgs e)
        {
            RegistrySaveState();
            m_rtManagerNanoIR.RxCoAverageData -= m_rtManager_RxCoAverageData;
            m_rtManagerNanoIR.AlignmentLaserStarted -= m_rtManager_AlignmentLaserStarted;
            m_rtManagerNanoIR.AlignmentLaserStopped -= m_rtManager_AlignmentLaserStopped;
            m_rtManagerNanoIR.IRLaserErrorDetected -= m_rtManager_IRLaserErrorDetected;
            m_rtManagerNanoIR.IRCalibratingMirror = false;
            m_rtManagerActuators.UseFocusAxisCorrection = m_cachedUseFocusAxisCorrection;
        }

        /// <summary>
        /// Drives the sweep, one call per co-averaged block. Blocks from other channels are
        /// ignored, and so is any block while Sweep is enabled, since an enabled Sweep button means
        /// no sweep is running. Within the point count, it disarms, records the peak, steps the
        /// target, settles and re-arms, so the next block belongs to the new position.
        /// </summary>
        private void m_rtManager_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            if (channel != m_rtManagerNanoIR.IRCalibrateMirrorChannel)
                return;

            if (m_btnAcquire.Enabled == true)
                return;

            // The first block sets up the plot: start and increment are converted from the boxes'
            // prefix to base units, and the caption is the entry name plus the unit when the box
            // has a metric.
            if (m_curPoint == 0)
            {
                m_calPlot.ClearData();

                var m = m_tbStartValue.Prefix;
                m_calPlot.DefaultStart = DataValue.Convert(m_tbStartValue.Value, m, Prefix.Unit);
                m_calPlot.DefaultIncrement = DataValue.Convert(m_tbResolution.Value, m, Prefix.Unit);

                var name = m_cbMirror.Text;
                if (m_tbStartValue.Units.Metric != Metric.None)
                {
                    name += String.Format(" ({0})", m_tbStartValue.Units.String);
                }
                m_calPlot.XAxis.Caption = name;
            }

            if (m_curPoint < m_numPoints)
            {
                m_rtManagerNanoIR.IR6455.DisarmCoAverager();

                double peak = CalculatePeakToPeakAmplitude(data);
                m_irPowerMeter.Value = peak * m_scale;

                m_calPlot.PlotYAppend(peak);

                // Clamping keeps a truncated point count from overshooting the end. With start 0,
                // end 10 and resolution 3, the plot gets 0, 3, 6 and 9, and after the last of
                // these the target becomes min(12, 10) = 10.
                m_curValue = Math.Min(m_curValue + m_tbResolution.Value, m_tbEndValue.Value);
                (m_cbMirror.SelectedItem as MotorDefinition)?.SetValue(m_curValue);

                m_curPoint++;

                WaitSettleTime();
                m_rtManagerNanoIR.IR6455.ArmCoAverager();
            }
            else
            {
                // The block arriving after the last point ends the sweep: the co-averager is not
                // re-armed and the controls come back. With 4 points, the fifth block lands here.
                m_btnAcquire.Enabled = true;
                m_gbConfig.Enabled = true;
                m_gbSweepParams.Enabled = true;
            }
        }

        private void m_cbLaserPowerDiscrete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen discrete power into the power box, which UpdateMirrorPositions
            // reads.
            var power = m_cbLaserPowerDiscrete.SelectedItem as Actuators.ManagerRealTimeActuators.DiscretePower;
            if (power != null)
            {
                m_tbLaserPower.ValueHecto = power.Value;
            }
        }

        private void m_btn1X_CheckedChanged(object sender, EventArgs e)
        {
            // Each scale button sets the meter multiplier and clears the meter.
            m_scale = 1.0;
            m_irPowerMeter.Reset();
        }

        private void m_btn10X_CheckedChanged(object sender, EventArgs e)
        {
            m_scale = 10;
            m_irPowerMeter.Reset();
        }

        private void m_btn100X_CheckedChanged(object sender, EventArgs e)
        {
            m_scale = 100;
            m_irPowerMeter.Reset();
        }

        private void m_btn1000X_CheckedChanged(object sender, EventArgs e)
        {
            m_scale = 1000;
            m_irPowerMeter.Reset();
        }
        
        /// <summary>
        /// Starts a sweep. The point count is (end − start) / resolution, truncated, plus 1: 0 to
        /// 10 in steps of 2.5 gives 5 points.
        /// </summary>
        private void m_btnAcquire_Click(object sender, EventArgs e)
        {
            m_rtManagerNanoIR.IRStopLaser(true);

            m_numPoints = (int)((m_tbEndValue.Value - m_tbStartValue.Value) / m_tbResolution.Value) + 1;
            m_curValue = m_tbStartValue.Value;

            // The case-insensitive match covers both "Focus" and "IR Focus"; the flag is cleared
            // again straight after the positions are applied.
            m_bNotFocus = m_cbMirror.Text.ToLower().Contains("focus");
            UpdateMirrorPositions();
            m_bNotFocus = false;

            (m_cbMirror.SelectedItem as MotorDefinition)?.SetValue(m_curValue);

            WaitSettleTime();

            m_rtManagerNanoIR.IRCoAverageStartACQThread();
            m_rtManagerNanoIR.IRCollectingBackground = false;
            m_rtManagerNanoIR.HRCoAvgTrigEnabled = false;
            
            // The trigger is external unless the configured laser pulse source is Trig2, which
            // uses HiRes1. Re-arm is manual because the data handler arms once per point.
            var trigger = CoAvgTrigger.External;
            if (m_rtDirector.NanoIR.IR6455Config.LaserPulseSource == ConfigFileIR6455.LaserPulse.Trig2)
            {
                trigger = CoAvgTrigger.HiRes1;
            }
            m_rtManagerNanoIR.IRConfigureHSCoAvg(ConfigFile<ConfigFileIR6455>.Config.HSSampleRate, CoaveragesLog2,
                                                 CoAvgReArm.Manual, trigger,
                                                 ConfigFile<ConfigFileIR6455>.Config.Delay);

            m_curPoint = 0;
            m_rtManagerNanoIR.IRCalibratingMirror = true;
            // Deflection mode listens on channel B, and power mode on A minus B; only blocks from
            // this channel advance the sweep.
            m_rtManagerNanoIR.IRCalibrateMirrorChannel = m_rbtnDeflection.Checked ? CoAverageChannel.B : CoAverageChannel.A_MINUS_B;
            m_rtManagerNanoIR.IR6455.setMode(Mode.Stamp);

            m_cxLaserEvent.Reset();
            // Once the laser is on, the callback arms the co-averager for the first point. If the
            // laser is off and no stop was requested, it reports that the laser is not emitting.
            // Any error is shown as a message.
            m_rtDirector.NanoIR.IRStartLaser(m_cxLaserEvent, delegate(Exception ex)
            {
                try
                {
                    if (ex != null)
                        throw ex;

                    if (m_rtManagerNanoIR.IRLaserOn == true)
                    {
                        m_rtManagerNanoIR.IR6455.ArmCoAverager();
                    }
                    else
                    {
                        if (!m_rtManagerNanoIR.LaserStopRequested.WaitOne(0))
                            throw new Exception("Laser not emitting.");
                    }
                }
                catch (Exception anEx)
                {
                    Program.ShowErrorMessage(anEx, "Laser Start Error");
                }
            });

            // A disabled Sweep button marks the sweep as running for both the data handler and the
            // Cancel button.
            m_btnAcquire.Enabled = false;
            m_gbSweepParams.Enabled = false;
            m_gbConfig.Enabled = false;
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // With no sweep running, Cancel closes the dialog; during a sweep, it only aborts the
            // sweep.
            if (m_btnAcquire.Enabled == true)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                Cancel();
            }
        }

        private void m_btnCopyPosition_Click(object sender, EventArgs e)
        {
            // Copies the X position of the graph's first cursor, which is attached to the sweep
            // plot.
            Clipboard.SetDataObject(m_graph.Cursors[0].XPosition.ToString());
        }

        private void m_btnGetFocusPosition_Click(object sender, EventArgs e)
        {
	        // Finds and assigns the focus position, then shows it and copies it with up to 4
	        // decimals (12.345678 becomes "12.3457"), and finally waits up to 20 seconds for the
	        // focus motor.
	        double val = m_rtManagerActuators.IRFocusFind();
	        m_rtManagerActuators.IRFocusAssignPosition(val);
	        m_tbFocus.Value = val;

	        string s = String.Format("{0:0.####}", val);
	        Clipboard.SetDataObject(s);

	        Lorvovia.Utilities.MessageBox.Forms.ShowMessage(s, "Focus Position", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            m_rtManagerActuators.IRWaitForFocus(TimeSpan.FromSeconds(20), null);
        }

        private void m_cbMirror_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The on-select action changes units and limits before the saved values are loaded;
            // m_updating keeps those intermediate box changes out of the new entry's slot.
            m_updating = true;

            (m_cbMirror.SelectedItem as MotorDefinition)?.OnSelect();

            MirrorRestoreState();

            m_updating = false;
        }

        /// <summary>
        /// Reloads the calibration table and refills the position boxes without moving any
        /// hardware; Move now applies them. If loading fails, nothing is changed.
        /// </summary>
        private void m_tbReloadMirrorPositions_Click(object sender, EventArgs e)
        {
            try
            {
                m_rtManagerNanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl"));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to re-load mirror calibration table file");
                return;
            }

            // Positions are looked up for the focus location matching the measurement mode (sample
            // for Deflection, IR detector for Power), and the original location is restored at the
            // end. The polarization offset comes from its box only when the rotary polarizer is
            // enabled.
            var focus = m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus;
            var newFocus = m_rbtnDeflection.Checked ? IRLaserCtrl.FocusLocation.Sample : IRLaserCtrl.FocusLocation.IRDetector;
            m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = newFocus;
            m_rtManagerNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = m_rtManagerActuators.IRRotaryPolarizerEnabled ? m_tbPolarization.Value : 0.0;

            double wavenumber = Math.Round(m_tbWavenumber.ValueCenti, 6);
            m_tbM12Position.Value = m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM12Value(wavenumber);
            m_tbM13Position.Value = (double)m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(wavenumber);
            m_tbM14Position.Value = (double)m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(wavenumber);
            m_tbM20Position.Value = (double)m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(wavenumber);
            m_tbM30Position.Value = (double)m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(wavenumber);
            if (m_rtManagerActuators.IRHasM40)
            {
                // M40 takes the power-meter position for the detector location and the tip
                // position otherwise.
                m_tbM40Position.Value = IRLaserCtrl.FocusLocation.IRDetector == newFocus ?
                                                                               m_rtManagerActuators.IRGetM40PowerMeterPosition() :
                                                                               m_rtManagerActuators.IRGetM40TipPosition();
            }

            m_tbFocus.Value = m_rtManagerActuators.GetFocusValue(wavenumber);

            // Stage positions are refreshed as well, with 0 for a missing axis.
            m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX?.GetPosition() ?? 0;
            m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY?.GetPosition() ?? 0;

            m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = focus;
        }

        private void m_btnMoveNow_Click(object sender, EventArgs e)
        {
            UpdateMirrorPositions();
        }

        private void m_tbStartValue_ValueUpdated()
        {
            // Every edit of a sweep box is stored in the selected entry's slot.
            this.MirrorSaveState();
        }

        private void m_tbEndValue_ValueUpdated()
        {
            this.MirrorSaveState();
        }

        private void m_tbResolution_ValueUpdated()
        {
            this.MirrorSaveState();
        }

        private void m_tbWavenumber_ValueUpdated()
        {
        }

        /// <summary>
        /// The checkbox is disabled until the laser manager calls back. The callback re-enables it
        /// through Invoke and shows any error, combining an Invoke failure with the laser error in
        /// an AggregateException.
        /// </summary>
        private void m_chkGreenLaser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IsHandleCreated)
                    return;

                m_chkGreenLaser.Enabled = false;

                if (m_chkGreenLaser.Checked)
                {
                    m_rtDirector.NanoIR.TurnOnAlignmentLaser(false, null, (on, err) =>
                    {
                        try
                        {
                            Invoke(new Action(() => {
                                m_chkGreenLaser.Enabled = true;
                            }));
                        }
                        catch (Exception anEx)
                        {
                            err = err == null ? anEx : new AggregateException(err, anEx);
                        }
                        
                        if (err != null)
                            Program.ShowErrorMessage(err, "Align Laser Error");
                    });
                }
                else
                {
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser(null, (on, err) =>
                    {
                        try
                        {
                            Invoke(new Action(() => { m_chkGreenLaser.Enabled = true; }));
                        }
                        catch (Exception anEx)
                        {
                            err = err == null ? anEx : new AggregateException(err, anEx);
                        }
                        
                        if (err != null)
                            Program.ShowErrorMessage(err, "Align Laser Error");
                    });
                }
            }
            catch (Exception anEx)
            {
                m_chkGreenLaser.Enabled = true;
                Program.ShowErrorMessage(anEx, "Error");
            }
        }

        private void m_rtManager_AlignmentLaserStarted()
        {
            // Manager events are marshalled to the UI thread through the main form's Invoke;
            // setting Checked raises CheckedChanged only when the state actually changes.
            if (InvokeRequired == true)
            {
                Program.TheMainForm.Invoke(new Action(this.m_rtManager_AlignmentLaserStarted));
                return;
            }

            m_chkGreenLaser.Checked = true;
        }

        private void m_rtManager_AlignmentLaserStopped()
        {
            if (InvokeRequired == true)
            {
                Program.TheMainForm.Invoke(new Action(this.m_rtManager_AlignmentLaserStopped));
                return;
            }

            m_chkGreenLaser.Checked = false;
        }

        private void m_rtManager_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            Cancel();
        }

        private void m_chkPolarizerAngle_CheckedChanged(object sender, EventArgs e)
        {
            // Angle mode makes the attenuator angle editable and locks the power box, and the
            // reverse otherwise; UpdateMirrorPositions reads the same checkbox.
            m_tbAttenuatorAngle.Enabled = m_chkPolarizerAngle.Checked;
            m_tbLaserPower.Enabled = !m_chkPolarizerAngle.Checked;
        }

        private void m_trackBarXYSpeed_Scroll(object sender, EventArgs e)
        {
            // The track bar value is written into the speed box as text, then the speed is applied
            // to the stage.
            m_tbXYSpeed.Text = m_trackBarXYSpeed.Value.ToString();
            UpdateStageXYSpeed();
        }

        #endregion

        #region Controls

	    private void m_tbXYSpeed_ValueUpdated()
	    {
		    UpdateStageXYSpeed();
	    }

        private void m_tbXAxisPosition_ValueUpdated()
        {
            // Editing a position box moves the axis at once, without waiting for it to stop.
            m_rtDirector.AFM.Stage.AxisX.MoveAbsolute(m_tbXAxisPosition.ValueMicro);
        }

        private void m_tbYAxisPosition_ValueUpdated()
        {
            m_rtDirector.AFM.Stage.AxisY.MoveAbsolute(m_tbYAxisPosition.ValueMicro);
        }

        private void m_btnStageNorth_MouseDown(object sender, MouseEventArgs e)
        {
            // Holding a jog button moves the stage continuously at the speed box value: North is
            // +Y, South −Y, West −X, East +X.
            m_rtDirector.AFM.Stage.MoveDirection(0, m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro), 0);
        }

        private void m_btnStageNorth_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Releasing the button ends mouse capture, which stops the stage and refreshes both
            // position boxes.
            m_rtDirector.AFM.Stage.Stop();
            m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX.GetPosition();
            m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY.GetPosition();
        }

        private void m_btnStageSouth_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtDirector.AFM.Stage.MoveDirection(0, -m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro), 0);
        }

        private void m_btnStageSouth_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Same stop-and-refresh as the other jog buttons.
            m_rtDirector.AFM.Stage.Stop();
            m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX.GetPosition();
            m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY.GetPosition();
        }

        private void m_btnStageWest_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtDirector.AFM.Stage.MoveDirection(-m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro), 0, 0);
        }

        private void m_btnStageWest_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Same stop-and-refresh as the other jog buttons.
            m_rtDirector.AFM.Stage.Stop();
            m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX.GetPosition();
            m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY.GetPosition();
        }

        private void m_btnStageEast_MouseDown(object sender, MouseEventArgs e)
        {
            m_rtDirector.AFM.Stage.MoveDirection(m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro), 0, 0);
        }

        private void m_btnStageEast_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Same stop-and-refresh as the other jog buttons.
            m_rtDirector.AFM.Stage.Stop();
            m_tbXAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisX.GetPosition();
            m_tbYAxisPosition.ValueMicro = m_rtDirector.AFM.Stage.AxisY.GetPosition();
        }

        private void m_chkUseFocusAxisCorrection_CheckedChanged(object sender, EventArgs e)
        {
            // Applies immediately; the value cached at construction is restored when the form
            // closes.
            m_rtManagerActuators.UseFocusAxisCorrection = m_chkUseFocusAxisCorrection.Checked;
        }
        #endregion
    }
}
