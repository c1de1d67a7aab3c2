/*
 * Creates, drives and tears down the beam-path actuators of an IR laser setup: mirrors, OAP axes,
 * focus motors, polarizers, mesh attenuators and flippers. ControllerConnect runs Setup, which
 * builds actuator objects from the actuator configuration and binds the known ones by name to
 * typed properties. Setup then homes stepper axes, exercises the M20/M30 analog outputs on worker
 * threads and moves to saved positions; ControllerDisconnect reverses this through TakeDown. Many
 * positions are derived from the laser controller's wavenumber lookup tables, and the OAPFocus and
 * MREFX/MREFY offsets are persisted in the NanoIR configuration and applied as motor = logical -
 * offset. Many move and read failures are routed to Verify, VerifyMotorMove or the error log
 * rather than thrown to the caller.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Exceptions;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Stage;
using AnalysisStudio.NanoIR;
using NewFocus.Picomotor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// Used to interface with actuators through a constant state, real-time interface.
    /// </summary>
    public class ManagerRealTimeActuators : ManagerRealTime
    {
        #region Actuator Names
        /// <summary>
        /// Holds the names that AssignActuator compares, ignoring case, against each created
        /// actuator's Name to fill the typed properties below. A configured actuator whose name is
        /// not listed here still goes into Motors or Flippers but gets no typed property.
        /// </summary>
        public static class ActuatorNames
        {
            /// <summary>
            /// Builds a new six-element array on every read, so callers never share or alter one
            /// instance; M12, the focus, OAP, MREF, polarizer and flipper names are not part of it.
            /// </summary>
            public static IEnumerable<string> Names
            {
                get
                {
                    return new string[6] {
                        M13, M14, M20, M30, M40, PZ1
                    };
                }
            }

            /// <summary>
            /// AssignActuator does not test this name; the motor inserted by
            /// CaptureM12EksplaInternalMotorMotor carries the same literal text.
            /// </summary>
            public static readonly string M12 = "M12";
            public static readonly string M13 = "M13";
            public static readonly string M14 = "M14";
            public static readonly string M20 = "M20";
            public static readonly string M30 = "M30";
            public static readonly string M40 = "M40";

            /// <summary>
            /// Corresponding to 'ManagerRealTimeActuators.PZ1'
            /// </summary>
            public static readonly string PZ1 = "PZ1";
            public static readonly string Focus = "Focus";
            public static readonly string OAPFocus = "OAPFocus";
            public static readonly string TransFocus = "TransFocus";
            public static readonly string OAPX = "OAPX";
            public static readonly string OAPY = "OAPY";
            public static readonly string OAPX2 = "OAPX2";
            public static readonly string OAPY2 = "OAPY2";
            public static readonly string MREFX = "MREFX";
            public static readonly string MREFY = "MREFY";
            public static readonly string WireGridPolarizer = "WireGridPolarizer";
            public static readonly string RotaryPolarizer = "RotaryPolarizer";
            /// <summary>
            /// The two flipper names contain a space and are not among the names AssignActuator
            /// checks.
            /// </summary>
            public static readonly string FTIRFlipper1 = "FTIR flipper1";
            public static readonly string FTIRFlipper2 = "FTIR flipper2";
        }
        #endregion

        #region Private Data
        /// <summary>
        /// Set by ControllerConnect after a successful Setup, or after a failed one when
        /// IgnoreHardware is on, and cleared by ControllerDisconnect; IsInitialized and
        /// ControllerConnected both return it.
        /// </summary>
        bool m_isInitialized = false;
        ManualResetEvent m_cxEvent = new ManualResetEvent(true);

        /// <summary>
        /// Source of the laser, wavenumber, attenuation, AFM and actuator-lookup services used
        /// throughout; most members dereference it, so it must be non-null.
        /// </summary>
        DirectorOfRealtimeManagement m_rtDirector = null;
        /// <summary>
        /// Starts as a default instance so the property below has a value before Setup;
        /// InitializeReferenceMirrorManager replaces it and TakeDown disposes it.
        /// </summary>
        ReferenceMirrorMotorManager m_referenceMirrorManager = new ReferenceMirrorMotorManager();

        /// <summary>
        /// Signalled means no M20 exercise run is in progress; ExerciseGalvo resets it before
        /// queueing the worker and the worker sets it in its finally block, after the ramp back to
        /// zero. Starting signalled lets IRWaitGalvoExerciseLoopComplete return at once when M20 is
        /// absent or not exercised.
        /// </summary>
        ManualResetEvent m_galvoExerciseM20Complete = new ManualResetEvent(true);
        /// <summary>
        /// Same role as the M20 event, for the M30 exercise worker.
        /// </summary>
        ManualResetEvent m_galvoExerciseM30Complete = new ManualResetEvent(true);
        /// <summary>
        /// Stop request polled by the exercise workers between ramps; IRGalvoStartExerciseLoop
        /// resets it before queueing and sets it when starting fails.
        /// </summary>
        ManualResetEvent m_galvoExerciseStopEvent = new ManualResetEvent(false);
        #endregion

        /// <summary>
        /// Only stores the director; no hardware is touched until Initialize or Connect runs.
        /// </summary>
        public ManagerRealTimeActuators(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
        }

        /// <summary>
        /// Reads the configuration singleton on each access, so a reloaded actuator configuration
        /// is seen without rebuilding this object.
        /// </summary>
        public ConfigFileActuators Configuration
        {
            get { return ConfigFile<ConfigFileActuators>.Config; }
        }
        /// <summary>
        /// The IR6455 configuration supplies the enable flags, anti-backlash flag, mesh attenuator
        /// description and homing delay used below.
        /// </summary>
        public ConfigFileIR6455 IR6455Config
        {
            get { return ConfigFile<ConfigFileIR6455>.Config; }
        }

        #region Hardware And Properties
        /// <summary>
        /// Shared hardware singleton that provides the IR6455 motor controller, the USB start-up
        /// delay flag and the Picomotor module slot.
        /// </summary>
        private HardwareContainer HardwareContainer
        {
            get { return HardwareContainer.GetInstance(); }
        }

        /// <summary>
        /// Resolved through the director on each access; members that call LaserCtrl on it need a
        /// laser to be present.
        /// </summary>
        private ILaser IRLaser
        {
            get { return m_rtDirector.NanoIR.IRLaser; }
        }

        private readonly System.Diagnostics.Stopwatch m_setupTimer = new System.Diagnostics.Stopwatch();

        /// <summary>Starts timing the set-up of the beam-path actuators.</summary>
        public void StartSetupTimer()
        {
            m_setupTimer.Restart();
        }

        /// <summary>Applies the pulse parameters to the laser: the width first, then the rate.</summary>
        public void IRSetParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
        {
            // The width is rounded first; Math.Round rounds halves to even, so 2.5 ns becomes 2.
            // The rate is multiplied by 1E3 and Convert.ToUInt32 rounds the double, e.g. 100.5 kHz
            // becomes 100500; negative inputs make Convert.ToUInt32 throw an OverflowException.
            IRLaser.SetPulseWidth(Convert.ToUInt32(Math.Round(pulseParams.PulseWidth_ns)));
            IRLaser.SetPulseRate(Convert.ToUInt32(pulseParams.PulseRate_kHz * 1E3));
        }

        private double Wavenumber
        {
            get { return m_rtDirector.NanoIR.Wavenumber; }
        }

        /// <summary>
        /// Set to true at the end of Setup; the Move*Actuators methods return without moving
        /// anything while it is false.
        /// </summary>
        public bool ActuatorsInitialized { get; private set; } = false;
        #endregion

        #region IR Corrective Galvo

        /// <summary>
        /// Each IRHas* test only says whether an actuator with that name was created and assigned;
        /// they turn false after UnassignActuators or when creation failed.
        /// </summary>
        public bool IRHasM13 { get { return M13 != null; } }
        public bool IRHasM14 { get { return M14 != null; } }
        public bool IRHasM20 { get { return M20 != null; } }
        public bool IRHasM30 { get { return M30 != null; } }
        public bool IRHasM40 { get { return M40 != null; } }

        /// <summary>
        /// Unlike the other IRHas* tests this one also requires the focus actuator to report
        /// IsEnabled; an exception while reading it is logged and counted as no focus, so callers
        /// can use it as a guard without their own try/catch.
        /// </summary>
        public bool IRHasFocus
        {
            get
            {
                try
                {
                    return Focus != null && Focus.IsEnabled;
                }
                catch (Exception e)
                {
                    Program.WriteToErrorLog(e);
                    return false;
                }
            }
        }
        public bool IRFocusEnabled { get { return IRHasFocus; } }

        /// <summary>
        /// Builds a status line with the two focus offsets in µm for the current wavenumber,
        /// choosing the actuator pair from the laser controller's OffsetMirrorSet. While background
        /// collection is running it returns an empty string.
        /// </summary>
        public string IRFocusOffsetString
        {
            get
            {
                if (m_rtDirector.NanoIR.IRCollectingBackground)
                    return "";

                // Both offsets default to zero, so in TILT mode with M13 or M14 missing the text
                // still shows "0 μm" for both axes.
                double focusPositionM13 = 0;
                double focusPositionM14 = 0;
                double ww = Wavenumber;

                try
                {
                    // Each branch multiplies the controller's offset for an axis by that axis's
                    // µm-per-unit factor, e.g. an offset of 40 units at 0.25 µm per unit gives 10
                    // µm.
                    switch (IRLaser.LaserCtrl.OffsetMirrorSet)
                    {
                        case IRLaserCtrl.MirrorSet.TILT:
                            if (M13 != null && M14 != null)
                            {
                                double umPerUStepM13;
                                // IR6455TiltMirror's UmPerUStepAtTip is tried first, then
                                // ITiltMirrorConfig.UmPerUnit; any other configuration throws, and
                                // the catch below turns that into the error text.
                                if (M13.Configuration is IR6455TiltMirror)
                                {
                                    umPerUStepM13 = (double)(M13.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
                                }
                                else if (M13.Configuration is ITiltMirrorConfig)
                                {
                                    umPerUStepM13 = (double)(M13.Configuration as ITiltMirrorConfig).UmPerUnit;
                                }
                                else
                                {
                                    throw new Exception("M13 is configured incorrectly.");
                                }

                                double umPerUStepM14;
                                if (M14.Configuration is IR6455TiltMirror)
                                {
                                    umPerUStepM14 = (double)(M14.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
                                }
                                else if (M14.Configuration is ITiltMirrorConfig)
                                {
                                    umPerUStepM14 = (double)(M14.Configuration as ITiltMirrorConfig).UmPerUnit;
                                }
                                else
                                {
                                    throw new Exception("M14 is configured incorrectly.");
                                }

                                // The offsets are looked up at the same wavenumber shown in the
                                // text, so the printed numbers and the label match.
                                focusPositionM13 = IRLaser.LaserCtrl.GetM13FocusOffset(ww) * umPerUStepM13;
                                focusPositionM14 = IRLaser.LaserCtrl.GetM14FocusOffset(ww) * umPerUStepM14;
                            }
                            break;

                        case IRLaserCtrl.MirrorSet.GALVO:
                            // The M20/M30 pair is scaled by the ILinearAdjustmentActuatorConfig
                            // factor of each actuator.
                            focusPositionM13 = IRLaser.LaserCtrl.GetM20FocusOffset(ww) * (M20.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            focusPositionM14 = IRLaser.LaserCtrl.GetM30FocusOffset(ww) * (M30.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            break;

                        case IRLaserCtrl.MirrorSet.AXIS_ADJ:
                            focusPositionM13 = IRLaser.LaserCtrl.GetOAPXFocusOffset(ww) * (OAPX.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            focusPositionM14 = IRLaser.LaserCtrl.GetOAPYFocusOffset(ww) * (OAPY.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            break;

                        case IRLaserCtrl.MirrorSet.SNOM:
                            // In this branch the controller's offset is multiplied by 1e6 before
                            // the per-unit factor, unlike the other three branches.
                            focusPositionM13 = IRLaser.LaserCtrl.GetOAPX2FocusOffset(ww) * 1e6 * (OAPX2.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            focusPositionM14 = IRLaser.LaserCtrl.GetOAPY2FocusOffset(ww) * 1e6 * (OAPY2.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                            break;

                        default:
                            // An unknown mirror set throws so the catch below produces the error
                            // text instead of a misleading zero.
                            throw new ArgumentException();
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the lookup is logged and replaced by fixed error text, so
                    // reading this property does not throw.
                    Program.WriteToErrorLog(e);
                    return "IR optimize offset: error.";
                }

                // The "0.#" format keeps at most one decimal: 12.34 becomes "12.3" and 12.0
                // becomes "12".
                string axis0OffsetString = string.Format("{0:0.#} {1}", focusPositionM13, "μm");
                string axis1OffsetString = string.Format("{0:0.#} {1}", focusPositionM14, "μm");
                string wwString = string.Format("{0:0.#}", ww);

                // Example result: "IR optimize offset @ 1500: 10 μm, -2.5 μm".
                return "IR optimize offset @ " + wwString + ": " + axis0OffsetString + ", " + axis1OffsetString;
            }
        }
        /// <summary>
        /// Stored in the IR6455 configuration; when true, GetFocusValue passes the AFM stage X
        /// position to the laser controller. The setter only changes the in-memory configuration
        /// and does not serialize it.
        /// </summary>
        public bool UseFocusAxisCorrection
        {
            get
            {
                return IR6455Config.UseFocusAxisCorrection;
            }
            set
            {
                IR6455Config.UseFocusAxisCorrection = value;
            }
        }

        #endregion
        #region IR OAP Focus Actuator

        public bool IRHasOAPFocus { get { return OAPFocus != null; } }
        public bool IROAPFocusEnabled { get { return IRHasOAPFocus; } }

        /// <summary>
        /// The setter writes the NanoIR state variables and serializes the file at once, so each
        /// assignment touches the disk and the offset survives a restart. IROAPFocusAdjustPosition
        /// subtracts it from the logical position.
        /// </summary>
        double OAPFocusPositionOffset
        {
            get { return ConfigFile<ConfigFileNanoIR>.Config.StateVars.OAPFocusPositionOffset; }
            set
            {
                ConfigFile<ConfigFileNanoIR>.Config.StateVars.OAPFocusPositionOffset = value;
                ConfigFile<ConfigFileNanoIR>.Serialize();
            }
        }

        /// <summary>
        /// Saved in DoDeinitializeHardware and read back by IRMotorGoToInitialPositions; each
        /// assignment serializes the NanoIR configuration.
        /// </summary>
        public double LastOAPFocusPosition
        {
            get { return ConfigFile<ConfigFileNanoIR>.Config.StateVars.LastOAPFocusPosition; }
            set
            {
                ConfigFile<ConfigFileNanoIR>.Config.StateVars.LastOAPFocusPosition = value;
                ConfigFile<ConfigFileNanoIR>.Serialize();
            }
        }

        #endregion
        #region IR OAP Actuators

        public bool IRHasOAPX { get { return OAPX != null; } }
        public bool IRHasOAPY { get { return OAPY != null; } }
        public bool IRHasOAPX2 { get { return OAPX2 != null; } }
        public bool IRHasOAPY2 { get { return OAPY2 != null; } }

        #endregion
        #region IR MREF Actuators

        public bool IRHasMREFX { get { return MREFX != null; } }
        /// <summary>
        /// Persisted offset between the logical MREFX value and the motor position;
        /// IRMREFXAdjustPosition moves to pos - offset.
        /// </summary>
        double MREFXPositionOffset
        {
            get { return ConfigFile<ConfigFileNanoIR>.Config.StateVars.MREFXPositionOffset; }
            set
            {
                ConfigFile<ConfigFileNanoIR>.Config.StateVars.MREFXPositionOffset = value;
                ConfigFile<ConfigFileNanoIR>.Serialize();
            }
        }
        public bool IRHasMREFY { get { return MREFY != null; } }
        /// <summary>
        /// Same persisted offset for MREFY, used by IRMREFYAdjustPosition.
        /// </summary>
        double MREFYPositionOffset
        {
            get { return ConfigFile<ConfigFileNanoIR>.Config.StateVars.MREFYPositionOffset; }
            set
            {
                ConfigFile<ConfigFileNanoIR>.Config.StateVars.MREFYPositionOffset = value;
                ConfigFile<ConfigFileNanoIR>.Serialize();
            }
        }

        #endregion
        #region IR Optional Devices

        public bool IRHasPZ1 { get { return PZ1 != null; } }
        public bool IRHasTransFocus { get { return TransFocus != null; } }

        /// <summary>
        /// Needs both an assigned WireGridPolarizer and the EnablePolarizingAttenuator flag;
        /// HasWireGridPolarizer below needs only the actuator.
        /// </summary>
        public bool IsWireGridPolarizerEnabled { get { return HasWireGridPolarizer && IR6455Config.EnablePolarizingAttenuator; } }
        public bool HasWireGridPolarizer { get { return WireGridPolarizer != null; } }
        
        /// <summary>
        /// Needs both the actuator and the EnableRotaryPolarizer flag; when false, the set methods
        /// force the angle to zero.
        /// </summary>
        public bool IRRotaryPolarizerEnabled { get { return IRHasRotaryPolarizer && IR6455Config.EnableRotaryPolarizer; } }
        public bool IRHasRotaryPolarizer { get { return RotaryPolarizer != null; } }

        /// <summary>
        /// Both mesh attenuator tests are the same null check; whether the attenuator is enabled is
        /// decided when InitializeMeshAttenuator assigns MeshAttenuator.
        /// </summary>
        public bool IRMeshAttenuatorEnabled { get { return MeshAttenuator != null; } }
        public bool IRHasMeshAttenuator { get { return MeshAttenuator != null; } }
        /// <summary>
        /// A non-blank label here, with an ISampleHolder attenuator, makes power requests select
        /// that sample instead of a power setting; IRMeshAttenuatorSetSample sets it and
        /// IRMeshAttenuatorClearSample clears it.
        /// </summary>
        string IRMeshAttenuatorSampleOverride { get; set; } = null;

        /// <summary>
        /// True when any of the three attenuation paths is usable: an enabled wire grid polarizer,
        /// a mesh attenuator, or a laser that supports the ATTENUATOR parameter.
        /// </summary>
        public bool IRHasAttenuationControl
        {
            get
            {
                return IsWireGridPolarizerEnabled ||
                       IRMeshAttenuatorEnabled ||
                       (IRLaser != null && IRLaser.SupportsParameter(Parameter.ATTENUATOR));
            }
        }

        /// <summary>
        /// ProbeAttenuator below returns null in this class, so this evaluates false.
        /// </summary>
        public bool IRHasProbeAttenuator { get { return ProbeAttenuator != null; } }
        #endregion

        #region Variable Members
        /// <summary>
        /// Built by BuildActuatorIDMap near the end of Setup and null before that; ActuatorHasID
        /// and GetActuatorTableValue search it by reference equality of configuration objects.
        /// </summary>
        Dictionary<ActuatorID, object> ActuatorConfig { get; set; }

        /// <summary>
        /// Filled by CreateActuators and InitializeInterferometerReferenceArmAttenuators;
        /// UnassignActuators replaces both lists with new empty ones.
        /// </summary>
        public List<IFlipper> Flippers { get; private set; }
        public List<IActuator> Motors { get; private set; }
        /// <summary>
        /// Throws instead of returning a null manager; the field is given a default instance at
        /// construction.
        /// </summary>
        public ReferenceMirrorMotorManager ReferenceMirrorMotorManager
        {
            get
            {
                if (m_referenceMirrorManager == null) { throw new Exception("Reference mirror actuator not defined."); }
                return m_referenceMirrorManager;
            }
        }
        #endregion

        #region IR Actuator Properties
        /// <summary>
        /// Typed slots filled by AssignActuator from the created actuators and cleared by
        /// UnassignActuators; a null slot means no enabled actuator with that name was created.
        /// </summary>
        public IActuator M13 { get; private set; }
        public IActuator M14 { get; private set; }
        public IActuator M20 { get; private set; }
        public IActuator M30 { get; private set; }
        public IActuator M40 { get; private set; }

        public IActuator PZ1 { get; private set; }

        /// <summary>
        /// Unlike the other slots, Focus has a public setter, so code outside this class can
        /// replace it.
        /// </summary>
        public IActuator Focus { get; set; }

        public IActuator OAPFocus { get; private set; }

        public IActuator TransFocus { get; private set; }

        public IActuator OAPX { get; private set; }
        public IActuator OAPY { get; private set; }
        public IActuator OAPX2 { get; private set; }
        public IActuator OAPY2 { get; private set; }

        public IActuator MREFX { get; private set; }
        public IActuator MREFY { get; private set; }

        public IActuator WireGridPolarizer { get; private set; }
        public IActuator RotaryPolarizer { get; private set; }

        /// <summary>
        /// Assigned only by InitializeMeshAttenuator, either a CompoundAttenuator or a
        /// CompoundAttenuator2, and cleared by DeinitializeMeshAttenuator.
        /// </summary>
        public AnalysisStudio.NanoIR.IAttenuator MeshAttenuator { get; private set; }
        public AnalysisStudio.NanoIR.IAttenuator ProbeAttenuator { get { return null; } }

        #endregion

        #region Lifecycle
        /// <summary>
        /// ControllerConnect rethrows Setup failures unless IgnoreHardware is on; this adds a
        /// generic failure when it returns false.
        /// </summary>
        public override void Initialize()
        {
            if (!ControllerConnect())
            {
                throw new Exception("Error initializing Actuator RTM.");
            }
        }

        public override void LoadHardwareConfig()
        {
            base.LoadHardwareConfig();
        }

        /// <summary>
        /// Unlike Initialize, any failure is shown to the user and not thrown.
        /// </summary>
        public override void Connect()
        {
            try
            {
                if (!ControllerConnect())
                {
                    throw new Exception("Could not connect to controller.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Controller Error", null);
            }
        }

        /// <summary>
        /// Failures are shown to the user; ControllerDisconnect already shows TakeDown errors
        /// itself and returns false for them.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (!ControllerDisconnect())
                {
                    throw new Exception("Controller is not responding.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Controller Error", null);
            }
        }

        public override bool IsInitialized()
        {
            return m_isInitialized;
        }

        public override bool ControllerConnected()
        {
            return m_isInitialized;
        }

        /// <summary>
        /// Setup runs before SubscribeToEvents, so configuration-change events raised during Setup
        /// are not handled and cannot rebuild the mesh attenuator mid-setup.
        /// </summary>
        public override bool ControllerConnect()
        {
            try
            {
                Setup();
                SubscribeToEvents();
                m_isInitialized = true;
            }
            catch (Exception e)
            {
                // With IgnoreHardware on, a failed Setup still counts as initialized so the
                // program can run without hardware; whatever Setup built before the failure stays
                // in place and events are not subscribed.
                if (!ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
                {
                    m_isInitialized = false;
                    throw e;
                }
                else
                {
                    m_isInitialized = true;
                }
            }
            return m_isInitialized;
        }

        /// <summary>
        /// TakeDown runs before events are unsubscribed; the flag is cleared whether or not it
        /// succeeded, and the return value reports only whether an exception occurred.
        /// </summary>
        public override bool ControllerDisconnect()
        {
            bool result = true;

            try
            {
                TakeDown();
                UnsubscribeFromEvents();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Deinit Error", null);
                result = false;
            }

            m_isInitialized = false;
            return result;
        }
        #endregion

        #region Initialization

        /// <summary>
        /// CreateActuators must run before the other steps, which test the typed properties it
        /// fills. The galvo exercise starts early and runs in the background, and is awaited only
        /// after all motors have settled and been homed. BuildActuatorIDMap runs after the mesh
        /// attenuator exists so its actuator configurations are captured. Any exception leaves
        /// ActuatorsInitialized false and propagates to ControllerConnect.
        /// </summary>
        private void Setup()
        {
            InitPicomotorModule();
            CreateActuators();
            InitializeInterferometerReferenceArmAttenuators();
            InitializeMeshAttenuator();
            // Returns once the M20/M30 exercise workers are queued; they run while the following
            // steps continue.
            IRGalvoStartExerciseLoop();
            FinalizeFlipperInitialization();
            FinalizeMREFXYInitialization();
            FinalizeFocusMirrorSetup();
            CaptureM12EksplaInternalMotorMotor();
            InitializeReferenceMirrorManager();
            // Captures the configuration objects present now; actuators recreated later are not
            // added to this map.
            ActuatorConfig = BuildActuatorIDMap();
            // Waits up to 120 s for moves started by earlier steps, such as the MREF nominal moves
            // and the broadband ZPD move.
            IRWaitForAllMotors(TimeSpan.FromSeconds(120));
            // Homes the IR6455 stepper axes one after another; each homing call blocks until its
            // axis is done.
            IRMotorTestAndReinit();
            // Blocks with no timeout until both exercise workers have ramped back to zero, then
            // commands M20 and M30 to 0.
            IRWaitGalvoExerciseLoopComplete();
            IRMotorGoToInitialPositions();
            // Gives the moves to the last-session positions up to 5 s to finish before the manager
            // is marked ready.
            IRWaitForAllMotors(TimeSpan.FromSeconds(5));
            ActuatorsInitialized = true;
        }

        /// <summary>
        /// The mesh attenuator is released first, flippers are commanded to position 0 while they
        /// still exist, and the reference mirror manager is disposed before the actuators it holds
        /// are disposed and the typed slots cleared.
        /// </summary>
        private void TakeDown()
        {
            DeinitializeMeshAttenuator();
            DeinitializeFlippers();
            this.ReferenceMirrorMotorManager.Dispose();
            DisposeActuators();
            UnassignActuators();
        }

        /// <summary>
        /// This method was created in response to fixing the
        /// initialization fiasco, so that adjustment actuators
        /// that need to be linked together at instantiation can
        /// easily finalize their initialization with this method.
        /// </summary>
        public override void DoFinalizeInit()
        {
            // Redefines the MREFX and MREFY offsets so the current motor positions stand for the
            // lookup-table values at the current wavenumber.
            base.DoFinalizeInit();
            try
            {
                IRMREFXResetPosition();
                IRMREFYResetPosition();
            }
            catch (Exception ex)
            {
                throw new Exception("Actuator manager failed to finalize intialization.", ex);
            }
        }

        /// <summary>
        /// Everything that is supposed to run upon deinitialization
        /// needs to be placed in this method. When the current deinit
        /// method is over-written upon departure, only this method gets called.
        /// </summary>
        public override void DoDeinitializeHardware()
        {
            // Stops every actuator, waits up to 10 s, saves the OAP focus position, parks M20,
            // M30, OAPX and OAPY at 0 and the flippers at 0, then waits up to 5 s for each parked
            // axis before the base class runs.
            IRStopAllMotors();
            IRWaitForAllMotors(TimeSpan.FromSeconds(10));

            if (IRHasOAPFocus)
            {
                // Read after the motors have stopped and before any park move, so the next session
                // restores the position in use now.
                LastOAPFocusPosition = IROAPFocusGetPosition();
            }

            #region Move IR actuators to best initial values

            IRSetM20(0);
            IRSetM30(0);
            IRSetOAPX(0);
            IRSetOAPY(0);

            DeinitializeFlippers();

            // Each wait has its own 5 s budget, so parking can take up to 20 s in total.
            IRWaitForM20(TimeSpan.FromSeconds(5));
            IRWaitForM30(TimeSpan.FromSeconds(5));
            IRWaitForOAPX(TimeSpan.FromSeconds(5));
            IRWaitForOAPY(TimeSpan.FromSeconds(5));

            #endregion

            base.DoDeinitializeHardware();
        }
        #endregion

        #region Event Handlers
        private void SubscribeToEvents()
        {
            // Both events route to the same handler, which rebuilds the mesh attenuator whether
            // its descriptor or the IR filter configuration changed.
            ConfigFileIR6455.MeshAttenuatorDescriptorChanged += new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
            ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged += new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
        }

        private void UnsubscribeFromEvents()
        {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, not the instance.
            ConfigFileIR6455.MeshAttenuatorDescriptorChanged -= new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
            ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged -= new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
        }
        #endregion

        #region Assignments
        /// <summary>
        /// If an actuator name matches, internally assigns
        /// the actuator to the 'official' property name.
        /// Otherwise performs no action.
        /// </summary>
        /// <param name="actuator"></param>
        void AssignActuator(IActuator actuator)
        {
            // A null actuator is ignored, so callers may pass a failed creation result.
            if (actuator == null) { return; }

            var actuatorName = actuator.Name;
            // Matching ignores case, so an actuator named "oapx" fills the OAPX slot.
            Func<string, bool> matchesActuatorName = officialActuatorName => {
                return string.Equals(actuatorName, officialActuatorName, StringComparison.OrdinalIgnoreCase);
            };

            // The first matching name wins and the method returns; since CreateActuators calls
            // this for each actuator in order, a later actuator with the same name replaces an
            // earlier one in its slot.
            if (matchesActuatorName(ActuatorNames.M13)) { M13 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.M14)) { M14 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.M20)) { M20 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.M30)) { M30 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.M40)) { M40 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.PZ1)) { PZ1 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.Focus)) { Focus = actuator; return; }
            if (matchesActuatorName(ActuatorNames.OAPFocus)) { OAPFocus = actuator; return; }
            if (matchesActuatorName(ActuatorNames.TransFocus)) { TransFocus = actuator; return; }
            if (matchesActuatorName(ActuatorNames.OAPX)) { OAPX = actuator; return; }
            if (matchesActuatorName(ActuatorNames.OAPY)) { OAPY = actuator; return; }
            if (matchesActuatorName(ActuatorNames.OAPX2)) { OAPX2 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.OAPY2)) { OAPY2 = actuator; return; }
            if (matchesActuatorName(ActuatorNames.MREFX)) { MREFX = actuator; return; }
            if (matchesActuatorName(ActuatorNames.MREFY)) { MREFY = actuator; return; }
            if (matchesActuatorName(ActuatorNames.WireGridPolarizer)) { WireGridPolarizer = actuator; return; }
            if (matchesActuatorName(ActuatorNames.RotaryPolarizer)) { RotaryPolarizer = actuator; return; }
            
            return;
        }
        #endregion

        #region Actuator Control

        /// <summary>
        /// Returns a new array with the motors first and the flippers after them; later changes to
        /// Motors or Flippers do not affect an array already returned.
        /// </summary>
        public IActuator[] GetActuators()
        {
            var list = new List<IActuator>((Motors != null) ? Motors : new List<IActuator>());

            if (Flippers != null)
            {
                list.AddRange(Flippers.Cast<IActuator>());
            }
            return list.ToArray();
        }

        /// <summary>
        /// Sets IR steering mirror M13/M15 position.
        /// </summary>
        /// <param name="microsteps">Absolute 'microsteps' position.</param>
        public void IRSetM13(double microsteps)
        {
            // Does nothing when M13 is absent; a move error goes to Verify, which shows a message
            // only in test mode.
            if (IRHasM13)
            {
                try
                {
                    M13.MoveTo(microsteps);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "M13 set position error.\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'M13' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForM13(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Blocks until M13 stops, the timeout passes, or the optional cancellation handle is
            // signalled.
            if (IRHasM13)
            {
                M13.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Returns the microstep position of the M13 actuator.
        /// </summary>
        /// <returns>The microstep position of the M13 actuator..</returns>
        public double IRGetPositionM13()
        {
            // Returns 0 both when M13 is absent and when reading fails, so callers cannot tell
            // those cases from a real zero position.
            if (IRHasM13)
            {
                try
                {
                    return M13.Position;
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "M13 get position error.\n" + ex.Message);
                }
            }
            return 0;
        }

        public double IRGetM13UmPerUStepAtTip()
        {
            // Only an IR6455TiltMirror configuration supplies this value; an ITiltMirrorConfig is
            // not accepted here, and any other case throws.
            if (IRHasM13 && M13.Configuration is IR6455TiltMirror)
            {
                return (M13.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
            }
            else
            {
                throw new Exception("M13 microns/microstep not configured.");
            }
        }


        /// <summary>
        /// Sets M14 steering mirror microsteps.
        /// </summary>
        /// <param name="microsteps">Absolute 'microsteps' position.</param>
        public void IRSetM14(double microsteps)
        {
            // Same pattern as IRSetM13: no-op when absent, errors to Verify.
            if (IRHasM14)
            {
                try
                {
                    M14.MoveTo(microsteps);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "M14 set position error.\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'M14' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForM14(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (IRHasM14)
            {
                M14.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Returns the microstep position of the M14 actuator.
        /// </summary>
        /// <returns>The microstep position of the M14 actuator..</returns>
        public double IRGetPositionM14()
        {
            // Returns 0 when M14 is absent or its position cannot be read.
            if (IRHasM14)
            {
                try
                {
                    return M14.Position;
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "M14 get position error.\n" + ex.Message);
                }
            }
            return 0;
        }

        public double IRGetM14UmPerUStepAtTip()
        {
            // Only an IR6455TiltMirror configuration is accepted; anything else throws.
            if (IRHasM14 && M14.Configuration is IR6455TiltMirror)
            {
                return (M14.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
            }
            else
            {
                throw new Exception("M14 microns/microstep not configured.");
            }
        }


        /// <summary>
        /// Sets the M20 beam-steering actuator to a voltage range from 0.0 through 65535.0 (likely 0.0 through 3.3v).
        /// This is the fine, y-axis adjustment of the NanoIR2 laser beam, before it travels through the correction prism.
        /// </summary>
        /// <param name="voltage">Desired voltage percent (0.0 through 65535.0).</param>
        public void IRSetM20(double voltage)
        {
            // No-op when M20 is absent; DoDeinitializeHardware and IRWaitGalvoExerciseLoopComplete
            // call this with 0 to park it.
            if (IRHasM20)
            {
                try
                {
                    M20.MoveTo(voltage);
                }
                catch (Exception ex)
                {
                    // VerifyMotorMove builds its own exception from the id, so Verify's
                    // IgnoreHardware filter does not see the original exception; that one is
                    // written to the error log instead.
                    VerifyMotorMove(false, "M20 set position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'M20' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForM20(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (IRHasM20)
            {
                M20.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Returns the microstep position of the M20 actuator.
        /// </summary>
        /// <returns>The microstep position of the M20 actuator..</returns>
        public double IRGetPositionM20()
        {
            // Returns 0 when M20 is absent or the read fails.
            if (IRHasM20)
            {
                try
                {
                    return M20.Position;
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "M20 get position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the M30 beam-steering actuator to a voltage range from 0.0 through 65535.0 (likely 0.0 through 3.3v).
        /// This is the coarse, x-axis adjustment of the NanoIR2 laser beam, before it travels through the correction prism.
        /// </summary>
        /// <param name="voltage">Desired voltage percent (0.0 through 65535.0).</param>
        public void IRSetM30(double voltage)
        {
            // Same handling as IRSetM20, for the M30 actuator.
            if (IRHasM30)
            {
                try
                {
                    M30.MoveTo(voltage);
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "M30 set position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'M30' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForM30(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (IRHasM30)
            {
                M30.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Returns the microstep position of the M30 actuator.
        /// </summary>
        /// <returns>The microstep position of the M30 actuator..</returns>
        public double IRGetPositionM30()
        {
            // Returns 0 when M30 is absent or the read fails.
            if (IRHasM30)
            {
                try
                {
                    return M30.Position;
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "M30 get position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the M40 fine steering actuator to a focus position that is either the power meter, or tip position.
        /// </summary>
        /// <param name="microsteps">microsteps value</param>
        public void IRSetM40(double microsteps)
        {
            // Bypasses the actuator's MoveTo and commands the IR6455 controller by axis id with
            // the configured anti-backlash flag; without an IR6455MotorParams configuration
            // nothing moves and no error is raised.
            if (IRHasM40 && M40.Configuration is IR6455MotorParams)
            {
                try
                {
                    HardwareContainer.IR6455.motorMoveAbsolute((M40.Configuration as IR6455MotorParams).AxisId, microsteps, IR6455Config.BeamPathAntiBacklashEnabled);
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "M40");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        public void IRSetM40(IRLaserCtrl.FocusLocation target)
        {
            if (IRHasM40)
            {
                // TIP selects the configured tip position and every other target selects the power
                // meter position; both getters throw when M40's configuration is not an
                // IR6455BeamSteeringMirror, and that exception is not caught here.
                double pos = (target == IRLaserCtrl.FocusLocation.TIP) ? IRGetM40TipPosition() : IRGetM40PowerMeterPosition();
                IRSetM40(pos);
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'M40' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForM40(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (IRHasM40)
            {
                M40.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Returns the microstep position of the M40 actuator.
        /// </summary>
        /// <returns>The microstep position of the M40 actuator.</returns>
        public double IRGetPositionM40()
        {
            // Returns 0 when M40 is absent or the read fails.
            if (IRHasM40)
            {
                try
                {
                    return M40.Position;
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "M40 get position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
            return 0;
        }

        public double IRGetM40TipPosition()
        {
            // The tip position comes from the IR6455BeamSteeringMirror configuration, not from the
            // laser's lookup tables.
            if (IRHasM40 && M40.Configuration is IR6455BeamSteeringMirror)
            {
                return (M40.Configuration as IR6455BeamSteeringMirror).TipPosition;
            }
            else
            {
                throw new Exception("M40 tip position not configured.");
            }
        }

        public double IRGetM40PowerMeterPosition()
        {
            if (IRHasM40 && M40.Configuration is IR6455BeamSteeringMirror)
            {
                return (M40.Configuration as IR6455BeamSteeringMirror).PowerMeterPosition;
            }
            else
            {
                throw new Exception("M40 power meter position not configured.");
            }
        }

        /// <summary>
        /// Acts only on the IR6455 legacy focus motor; other focus actuator types are ignored.
        /// </summary>
        public void IRFocusAssignPosition(double pos)
        {
            if (IRHasFocus && Focus is IR6455LegacyFocusMotor)
            {
                (Focus as IR6455LegacyFocusMotor).AssignPosition(pos);
            }
        }

        public void IRFocusRestorePosition(double pos)
        {
            // Homes first and then restores the given position; the position determined by homing
            // is discarded here.
            if (IRHasFocus && Focus is IR6455LegacyFocusMotor)
            {
                IRFocusHome();
                (Focus as IR6455LegacyFocusMotor).RestorePosition(pos);
            }
        }

        /// <summary>
        /// Errors are reported through VerifyMotorMove and the error log instead of being thrown.
        /// </summary>
        public void IRFocusAdjustPosition(double pos)
        {
            if (IRHasFocus && Focus is IR6455LegacyFocusMotor)
            {
                try
                {
                    (Focus as IR6455LegacyFocusMotor).AdjustPosition(pos);
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "Focus");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Returns the position the legacy motor determined during homing, or 0 when no enabled
        /// legacy focus motor exists.
        /// </summary>
        public double IRFocusHome()
        {
            if (IRHasFocus && Focus is IR6455LegacyFocusMotor)
            {
                return (Focus as IR6455LegacyFocusMotor).HomeAndDeterminePosition();
            }
            return 0;
        }

        /// <summary>
        /// Homes the legacy motor and restores the position that homing itself reported, returning
        /// that value; 0 when not applicable.
        /// </summary>
        public double IRFocusFind()
        {
            if (IRHasFocus && Focus is IR6455LegacyFocusMotor)
            {
                double pos = IRFocusHome();
                (Focus as IR6455LegacyFocusMotor).RestorePosition(pos);
                return pos;
            }
            return 0;
        }

        /// <summary>
        /// Waits only when an enabled focus actuator exists.
        /// </summary>
        public void IRWaitForFocus(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (IRHasFocus)
            {
                Focus.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// Reads the position without a try/catch, so a read error propagates to the caller.
        /// </summary>
        public double IRGetPositionFocus()
        {
            if (IRHasFocus)
            {
                return Focus.Position;
            }
            return 0;
        }

        /// <summary>
        /// With axis correction on, the focus curve is evaluated at the current AFM stage X
        /// position, which is 0 when no AFM stage is present.
        /// </summary>
        public double GetFocusValue(double wavenumber)
        {
            if (UseFocusAxisCorrection)
            {
                return IRLaser.LaserCtrl.GetFocusValue(wavenumber, GetAFMStagePositionX());
            }
            else
            {
                return IRLaser.LaserCtrl.GetFocusValue(wavenumber);
            }
        }

        /// <summary>
        /// Same as the other overload but with an explicit X position; xPos is ignored when axis
        /// correction is off.
        /// </summary>
        public double GetFocusValue(double wavenumber, double xPos)
        {
            if (UseFocusAxisCorrection)
            {
                return IRLaser.LaserCtrl.GetFocusValue(wavenumber, xPos);
            }
            else
            {
                return IRLaser.LaserCtrl.GetFocusValue(wavenumber);
            }
        }

        public void IROAPFocusAssignPosition(double pos)
        {
            // Uses the current motor position as the reference for the new offset.
            IROAPFocusAssignPosition(pos, IROAPFocusGetPosition());
        }

        /// <summary>
        /// Example: logical position 120 with the motor at 100 stores an offset of 20; a later
        /// IROAPFocusAdjustPosition(130) then moves the motor to 110.
        /// </summary>
        public void IROAPFocusAssignPosition(double pos, double motorPosition)
        {
            if (IROAPFocusEnabled)
            {
                // offset = pos - motorPosition
                OAPFocusPositionOffset = pos - motorPosition;
            }
        }

        /// <summary>
        /// The offset is read from the NanoIR configuration on each call, so a change saved by
        /// another path takes effect at once.
        /// </summary>
        public void IROAPFocusAdjustPosition(double pos)
        {
            // OAPF_actual = pos - offset
            pos -= OAPFocusPositionOffset;
            IROAPFocusMoveToPosition(pos);
        }

        /// <summary>
        /// Moves the motor to a raw position without applying the stored offset; errors are logged
        /// and passed to Verify.
        /// </summary>
        public void IROAPFocusMoveToPosition(double pos)
        {
            if (IROAPFocusEnabled)
            {
                try
                {
                    OAPFocus.MoveTo(pos);
                }
                catch (Exception ex)
                {
                    Program.WriteToErrorLog(ex);
                    Verify(ex, false, "OAPFocus set position error.\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// This method was created for the 'OAPFocus' Actuator.
        /// If the display is relative, the current focus curve value is added to the given position
        /// before the actuator is moved.
        /// </summary>
        /// <param name="pos">Desired focus curve position, as displayed by the application.</param>
        /// <param name="assignPosition">A value indicating whether previously current GUI adjusted focus value
        /// should be redefined, as the 'AssignPosition()' method is defined in the derived 'OAPFocus' motor.
        /// </param>
        /// <param name="wavenumber">The wavenumber value to get the current focus curve value for.</param>
        public void IROAPFocusMoveToDisplayPosition(double pos, bool assignPosition = false, double? wavenumber = null)
        {
            // In relative display mode the displayed value is measured from the focus curve at the
            // laser's hardware wavenumber, e.g. display 5 with a curve value of 200 moves the
            // motor to 205.
            if (ConfigFile<ConfigFileNanoIR>.Config.Display.IROAPFocusRelative)
            {
                // Account for the focus curve value at the laser's hardware wavenumber.
                double curFocusRedWavenumberVal = this.GetFocusValue(IRLaser.LaserCtrl.GetHardwareWavenumber(Wavenumber));

                // pos = forward | backward
                pos += curFocusRedWavenumberVal;
            }

            // The move is issued without waiting; use IRWaitForOAPFocus to wait for it.
            IROAPFocusMoveToPosition(pos);

            // The new offset is the focus curve value at the given or current wavenumber minus the
            // commanded target, not the measured position: curve 200 and target 205 store an
            // offset of -5.
            if (assignPosition)
            {
                double ww = (wavenumber.HasValue) ? wavenumber.Value : this.Wavenumber;
                IROAPFocusAssignPosition(this.GetFocusValue(ww), pos);
            }
        }

        /// <summary>
        /// Allows momentary control of OAPFocus toward increasing position.
        /// </summary>
        public void IROAPFocusMoveForward()
        {
            // Uses a continuous move when the actuator supports it; otherwise it commands a move
            // to the far end of the range, which Stop can interrupt.
            if (IROAPFocusEnabled)
            {
                try
                {
                    if (OAPFocus is IActuatorContinuousMove)
                    {
                        (OAPFocus as IActuatorContinuousMove).MovePos();
                    }
                    else
                    {
                        OAPFocus.MoveTo(OAPFocus.RangeMax.Value);
                    }
                }
                catch (Exception ex) { Program.WriteToErrorLog(ex); Verify(ex, false, "OAPFocus move-forward error.\n" + ex.Message); }
            }
        }

        /// <summary>
        /// Allows momentary control of OAPFocus toward decreasing position.
        /// </summary>
        public void IROAPFocusMoveBackward()
        {
            // Mirror of IROAPFocusMoveForward toward the range minimum.
            if (IROAPFocusEnabled)
            {
                try
                {
                    if (OAPFocus is IActuatorContinuousMove)
                    {
                        (OAPFocus as IActuatorContinuousMove).MoveNeg();
                    }
                    else
                    {
                        OAPFocus.MoveTo(OAPFocus.RangeMin.Value);
                    }
                }
                catch (Exception ex) { Program.WriteToErrorLog(ex); Verify(ex, false, "OAPFocus move-backward error.\n" + ex.Message); }
            }
        }

        /// <summary>
        /// Stops OAPFocus motion immediately.
        /// </summary>
        public void IROAPFocusStop()
        {
            if (IRHasOAPFocus)
            {
                try
                {
                    // After stopping, the stop point is made the new reference: its position is
                    // tied to the focus curve value at the current wavenumber by recomputing the
                    // offset.
                    OAPFocus.Stop();
                    IROAPFocusAssignPosition(GetFocusValue(Wavenumber));
                }
                catch (Exception ex) { Program.WriteToErrorLog(ex); Verify(ex, false, "OAPFocus stop error.\n" + ex.Message); }
            }
        }

        /// <summary>
        /// Returns the position of OAPFocus actuator.
        /// </summary>
        public double IRGetPositionOAPFocus()
        {
            // Returns 0 when OAPFocus is absent or the read fails.
            if (IRHasOAPFocus)
            {
                try
                {
                    return OAPFocus.Position;
                }
                catch (Exception ex) { Program.WriteToErrorLog(ex); Verify(ex, false, "OAPFocus stop error.\n" + ex.Message); }
            }
            return 0;
        }

        /// <summary>
        /// Returns the position of OAPFocus actuator.
        /// </summary>
        public double IROAPFocusGetPosition()
        {
            return IRGetPositionOAPFocus();
        }

        /// <summary>
        /// Gets the actuator's position.
        /// If the system is configured to use a relative OAPFocus offset, then this method accounts for that
        /// and the current focus curve value by subtracting (offset) the current red curve value from the actuator position.
        /// </summary>
        /// <returns>OAPFocus position.</returns>
        public double IROAPFocusGetDisplayValue()
        {
            // Inverse of IROAPFocusMoveToDisplayPosition: a motor at 205 with a curve value of 200
            // displays as 5 in relative mode.
            double pos = IROAPFocusGetPosition();

            if (ConfigFile<ConfigFileNanoIR>.Config.Display.IROAPFocusRelative)
            {
                // Account for the focus curve value at the laser's hardware wavenumber.
                double curFocusRedWavenumberVal = this.GetFocusValue(IRLaser.LaserCtrl.GetHardwareWavenumber(Wavenumber));
                pos -= curFocusRedWavenumberVal;
            }

            return pos;
        }

        public double IROAPFocusGetRangeMin()
        {
            // The range comes from an IR6455LinearMotorParams configuration; any other
            // configuration type throws.
            if (IRHasOAPFocus && OAPFocus.Configuration is IR6455LinearMotorParams)
            {
                return (OAPFocus.Configuration as IR6455LinearMotorParams).RangeMin;
            }
            else
            {
                throw new Exception("OAP Focus actuator does not have a configured minimum range value.");
            }
        }
        public double IROAPFocusGetRangeMax()
        {
            if (IRHasOAPFocus && OAPFocus.Configuration is IR6455LinearMotorParams)
            {
                return (OAPFocus.Configuration as IR6455LinearMotorParams).RangeMax;
            }
            else
            {
                throw new Exception("OAP Focus actuator does not have a configured maximum range value.");
            }
        }

        public void IRWaitForOAPFocus(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Skipped when IgnoreHardware is on, so an app without hardware does not wait on an
            // unconnected motor.
            if (IRHasOAPFocus && !ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
            {
                OAPFocus.WaitStopped(timeout, cxEvent);
            }
        }

        public void IRSetOAPX(double voltage)
        {
            // Errors go to Verify; nothing happens when OAPX is absent.
            if (IRHasOAPX)
            {
                try
                {
                    OAPX.MoveTo(voltage);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP X-Axis set voltage error.\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Throws through IRGetOAPXNominalVolts when the configuration has no nominal value.
        /// </summary>
        public void IRSetOAPXToNominalPosition()
        {
            if (IRHasOAPX)
            {
                IRSetOAPX(IRGetOAPXNominalVolts());
            }
        }

        /// <summary>
        /// Adds the laser controller's wavenumber-dependent offset to the nominal value, e.g.
        /// nominal 2.0 plus offset 0.15 commands 2.15.
        /// </summary>
        public void IRSetOAPXToNominalPositionWithOffset(IRLaserCtrl laserCtrl, double wavenumber)
        {
            if (IRHasOAPX)
            {
                IRSetOAPX(IRGetOAPXNominalVolts() + laserCtrl.GetOAPXFocusOffset(wavenumber));
            }
        }

        public void IRWaitForOAPX(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (OAPX != null)
            {
                OAPX.WaitStopped(timeout, cxEvent);
            }
        }

        public double IRGetPositionOAPX()
        {
            // Returns 0 when OAPX is absent or the read fails.
            if (IRHasOAPX)
            {
                try
                {
                    return OAPX.Position;
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP X-Axis get voltage error.\n" + ex.Message);
                }
            }
            return 0;
        }

        public double IRGetOAPXNominalVolts()
        {
            // Requires an NIDAQmx LinearAdjustActuator configuration; other types throw.
            if (IRHasOAPX && OAPX.Configuration is NIDAQmxAnalogOutput.LinearAdjustActuator)
            {
                return (OAPX.Configuration as NIDAQmxAnalogOutput.LinearAdjustActuator).NominalVolts;
            }
            else
            {
                throw new Exception("OAPX actuator does not have a configured nominal position");
            }
        }

        public double IRGetOAPXMicronsPerVoltAtTip()
        {
            if (IRHasOAPX && OAPX.Configuration is NIDAQmxAnalogOutput.LinearAdjustActuator)
            {
                return (OAPX.Configuration as NIDAQmxAnalogOutput.LinearAdjustActuator).UmPerVoltAtTip;
            }
            else
            {
                throw new Exception("OAPX actuator does not have a configured microns per volt value.");
            }
        }

        public double IRGetOAPXMaxVolts()
        {
            // The voltage limits accept any NIDAQmx analog-output configuration, a wider test than
            // the nominal and µm-per-volt getters use.
            if (IRHasOAPX && OAPX.Configuration is NIDAQmxAnalogOutput.Configuration)
            {
                return (OAPX.Configuration as NIDAQmxAnalogOutput.Configuration).MaxVolts;
            }
            else
            {
                throw new Exception("OAPX actuator does not have a configured microns per volt value.");
            }
        }

        public double IRGetOAPXMinVolts()
        {
            if (IRHasOAPX && OAPX.Configuration is NIDAQmxAnalogOutput.Configuration)
            {
                return (OAPX.Configuration as NIDAQmxAnalogOutput.Configuration).MinVolts;
            }
            else
            {
                throw new Exception("OAPX actuator does not have a configured microns per volt value.");
            }
        }

        public void IRSetOAPY(double voltage)
        {
            // Same handling as IRSetOAPX, for the Y axis.
            if (IRHasOAPY)
            {
                try
                {
                    OAPY.MoveTo(voltage);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP Y-Axis set voltage error.\n" + ex.Message);
                }
            }
        }

        public void IRSetOAPYToNominalPosition()
        {
            if (IRHasOAPY)
            {
                IRSetOAPY(IRGetOAPYNominalVolts());
            }
        }

        /// <summary>
        /// Nominal plus the controller's Y offset for the given wavenumber.
        /// </summary>
        public void IRSetOAPYToNominalPositionWithOffset(IRLaserCtrl laserCtrl, double wavenumber)
        {
            if (IRHasOAPY)
            {
                IRSetOAPY(IRGetOAPYNominalVolts() + laserCtrl.GetOAPYFocusOffset(wavenumber));
            }
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'OAPY' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForOAPY(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (OAPY != null)
            {
                OAPY.WaitStopped(timeout, cxEvent);
            }
        }

        public double IRGetPositionOAPY()
        {
            // Returns 0 when OAPY is absent or the read fails.
            if (IRHasOAPY)
            {
                try
                {
                    return OAPY.Position;
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP Y-Axis get voltage error.\n" + ex.Message);
                }
            }
            return 0;
        }

        public double IRGetOAPYNominalVolts()
        {
            // Requires an NIDAQmx LinearAdjustActuator configuration; other types throw.
            if (IRHasOAPY && OAPY.Configuration is NIDAQmxAnalogOutput.LinearAdjustActuator)
            {
                return (OAPY.Configuration as NIDAQmxAnalogOutput.LinearAdjustActuator).NominalVolts;
            }
            else
            {
                throw new Exception("OAPY actuator does not have a configured nominal position");
            }
        }

        public double IRGetOAPYMicronsPerVoltAtTip()
        {
            if (IRHasOAPY && OAPY.Configuration is NIDAQmxAnalogOutput.LinearAdjustActuator)
            {
                return (OAPY.Configuration as NIDAQmxAnalogOutput.LinearAdjustActuator).UmPerVoltAtTip;
            }
            else
            {
                throw new Exception("OAPY actuator does not have a configured microns per volt value.");
            }
        }

        public double IRGetOAPYMaxVolts()
        {
            // Accepts any NIDAQmx analog-output configuration.
            if (IRHasOAPY && OAPY.Configuration is NIDAQmxAnalogOutput.Configuration)
            {
                return (OAPY.Configuration as NIDAQmxAnalogOutput.Configuration).MaxVolts;
            }
            else
            {
                throw new Exception("OAPY actuator does not have a configured microns per volt value.");
            }
        }

        public double IRGetOAPYMinVolts()
        {
            if (IRHasOAPY && OAPY.Configuration is NIDAQmxAnalogOutput.Configuration)
            {
                return (OAPY.Configuration as NIDAQmxAnalogOutput.Configuration).MinVolts;
            }
            else
            {
                throw new Exception("OAPY actuator does not have a configured microns per volt value.");
            }
        }

        /// <summary>
        /// Takes the lookup-table values for the wavenumber and moves each present axis through its
        /// Adjust method, which subtracts the persisted offset; nothing waits for the moves.
        /// </summary>
        public void IRSetMREFXY(double wn)
        {
            if (IRHasMREFX)
            {
                IRMREFXAdjustPosition(IRLaser.LaserCtrl.GetMREFXValue(wn));
            }
            if (IRHasMREFY)
            {
                IRMREFYAdjustPosition(IRLaser.LaserCtrl.GetMREFYValue(wn));
            }
        }

        /// <summary>
        /// Both axes share one timeout: if MREFX uses 3 s of a 5 s budget, MREFY gets 2 s, and
        /// MREFY is skipped when no time is left or the wait was cancelled.
        /// </summary>
        public void IRWaitForMREFXY(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // A never-signalled local event lets the WaitOne(0) cancellation checks below run when
            // no handle is supplied.
            if (cxEvent == null) { cxEvent = new ManualResetEvent(false); }

            var start = DateTime.Now;

            if (MREFX != null && !cxEvent.WaitOne(0))
            {
                MREFX.WaitStopped(timeout, cxEvent);
            }
            if (MREFY != null && !cxEvent.WaitOne(0))
            {
                var curDateTime = DateTime.Now;
                var maxWait = timeout - (curDateTime - start);
                if( maxWait > TimeSpan.Zero)
                {
                    MREFY.WaitStopped(maxWait, cxEvent);
                }
            }
        }

        /// <summary>
        /// Uses MREFX's current motor position as the reference for the new offset.
        /// </summary>
        public void IRMREFXAssignPosition(double pos)
        {
            if (MREFX != null)
            {
                IRMREFXAssignPosition(pos, MREFX.Position);
            }
        }

        public void IRMREFXAssignPosition(double pos, double motPos)
        {
            if (IRHasMREFX)
            {
                // Example: table value 50 with the motor at 48 stores an offset of 2; a later
                // IRMREFXAdjustPosition(55) moves the motor to 53.
                MREFXPositionOffset = pos - motPos;
            }
        }

        /// <summary>
        /// Makes the current motor position stand for the table value at the current wavenumber;
        /// DoFinalizeInit calls this once setup is complete.
        /// </summary>
        public void IRMREFXResetPosition()
        {
            if (IRHasMREFX)
            {
                this.IRMREFXAssignPosition(IRLaser.LaserCtrl.GetMREFXValue(this.Wavenumber));
            }
        }

        /// <summary>
        /// There is no try/catch here, so move errors reach the caller, unlike the OAP setters.
        /// </summary>
        public void IRMREFXAdjustPosition(double pos)
        {
            if (MREFX != null)
            {
                MREFX.MoveTo(pos - MREFXPositionOffset);
            }
        }

        public void IRMREFYAssignPosition(double pos)
        {
            if (MREFY != null)
            {
                // Uses MREFY's current motor position as the reference.
                IRMREFYAssignPosition(pos, MREFY.Position);
            }
        }

        public void IRMREFYAssignPosition(double pos, double motPos)
        {
            if (IRHasMREFY)
            {
                // Same offset rule as MREFX: offset = logical - motor.
                MREFYPositionOffset = pos - motPos;
            }
        }

        public void IRMREFYResetPosition()
        {
            if (IRHasMREFY)
            {
                // Ties the current MREFY position to its table value at the current wavenumber.
                this.IRMREFYAssignPosition(IRLaser.LaserCtrl.GetMREFYValue(this.Wavenumber));
            }
        }

        public void IRMREFYAdjustPosition(double pos)
        {
            if (MREFY != null)
            {
                // Moves to pos - offset; errors propagate to the caller.
                MREFY.MoveTo(pos - MREFYPositionOffset);
            }
        }

        public void IRSetOAPX2(double position)
        {
            // Errors go to Verify; no-op when OAPX2 is absent.
            if (IRHasOAPX2)
            {
                try
                {
                    OAPX2.MoveTo(position);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP X-Axis set position error.\n" + ex.Message);
                }
            }
        }

        public void IRSetOAPX2ToNominalPosition()
        {
            if (IRHasOAPX2)
            {
                IRSetOAPX2(IRGetOAPX2NominalPosition());
            }
        }

        /// <summary>
        /// Nominal position plus the controller's OAPX2 offset for the wavenumber, with no 1e6
        /// factor, unlike IRFocusOffsetString's SNOM branch.
        /// </summary>
        public void IRSetOAPX2ToNominalPositionWithOffset(IRLaserCtrl laserCtrl, double wavenumber)
        {
            if (IRHasOAPX2)
            {
                IRSetOAPX2(IRGetOAPX2NominalPosition() + laserCtrl.GetOAPX2FocusOffset(wavenumber));
            }
        }

        public double IRGetOAPX2NominalPosition()
        {
            // Requires an ILinearAdjustmentActuatorConfig; other configurations throw.
            if (IRHasOAPX2 && OAPX2.Configuration is ILinearAdjustmentActuatorConfig)
            {
                return (OAPX2.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition;
            }
            else
            {
                throw new Exception("OAP x-axis nominal position not configured.");
            }
        }

        public void IRSetOAPY2(double position)
        {
            // Errors go to Verify; no-op when OAPY2 is absent.
            if (IRHasOAPY2)
            {
                try
                {
                    OAPY2.MoveTo(position);
                }
                catch (Exception ex)
                {
                    Verify(ex, false, "OAP Y-Axis set position error.\n" + ex.Message);
                }
            }
        }

        public void IRSetOAPY2ToNominalPosition()
        {
            if (IRHasOAPY2)
            {
                IRSetOAPY2(IRGetOAPY2NominalPosition());
            }
        }

        /// <summary>
        /// Nominal position plus the controller's OAPY2 offset for the wavenumber.
        /// </summary>
        public void IRSetOAPY2ToNominalPositionWithOffset(IRLaserCtrl laserCtrl, double wavenumber)
        {
            if (IRHasOAPY2)
            {
                IRSetOAPY2(IRGetOAPY2NominalPosition() + laserCtrl.GetOAPY2FocusOffset(wavenumber));
            }
        }
        
        public double IRGetOAPY2NominalPosition()
        {
            // Requires an ILinearAdjustmentActuatorConfig; other configurations throw.
            if (IRHasOAPY2 && OAPY2.Configuration is ILinearAdjustmentActuatorConfig)
            {
                return (OAPY2.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition;
            }
            else
            {
                throw new Exception("OAP y-axis nominal position not configured.");
            }
        }

        #region PZ Sample Functions

        public string GetPZ1DataSignal()
        {
            // Returns the DataSignal text from an IR6455 analog-output configuration, or null for
            // any other PZ1 configuration or when PZ1 is absent.
            if (IRHasPZ1 && PZ1.Configuration is IR6455AnalogOutput.Configuration)
            {
                return (PZ1.Configuration as IR6455AnalogOutput.Configuration).DataSignal;
            }
            return null;
        }

        /// <summary>
        /// Sets the actuator(s), if any, to their respective appropriate power level.
        /// </summary>
        /// <param name="power">Attenuation level, where 0.0 is OFF (-12000) and 1.0 is ON (+12000).</param>
        /// <returns>Calibrated power for the given position.</returns>
        public double IRSetMeshAttenuatorPower(double power)
        {
            // Returns 0 when there is no mesh attenuator, so callers get a number without a null
            // check.
            if (MeshAttenuator == null) { return 0.0; }

            // With a sample override on a sample-holder attenuator, the sample is selected and the
            // requested power is echoed back unchanged instead of a calibrated value.
            if (!string.IsNullOrWhiteSpace(IRMeshAttenuatorSampleOverride) &&
                MeshAttenuator is ISampleHolder)
            {
                (MeshAttenuator as ISampleHolder).SetSample(IRMeshAttenuatorSampleOverride);
                return power;
            }
            else
            {
                // Otherwise the attenuator chooses its position and returns the calibrated power
                // it reached.
                return MeshAttenuator.SetPower(power);
            }
        }

        /// <summary>
        /// Computes a the GetHashCode of the position of the actuator(s), if any, given a mesh attenuator power value.
        /// </summary>
        /// <param name="power">Attenuation level, where 0.0 is OFF (-12000) and 1.0 is ON (+12000).</param>
        /// <returns>An integer "hash value" that represents a mesh attenuator's position(s).</returns>
        public int IRMeshAttenuatorComputeHash(double power)
        {
            // Follows the same override rule as IRSetMeshAttenuatorPower, so the hash matches the
            // position that call would produce.
            if (MeshAttenuator == null) { return 0; }
            
            if (!string.IsNullOrWhiteSpace(IRMeshAttenuatorSampleOverride) &&
                MeshAttenuator is ISampleHolder)
            {
                return (MeshAttenuator as ISampleHolder).ComputeHash(IRMeshAttenuatorSampleOverride);
            }
            else
            {
                return MeshAttenuator.ComputeHash(power);
            }
        }

        /// <summary>
        /// Gets the current GetHashCode of the position or positions of the actuator, if any.
        /// </summary>
        /// <returns>An integer "hash value" that represents a mesh attenuator's position(s).</returns>
        public int IRMeshAttenuatorGetHash()
        {
            // The current position hash; 0 when there is no attenuator.
            if (MeshAttenuator == null) { return 0; }

            return MeshAttenuator.Hash;
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'Mesh Attenuator' motor(s), if any, completes it's move distance.
        /// This is to be called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForMeshAttenuator(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Returns at once when there is no mesh attenuator.
            if (MeshAttenuator == null) { return; }

            MeshAttenuator.WaitStopped(timeout, cxEvent);
        }

        public List<double> GetMeshAttenuatorDiscretePowers()
        {
            // Returns a new empty list rather than null, so callers can enumerate without
            // checking.
            if (MeshAttenuator == null) { return new List<double>(); }
            return MeshAttenuator.Powers;
        }

        public double GetMeshAttenuatorNearestPower(double power)
        {
            // Returns 0 when no attenuator exists.
            if (MeshAttenuator == null) { return 0; }
            return MeshAttenuator.GetNearestPower(power);
        }

        /// <summary>
        /// Finds two neighbouring discrete powers around the request. Example with powers {0, 0.25,
        /// 0.5, 1}: if GetMeshAttenuatorNearestPower(0.3) returns 0.25, the first branch gives low
        /// 0.25 and high 0.5; if GetMeshAttenuatorNearestPower(0.4) returns 0.5, the second branch
        /// gives high 0.5 and low 0.25.
        /// </summary>
        public void GetMeshAttenuatorPowerBracket(double power, out double low, out double high)
        {
            if (MeshAttenuator == null)
            {
                low = high = 0.0;
                return;
            }

            var nearest = this.GetMeshAttenuatorNearestPower(power);
            var powers = MeshAttenuator.Powers;

            // The nearest power below the request becomes the lower bound, and the search looks
            // upward for the upper bound.
            if (nearest < power)
            {
                // Need to 'efficiently' find the smallest value that is within bounds.

                // Set the parameter to its maximum (extreme) value, start narrowing the range of acceptable values.
                low = nearest;
                high = 0.0;
                
                // (Now need to find) The smallest value greater than the nearest.
                // We ensure that the 'high' value is first initialized, so we don't look for a value where 'high' != 0.0 always.
                foreach (var p in powers)
                {
                    // This pass sets high to the largest listed power; it stays 0.0 when the list
                    // is empty or has no positive value.
                    if (p > high) { high = p; }
                }

                // Single pass that shrinks high to the smallest power above low; when nearest is
                // already the largest power, high equals low.
                foreach (var p in powers)
                {
                    if (p > low && p < high) { high = p; }
                }
            }
            else
            {
                // Set the parameter to its maximum (extreme) value, start narrowing the range of acceptable values.
                high = nearest;
                // When nearest is at or above the request it becomes the upper bound, and the
                // search looks downward for the lower bound.
                low = nearest;

                // The greatest value lower than the nearest.
                // We ensure that the 'low' value is first initialized, so we don't look for a value where 'low' != 0.0 always.
                foreach (var p in powers)
                {
                    // This pass sets low to the smallest listed power.
                    if (p < low) { low = p; }
                }

                foreach (var p in powers)
                {                    
                    // Raises low to the largest power below high; when nearest is the smallest
                    // power, low equals high.
                    if (p < high && p > low) { low = p; }
                }
            }
        }

        /// <summary>
        /// If the main filter wheel actuator is instantiated, returns the list of 'SampleHolders' available.
        /// </summary>
        /// <returns>An array of available sample holders.</returns>
        public List<string> GetMeshAttenuatorAvailableSamples()
        {
            // Only a sample-holder attenuator has samples; other kinds give an empty list.
            if (this.MeshAttenuator is ISampleHolder)
            {
                return (this.MeshAttenuator as ISampleHolder).Samples;
            }

            // We cannot return 'null' as elements in the array may still need to be updated/configured and must not be skipped
            // over due to the array being null.
            return new List<string>();
        }

        /// <summary>
        /// Sets the mesh atternuator to 'the' best adjustment setup, given a label.
        /// </summary>
        /// <param name="label"></param>
        public void IRMeshAttenuatorSetSample(string label)
        {
            // A non-blank label on a sample-holder attenuator is remembered and selected at once;
            // any other call only clears the override and moves nothing.
            if (this.MeshAttenuator is ISampleHolder && !string.IsNullOrWhiteSpace(label))
            {
                IRMeshAttenuatorSampleOverride = label;
                (this.MeshAttenuator as ISampleHolder).SetSample(label);
            }
            else
            {
                IRMeshAttenuatorClearSample();
            }
        }

        public void IRMeshAttenuatorClearSample()
        {
            // Clearing the override makes the next power request use calibrated power positions
            // again.
            IRMeshAttenuatorSampleOverride = null;
        }

        /// <summary>
        /// Converts the raw power through NanoIR's attenuation adjustment at the wavenumber and
        /// compares the current position hash with the hash of the target position; differing
        /// hashes mean the attenuator must move. Returns false when there is no attenuator.
        /// </summary>
        public bool IRMeshAttenuatorMustChange(double raw_power, double wavenumber)
        {
            if (IRHasMeshAttenuator && IRMeshAttenuatorEnabled)
            {
                // Find current mesh attenuator position (motor microsteps).
                double power = m_rtDirector.NanoIR.GetAdjustedAttenuation(raw_power, wavenumber);
                return IRMeshAttenuatorGetHash() != IRMeshAttenuatorComputeHash(power);
            }
            return false;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// IR6455 branch: the angle is brought into [-360, 360) and then 360 is added, giving [0,
        /// 720); e.g. -30° becomes 330°, which at 16 microsteps per 1.8° step is about 2933.3
        /// microsteps. EZHR branch: the angle is wrapped into [rangeMin, rangeMax) and measured
        /// from rangeMin; with range -180..180, 8 microsteps per 0.9° step, 200° becomes 40° and
        /// round((40+180)*8/0.9) = 1956.
        /// </summary>
        public double ConvertRP_DegToMicrosteps(double deg)
        {
            if (IRHasRotaryPolarizer)
            {
                if (RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;
                    if (config != null)
                    {
                        // Microsteps per degree for the IR6455 axis, e.g. 16 / 1.8 ≈ 8.89.
                        double stepsPerDeg = config.MicrostepsPerStep / config.DegPerStep;

                        while (deg < -360) { deg += 360; }
                        while (deg >= 360) { deg -= 360; }
                        deg += 360;

                        return deg * stepsPerDeg;
                    }
                }
                else if (RotaryPolarizer is EZHR17ENMotor)
                {
                    var config = (RotaryPolarizer.Configuration as EZHR17ENMotor.Configuration);
                    if (config != null)
                    {
                        // EZHR motors must be configured in degrees, because the wrapping below
                        // assumes a 360 unit turn.
                        if(!string.Equals(config.actuatorUnits, "deg", StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new Exception("Rotary Polarizer configuration units must be in 'deg'");
                        }
                        // While the 'deg' is less than the minimum range,
                        while (deg < config.rangeMin) { deg += 360; }

                        // While the 'deg' is greater than or equal to 'range max'.
                        while (deg >= config.rangeMax) { deg -= 360; }

                        // Math.Round rounds halves to even, and the int cast yields whole
                        // microsteps.
                        return (int)(Math.Round(((deg - config.rangeMin) * config.microstepsPerStep) / config.unitsPerStep));
                    }
                }
            }

            // Also reached when the polarizer is absent or its configuration does not match either
            // branch.
            throw new Exception("Rotary Polarizer is not defined.");
        }

        /// <summary>
        /// IR6455 branch: a plain scale with no wrap, so -30° sent through
        /// ConvertRP_DegToMicrosteps comes back as 330°. EZHR branch: inverse of the forward
        /// formula, adding rangeMin back; 1956 microsteps at 0.9/8 degree per microstep give 220.05
        /// - 180 = 40.05°.
        /// </summary>
        public double ConvertRP_MicrostepsToDeg(double usteps)
        {
            if(IRHasRotaryPolarizer)
            {
                // This branch tests the actuator type, while ConvertRP_DegToMicrosteps tests the
                // configuration type; both must match for round trips to use the same formula.
                if(RotaryPolarizer is IR6455PolarMotor)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;
                    if(config != null)
                    {
                        double degPerStep = config.DegPerStep / config.MicrostepsPerStep;
                        return usteps * degPerStep;
                    }
                }
                else if (RotaryPolarizer is EZHR17ENMotor)
                {
                    var config = (RotaryPolarizer.Configuration as EZHR17ENMotor.Configuration);
                    if (config != null)
                    {
                        if (!string.Equals(config.actuatorUnits, "deg", StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new Exception("Rotary Polarizer configuration units must be in 'deg'");
                        }
                        double degPerStep = config.unitsPerStep / config.microstepsPerStep;
                        return (usteps * degPerStep) + config.rangeMin;
                    }
                }
            }

            throw new Exception("Rotary Polarizer is not defined.");
        }
        #endregion

        /// <summary>
        /// Use this to set the actuator, accounting for tabled focus position.
        /// </summary>
        /// <param name="deg"></param>
        /// <param name="raw_atten">Raw attenuation parameter.</param>
        public double IRSetRotaryPolarizer(double deg, double raw_atten, double raw_wavenumber)
        {
            if (IRHasRotaryPolarizer)
            {
                // If the rotary polarizer is disabled, and we 'are' using IR, just defer back
                // to the default user orientation.
                if (!IRRotaryPolarizerEnabled)
                {
                    deg = 0.0;
                }

                // (if IR) Enabled and being used. Error/validity checking of 'position' is done in the method.
                var position = IRGetRotaryPolarizerPosition(deg, raw_atten, raw_wavenumber);

                if (RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;

                    try
                    {
                        // IR6455 polarizers are moved by axis id on the controller with the
                        // anti-backlash flag; a failure is reported but not thrown.
                        HardwareContainer.IR6455.motorMoveAbsolute(config.AxisId, position, IR6455Config.BeamPathAntiBacklashEnabled);
                    }
                    catch (Exception ex)
                    {
                        VerifyMotorMove(false, "Rotary Polarizer");
                        Program.WriteToErrorLog(ex);
                    }
                }
                else if (RotaryPolarizer is EZHR17ENMotor)
                {
                    // An EZHR motor takes degrees, so the microstep position is converted back,
                    // which applies the range wrap and rounding of the forward conversion.
                    RotaryPolarizer.MoveTo(ConvertRP_MicrostepsToDeg(position));
                }
                else
                {
                    throw new Exception("Rotary Polarizer motor type is not recognized.");
                }
            }
            else
            {
                deg = 0;
            }

            // The laser controller keeps the user-facing rotation; with no polarizer it is reset
            // to 0.
            IRLaser.LaserCtrl.FocusOffsetPolarization = deg;
            return deg;   // When laserctrl fetches this value back, we want it to be consistent. "Rotation" is what the user sets, whereas position is what the motor is evaluated to get to that 'rotation state'
        }

        /// <summary>
        /// Same sequence as IRSetRotaryPolarizer, but takes the source polarization angle directly
        /// instead of deriving it from an attenuation value.
        /// </summary>
        public double IRSetRotaryPolarizerByAttenAngle(double deg, double attenDeg, double wavenumber)
        {
            if (IRHasRotaryPolarizer)
            {
                // If the rotary polarizer is disabled, and we 'are' using IR, just defer back
                // to the default user orientation.
                if (!IRRotaryPolarizerEnabled)
                {
                    deg = 0;
                }


                // (if IR) Enabled and being used. Error/validity checking of 'position' is done in the method.
                var position = IRGetRotaryPolarizerPositionByInputPolarization(deg, attenDeg, wavenumber);

                if (RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;

                    try
                    {
                        HardwareContainer.IR6455.motorMoveAbsolute(config.AxisId, position, IR6455Config.BeamPathAntiBacklashEnabled);
                    }
                    catch (Exception ex)
                    {
                        VerifyMotorMove(false, "Rotary Polarizer");
                        Program.WriteToErrorLog(ex);
                    }
                }
                else if (RotaryPolarizer is EZHR17ENMotor)
                {
                    RotaryPolarizer.MoveTo(ConvertRP_MicrostepsToDeg(position));
                }
                else
                {
                    throw new Exception("Rotary Polarizer motor type is not recognized.");
                }
            }
            else
            {
                deg = 0;
            }

            IRLaser.LaserCtrl.FocusOffsetPolarization = deg;
            return deg;   // When laserctrl fetches this value back, we want it to be consistent. "Rotation" is what the user sets, whereas position is what the motor is evaluated to get to that 'rotation state'
        }

        public double IRGetRotaryPolarizerPosition(double deg, double raw_atten, double raw_wavenumber)
        {
            // The attenuation adjustment uses the hardware wavenumber, while the position lookup
            // below receives the raw wavenumber.
            var wavenumber = IRLaser.LaserCtrl.GetHardwareWavenumber(raw_wavenumber);

            double polarizationRotation_Atten = 0;

            if (HasWireGridPolarizer)
            {
                // Attenuator is a 0.0 through 1.0 value - where 1.0 means "ON", so that we can fit it into the function.
                double atten = m_rtDirector.NanoIR.GetAdjustedAttenuation(raw_atten, wavenumber);
                // Inverse of Malus's law, attenuation = cos²θ: an attenuation of 0.25 gives
                // acos(0.5) = 60°, and 1.0 gives 0°; values outside 0..1 give NaN.
                polarizationRotation_Atten = Math.Acos(Math.Sqrt(atten)) * 180.0 / Math.PI;
            }

            return IRGetRotaryPolarizerPositionByInputPolarization(deg, polarizationRotation_Atten, raw_wavenumber);
        }

        /// <summary>
        /// Returns the polarizer target in microsteps: a configured static position, a position
        /// derived from the laser controller's polarization tables, or 0° when disabled; 0 when
        /// there is no polarizer.
        /// </summary>
        public double IRGetRotaryPolarizerPositionByInputPolarization(double deg, double sourcePolarizationDeg, double wavenumber)
        {
            if (IRHasRotaryPolarizer)
            {
                if(IRRotaryPolarizerEnabled)
                {
                    if (m_rtDirector.NanoIR.IRUseStaticPolarizerPosition)
                    {
                        double motorValue = m_rtDirector.NanoIR.IRStaticPolarizerPosition;
                        // Converting the stored microsteps to degrees and back normalizes the
                        // value into the range the forward conversion produces, including the EZHR
                        // rounding.
                        double degreeValue = ConvertRP_MicrostepsToDeg(motorValue);
                        return ConvertRP_DegToMicrosteps(degreeValue);
                    }
                    else
                    {
                        double polarizerOffset = IRLaser.LaserCtrl.GetStagePolarizationOffset(wavenumber);
                        // Offset, multiplier and scalar are per-wavenumber values from the laser
                        // controller's tables.
                        double polarizerMult = IRLaser.LaserCtrl.GetStagePolarizationMultiplier(wavenumber);

                        // Angle of the polarizer should only adjust the atten.
                        deg -= polarizerMult * (polarizerOffset - sourcePolarizationDeg);
                        // Example: deg 0, offset 45, source 60, multiplier 1 gives 0 - 1*(45 - 60)
                        // = 15°, and a scalar of 1 keeps 15°.
                        deg *= IRLaser.LaserCtrl.GetStagePolarizationScalar(wavenumber);

                        // Absolute position in degrees.
                        return ConvertRP_DegToMicrosteps(deg);
                    }
                }
                else
                {
                    return ConvertRP_DegToMicrosteps(0.0);
                }
            }
            return 0;
        }

        /// <summary>
        /// Wait for up to a given time interval, until the 'Rotary Polarizer' motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motion is considered complete.</param>
        public void IRWaitForRotaryPolarizer(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Waits only when the polarizer exists; IRRotaryPolarizerEnabled is not checked.
            if (IRHasRotaryPolarizer)
            {
                RotaryPolarizer.WaitStopped(timeout, cxEvent);
            }
        }

        /// <summary>
        /// False when there is no rotary polarizer; an unsupported configuration type is logged and
        /// throws.
        /// </summary>
        public bool IRRotaryPolarizerDiscretized
        {
            get
            {
                if (RotaryPolarizer != null)
                {
                    if(RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                    {
                        return (RotaryPolarizer.Configuration as IR6455RotaryPolarizer).DiscreteValuesSpecified;
                    }
                    else if(RotaryPolarizer.Configuration is EZHR17ENMotor.Configuration)
                    {
                        return (RotaryPolarizer.Configuration as EZHR17ENMotor.Configuration).discreteValuesSpecified;
                    }
                    else
                    {
                        Program.WriteDebugToLog("IRRotaryPolarizerDiscretized failure.");
                        throw new Exception("Unsupported 'Rotary Polarizer' motor type.");
                    }
                }
                return false;
            }
        }

        public List<double> GetRotaryPolarizerDiscreteValues()
        {
            // Collects the configured discrete values; a null list in the configuration
            // contributes nothing.
            var list = new List<double>();

            if (RotaryPolarizer != null)
            {
                
                if (RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    var discreteList = (RotaryPolarizer.Configuration as IR6455RotaryPolarizer).DiscreteValues;
                    if(discreteList != null)
                    {
                        list.AddRange(discreteList);
                    }
                }
                else if (RotaryPolarizer.Configuration is EZHR17ENMotor.Configuration)
                {
                    var discreteList = (RotaryPolarizer.Configuration as EZHR17ENMotor.Configuration).discreteValues;
                    if(discreteList != null)
                    {
                        list.AddRange(discreteList);
                    }
                }
                else
                {
                    throw new Exception("Failed to get rotary polarizer discrete values. Unsupported 'Rotary Polarizer' motor type.");
                }
            }
            
            return list;
        }

        /// <summary>
        /// Returns the closest discrete value, keeping the first on ties; e.g. with {0, 45, 90}, 60
        /// gives 45. With no discrete values the input comes back unchanged.
        /// </summary>
        public double GetRotaryPolarizerNearestDiscreteValue(double value)
        {
            var discreteRPList = this.GetRotaryPolarizerDiscreteValues();

            // Start with infinity.
            double offset = Double.PositiveInfinity;
            double nearest = value;
            foreach(var element in discreteRPList)
            {
                var potential_offset = Math.Abs(element - value);
                if (potential_offset < offset)
                {
                    offset = potential_offset;
                    nearest = element;
                }
            }
            return nearest;
        }

        public double GetRotaryPolarizerMotorPosition()
        {
            // Returns 0 when the polarizer is absent or disabled, or its type matches neither
            // branch.
            if (IRRotaryPolarizerEnabled)
            {
                if (RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;
                    // For IR6455 the controller is asked for the axis position directly.
                    return HardwareContainer.IR6455.motorGetPosition(config.AxisId);
                }
                else if (RotaryPolarizer is EZHR17ENMotor)
                {
                    // This value represents "what was last commanded" (by convention), not necessarily what we can trust as real time info from the board.
                    var deg = RotaryPolarizer.Position;
                    // The degree value is converted with the forward rule, so it is wrapped and
                    // rounded like a commanded target.
                    return ConvertRP_DegToMicrosteps(deg);
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Returns 0 without a polarizer. PolarConfiguration is tested before the general EZHR
        /// configuration, so an object that matches it uses degPerStep without the units check.
        /// </summary>
        public double GetRotaryPolarizerDegreesPerMicrostep()
        {
            if (IRHasRotaryPolarizer)
            {
                if(RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
                {
                    IR6455RotaryPolarizer config = RotaryPolarizer.Configuration as IR6455RotaryPolarizer;
                    return config.DegPerStep / config.MicrostepsPerStep;
                }
                else if(RotaryPolarizer.Configuration is EZHR17ENMotor.PolarConfiguration)
                {
                    var config = RotaryPolarizer.Configuration as EZHR17ENMotor.PolarConfiguration;
                    return config.degPerStep / config.microstepsPerStep;
                }
                else if (RotaryPolarizer.Configuration is EZHR17ENMotor.Configuration)
                {
                    var config = RotaryPolarizer.Configuration as EZHR17ENMotor.Configuration;
                    if (!string.Equals(config.actuatorUnits, "deg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new Exception("Failed to get rotary polarizer degrees per microstep. Rotary Polarizer configuration units must be in 'deg'");
                    }
                    return config.unitsPerStep / config.microstepsPerStep;
                }
                else
                {
                    throw new Exception("Failed to get rotary polarizer degrees per microstep. Unsupported 'Rotary Polarizer' motor type.");
                }
            }
            return 0.0;
        }
        
        /// <summary>
        /// Sets the wire grid polarizer ("WGP") to an absolute microstep value.
        /// </summary>
        /// <param name="pos"></param>
        public void IRSetWGP(double pos)
        {
            // Raw microstep move with no angle conversion; errors go through VerifyMotorMove and
            // the log.
            if (HasWireGridPolarizer)
            {
                try
                {
                    WireGridPolarizer.MoveTo(pos);
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "WGP set position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Gets the current wire grid polarizer ("WGP") position.
        /// </summary>
        /// <returns></returns>
        public double IRGetPositionWGP()
        {
            // Returns 0 when the polarizer is absent or the read fails.
            if (HasWireGridPolarizer)
            {
                try
                {
                    return WireGridPolarizer.Position;
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "WGP get position error.");
                    Program.WriteToErrorLog(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the wire grid polarizer ("WGP") to a relative orientation where the '0 degree position'
        /// is defined as the 'brightest' value, or 'Low OD' position (-90, 90 Positions).
        /// </summary>
        /// <param name="deg">Desired rotation angle, in degrees.</param>
        public void IRSetWGPAngle(double deg)
        {
            // Converts degrees to microsteps: 45° at 16 microsteps per 1.8° step gives 400. Only
            // IR6455PolarMotorParams configurations are accepted, and every error, including an
            // unsupported type, is reported through VerifyMotorMove.
            if (HasWireGridPolarizer)
            {
                try
                {
                    if(WireGridPolarizer.Configuration is IR6455PolarMotorParams)
                    {
                        IR6455PolarMotorParams config = WireGridPolarizer.Configuration as IR6455PolarMotorParams;

                        // Avoid dividing by 0.
                        if(0.0 == config.DegPerStep)
                        {
                            // Rejected before dividing, since a zero divisor would otherwise turn
                            // into an infinite target.
                            throw new Exception("Degrees per step may not be zero.");
                        }

                        double degPerStep = config.DegPerStep;
                        double stepsPerDeg =  config.MicrostepsPerStep / degPerStep;
                        IRSetWGP(deg * stepsPerDeg);
                    }
                    else
                    {
                        throw new Exception("Configuration is an unsupported type.");
                    }
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "WGP set angle error.");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Sets wire grid polarizer ("WGP") to a specific attenuation value.
        /// </summary>
        /// <param name="atten">Value 0.0 through 1.0 address 'OD3.5 through OD0.0', where OD0.0 is the 'brightest' setting.</param>
        /// <param name="wavenum">Wavenumber of the light passing through.</param>
        public void IRSetWGPAtten(double atten, double wavenum)
        {
            // Turns an attenuation fraction into a polarizer angle around the wavenumber's
            // configured offset. Example: atten 0.5 with offset 70° gives acos(√0.5) = 45°,
            // negated because the offset is positive, so the target is -45 + 70 = 25°.
            if (HasWireGridPolarizer)
            {
                try
                {
                    // atten is "OD-related"
                    // intensity is wavelength-related.

                    // neg: -1 <= atten < 0
                    // pos: 1 >= atten > 0
                    // max OD (min intensity) = 0
                    // min OD (max intensity) = 1
                    atten = Math.Max(-1.0, Math.Min(1.0, atten));

                    // Usually positive. Sometimes negative.
                    double offset = WGPGetOffset(wavenum);

                    // Make offset less than 90 in absolute value, or within 180deg on either side of 0.
                    var offsetMult = (offset > 0.0) ? 1 : -1;
                    // The sign is removed so the reduction works on a positive value; an offset of
                    // exactly 0 takes the -1 multiplier, which leaves it 0.
                    offset *= offsetMult;
                    if (offset > 180)
                    {
                        // Reduces modulo 180: 250 becomes 70, and 360 becomes 0.
                        offset -= 180 * Math.Floor(offset / 180.0);
                    }
                    // The sign is restored: -250 ends as -70.
                    offset *= offsetMult;

                    // Folds into [-90, 90]: 120 becomes -60 and 180 becomes 0.
                    if (offset > 90)
                    {
                        offset -= 180;
                    }
                    else if (offset < -90)
                    {
                        offset += 180;
                    }

                    // -1.0 or 1.0
                    double atten_sign = atten > 0.0 ? 1 : -1;

                    // Get rotation of polarization relative to wire grid.
                    double polarizationRotation = Math.Acos(Math.Sqrt(atten * atten_sign));
                    // The sign multiplication only restores the magnitude, so -0.5 and 0.5 give
                    // the same 45°; an attenuation of 0 gives 90°.
                    double deg = (180.0 * polarizationRotation) / Math.PI;

                    // Positive offset WGP goes the wrong way.
                    if (offset > 0)
                    {
                        deg *= -1;
                    }

                    // Send to WGP.
                    IRSetWGPAngle(deg + offset);
                }
                catch (Exception ex)
                {
                    VerifyMotorMove(false, "WGP set attenuation error.");
                    Program.WriteToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Gets the configured wire grid polarizer offset, in degrees, for the given wavenumber.
        /// </summary>
        private double WGPGetOffset(double ww)
        {
            // Picks the first configured range whose inclusive bounds contain the wavenumber;
            // without a matching range or an IR6455PolarizingAttenuator configuration the offset
            // is 0.
            if (WireGridPolarizer != null && WireGridPolarizer.Configuration is IR6455PolarizingAttenuator)
            {
                IR6455PolarizingAttenuator config = WireGridPolarizer.Configuration as IR6455PolarizingAttenuator;
                if (config.OffsetRanges != null)
                {
                    var range = config.OffsetRanges.FirstOrDefault(item => ww >= item.minWavenumber && ww <= item.maxWavenumber);
                    if (range != null)
                    {
                        return range.offsetDegrees;
                    }
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Creates every enabled configured actuator, initializes those that need it, and splits
        /// them between Flippers and Motors while AssignActuator fills the typed slots. One failed
        /// actuator does not stop the others; after the loop the successful ones are appended to
        /// the lists, and only then is an AggregateException thrown, which aborts Setup.
        /// </summary>
        private void CreateActuators()
        {
            List<IActuator> list = new List<IActuator>();
            List<IFlipper> flipperList = new List<IFlipper>();
            List<Exception> exList = new List<Exception>();

            HardwareContainer hc = this.HardwareContainer;

            if (Configuration != null && Configuration.Actuators != null)
            {
                foreach (ActuatorConfig c in Configuration.Actuators.Where(o => o.enabled))
                {
                    IActuator act = null;

                    try
                    {
                        // Do instantiation...
                        act = c.Create(hc);

                        // (If supported) we need to call Initialize after instantiation after construction
                        // if any extra initialization is required.
                        if(act is IInitializableActuator)
                        {
                            var initActuator = act as IInitializableActuator;
                            initActuator.Initialize();
                        }

                        // Add to lists...
                        if (act is IFlipper)
                        {
                            flipperList.Add(act as IFlipper);
                        }
                        else
                        {
                            list.Add(act);
                        }

                        // Assign to properties...
                        AssignActuator(act);
                    }
                    catch (Exception ex)
                    {
                        // The failure is recorded with the configured name and the loop moves on
                        // to the next configuration.
                        exList.Add(new Exception(String.Format("Actuator, '{0}', failed to initialize.", c.name), ex));

                        // Try to remove from lists...
                        if (act is IFlipper)
                        {
                            // Remove is harmless when the actuator was never added.
                            flipperList.Remove(act as IFlipper);
                        }
                        else
                        {
                            list.Remove(act);
                        }

                        // Try to dispose...
                        try
                        {
                            // Creation may have thrown before act was set, so null is checked
                            // before disposing.
                            if (act != null)
                            {
                                act.Dispose();
                            }
                        }
                        catch (Exception ex2)
                        {
                            exList.Add(new Exception(String.Format("Actuator, '{0}', failed to dispose.", c.name), ex2));
                        }

                        // We will not assign properties.
                    }
                }
            }

            if (Motors == null) { Motors = new List<IActuator>(); }
            // Appended rather than replaced; after UnassignActuators the lists start empty again.
            Motors.AddRange(list);

            if (Flippers == null) { Flippers = new List<IFlipper>(); }
            Flippers.AddRange(flipperList);

            // Thrown after the lists are updated, so actuators created before a failure stay in
            // Motors and Flippers for TakeDown to dispose.
            if (exList.Count() > 0)
            {
                throw new AggregateException("System has failed to initialize one or more actuators.", exList);
            }
        }

        /// <summary>
        /// Disposes every motor and every disposable flipper, collecting errors instead of
        /// stopping, then clears both lists; errors are shown, not thrown, so TakeDown goes on to
        /// clear the typed slots.
        /// </summary>
        private void DisposeActuators()
        {
            List<Exception> exList = new List<Exception>();

            if (Motors != null)
            {
                foreach (IActuator act in Motors)
                {
                    try
                    {
                        act.Dispose();
                    }
                    catch (Exception ex)
                    {
                        exList.Add(new Exception(String.Format("Actuator, '{0}', failed to dispose.", act.Name), ex));
                    }
                }
                Motors.Clear();
            }

            if (Flippers != null)
            {
                foreach (IFlipper act in Flippers)
                {
                    try
                    {
                        if (act is IDisposable)
                        {
                            (act as IDisposable).Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        exList.Add(new Exception(String.Format("Flipper, '{0}', failed to dispose.", act.Name), ex));
                    }
                }
                Flippers.Clear();
            }

            if (exList.Count() > 0)
            {
                Program.ShowErrorMessage((Exception)new AggregateException("System has failed to dispose one or more actuators.", exList), "Actuator Disposal Failed", null);
            }
        }

        /// <summary>
        /// The IR side of the reference mirror manager is PZ1, which may be null; the broadband
        /// side is looked up among Motors from the SNOM broadband settings, moved to its ZPD
        /// position and given up to 8 s to arrive before the manager is built.
        /// </summary>
        private void InitializeReferenceMirrorManager()
        {
            if (Motors == null) { return; }

            IActuator irActuator = null;
            if (PZ1 != null)
            {
                irActuator = PZ1;
            }

            IActuator broadbandActuator = null;
            if (ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband != null)
            {
                if (ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.BroadbandActuator != null)
                {
                    broadbandActuator = m_rtDirector.GetActuatorIfAssigned(ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.BroadbandActuator, Motors);
                }
            }
            

            if (ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband != null && broadbandActuator != null)
            {
                broadbandActuator.MoveTo(ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.ActuatorZPDPos);
                broadbandActuator.WaitStopped(TimeSpan.FromSeconds(8));
            }
            m_referenceMirrorManager = new ReferenceMirrorMotorManager(irActuator, broadbandActuator);

            // Both inactive positions are set right after construction.
            SetReferenceMirrorInactivePositions();
        }

        public void SetReferenceMirrorInactivePositions()
        {
            // The IR inactive position is 0, and the broadband one is the ZPD position, or 0
            // without broadband settings.
            double irInactive = 0.0;

            var settingsBroadband = ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband;
            double broadbandInactive = (settingsBroadband != null) ? settingsBroadband.ActuatorZPDPos : 0.0;

            this.ReferenceMirrorMotorManager.SetInactivePositions(irInactive, broadbandInactive);
        }

        /// <summary>
        /// Clears every typed slot and the mesh attenuator, and replaces both lists with new empty
        /// ones, so GetActuators returns an empty array afterwards.
        /// </summary>
        private void UnassignActuators()
        {
            M13 = null;
            M14 = null;
            M20 = null;
            M30 = null;
            M40 = null;
            PZ1 = null;

            Focus = null;

            OAPFocus = null;

            TransFocus = null;
            OAPX = null;
            OAPY = null;
            OAPX2 = null;
            OAPY2 = null;
            MREFX = null;
            MREFY = null;
            WireGridPolarizer = null;
            RotaryPolarizer = null;

            MeshAttenuator = null;

            Flippers = new List<IFlipper>();
            Motors = new List<IActuator>();
        }

        private void InitPicomotorModule()
        {
            HardwareContainer hc = this.HardwareContainer;

            // Runs only when the actuator configuration needs the Picomotor module and the
            // hardware container exists.
            if (Configuration.IsPicomotorModuleRequired() && hc != null)
            {
                CmdLib8742 cmd = null;

                try
                {
                    do
                    {
                        if (HardwareContainer.USBInitDelayExpired)
                        {
                            // Gives up once the USB start-up delay has expired.
                            throw new Exception("Timeout ocurred while initializing Picomotor module.");
                        }

                        string ErrStr = String.Empty;
                        cmd = new CmdLib8742(false, 0, out ErrStr);

                        if (cmd == null)
                        {
                            Thread.Sleep(250);
                        }

                    } while (cmd == null);
                }
                catch (Exception ex)
                {
                    // Every failure, including the timeout, is wrapped into one exception that
                    // aborts Setup.
                    throw new Exception("Unable to initialize Picomotor module.", ex);
                }

                // The created command library is handed to the hardware container.
                hc.SetPicomotorModule(cmd);
            }
        }

        /// <summary>
        /// For each present MREF axis, an assignable actuator first declares its current position
        /// to be the middle of its range (range 0..10 makes it 5), then the axis moves to its
        /// configured nominal position without waiting. On error both axes are disposed, and the
        /// error is rethrown unless IgnoreHardware is on.
        /// </summary>
        public void FinalizeMREFXYInitialization()
        {
            var mrefs = new IActuator[] { MREFX, MREFY };
            try
            {
                foreach (var mref in mrefs.Where(x => x != null))
                {
                    if (mref is IAssignableActuator)
                    {
                        (mref as IAssignableActuator).AssignPosition((mref.RangeMin.Value + mref.RangeMax.Value) / 2.0);
                    }

                    if (mref.Configuration is ILinearAdjustmentActuatorConfig)
                    {
                        mref.MoveTo((mref.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition);
                    }
                }
            }
            catch (Exception ex)
            {
                if (MREFX != null) { MREFX.Dispose(); }
                if (MREFY != null) { MREFY.Dispose(); }

                if (!ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
                {
                    throw new Exception("Error instantiating 'MREFX' and 'MREFY' actuators.", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the appropriate compound or hc-filtered mesh attenuating actuators.
        /// </summary>
        private void InitializeMeshAttenuator()
        {
            try
            {
                // Fallback.
                if (ConfigFile<ConfigFileNanoIR>.Config == null ||
                    ConfigFile<ConfigFileNanoIR>.Config.Hardware == null ||
                    ConfigFile<ConfigFileNanoIR>.Config.Hardware.IRFilter == null ||
                    ConfigFile<ConfigFileNanoIR>.Config.Hardware.IRFilter.IsEnabled == false)

                {
                    if (IR6455Config.MeshAttenuator != null &&
                        IR6455Config.MeshAttenuator.IsEnabled)
                    {
                        var attenuator = new CompoundAttenuator();
                        attenuator.Initialize(HardwareContainer.IR6455, IR6455Config.MeshAttenuator, true);

                        if (IR6455Config.EnableMeshAttenuator)
                        {
                            MeshAttenuator = attenuator;
                        }
                    }
                }
                else if (ConfigFile<ConfigFileActuators>.Config.Actuators != null)
                {
                    var filterConfig = ConfigFile<ConfigFileNanoIR>.Config.Hardware.IRFilter;

                    var actconfig = ConfigFile<ConfigFileActuators>.Config.Actuators;
                    Func<ActuatorAssignment, ActuatorConfig> ConvertDescriptorToActuatorConfig = desc =>
                    {
                        var matchingConfig = actconfig
                            .Where(a => a.enabled)
                            .Where(item => string.Equals(item.name, desc.Name) || (!string.IsNullOrWhiteSpace(item.guid) && string.Equals(item.guid, desc.Guid, StringComparison.InvariantCultureIgnoreCase))).FirstOrDefault();

                        if (matchingConfig == null) { throw new Exception("No matching actuator configuration found."); }

                        return matchingConfig;
                    };

                    Func<ActuatorConfig, IActuator> ConvertConfigToActuator = config =>
                    {
                        try
                        {
                            if (!config.enabled) { throw new Exception("Actuator definition is disabled."); }
                            return config.Create(HardwareContainer);
                        }
                        catch(Exception x)
                        {
                            // Example message text: "<null>" for a missing configuration and
                            // "<blank>" for a missing name.
                            string name = (config != null) ? ((config.name != null) ? config.name : "<blank>" ) : "<null>";
                            throw new HardwareException(String.Format("Unable to instantiate actuator '{0}'.", name), x);
                        }
                    };

                    // ToArray creates every actuator before any is initialized, so a bad
                    // descriptor throws before hardware is initialized.
                    var actuators = filterConfig.ValidActuatorDescriptors.
                                        Select(desc => ConvertDescriptorToActuatorConfig(desc)).
                                        Select(config => ConvertConfigToActuator(config)).
                                        ToArray();

                    try
                    {
                        foreach (var init in actuators.Where(ia => ia is IInitializableActuator).Cast<IInitializableActuator>())
                        {
                            init.Initialize();
                        }

                        MeshAttenuator = new CompoundAttenuator2(actuators, filterConfig.ValidFilterPositions, filterConfig.ValidCalibrationSamples);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to initialize actuators.", ex);
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are shown and the attenuator is cleared, but not rethrown, so Setup
                // continues without a mesh attenuator.
                Program.ShowErrorMessage(new HardwareException("Mesh attenuator configuration is invalid.", ex), "Configuration Error");
                DeinitializeMeshAttenuator();
            }
        }

        private void DeinitializeMeshAttenuator()
        {
            try
            {
                if (MeshAttenuator != null && MeshAttenuator is IDisposable)
                {
                    (MeshAttenuator as IDisposable).Dispose();
                }
            }
            finally
            {
                // The finally block clears the property even when Dispose throws; that exception
                // still reaches the caller.
                MeshAttenuator = null;
            }
        }

        /// <summary>
        /// While the USB start-up delay is still running, each EZCTRL17 serial flipper is polled
        /// every 0.2 s until TestConnect succeeds or the delay ends, and errors in that polling are
        /// ignored. Every flipper's Init then runs; a failure aborts Setup unless IgnoreHardware is
        /// on.
        /// </summary>
        private void FinalizeFlipperInitialization()
        {
            // Wait for serial ports to initialize.
            if (!HardwareContainer.USBInitDelayExpired)
            {
                try
                {
                    var ezctlr = Flippers.Where(i => i is EZCTRL17IOFlipperSerial).Cast<EZCTRL17IOFlipperSerial>();
                    foreach (var ctrl in ezctlr)
                    {
                        while (!ctrl.TestConnect() && !HardwareContainer.USBInitDelayExpired)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(0.2));
                        }
                    }
                }
                catch (Exception)
                {
                    // Continue.
                }
            }
            
            foreach (var f in Flippers)
            {
                try
                {
                    f.Init();
                }
                catch (Exception ex)
                {
                    if (!ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
                    {
                        throw new Exception(String.Format("Unable to control flipper, '{0}'", f.ToString()), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Commands every non-exempt flipper to position 0 without waiting; a failing flipper is
        /// reported and the rest still move.
        /// </summary>
        public void DeinitializeFlippers()
        {
            if (Flippers == null) { return; }

            foreach (var act in Flippers.Where(f => !f.IsExempt))
            {
                try
                {
                    act.MoveTo(0);
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception(String.Format("Unable to set flipper, '{0}'", act.Name), ex), "Error");
                }
            }
        }

        private void InitializeInterferometerReferenceArmAttenuators()
        {
            // One IR6455PolarMotor is made for each configured reference-arm motor, named "Ref-Arm
            // Mesh Wheel 1", "Ref-Arm Mesh Wheel 2" and so on; they join Motors but get no typed
            // slot.
            var list = new List<IActuator>();
            var sn = ConfigFile<ConfigFileSNOM>.Config;
            if (sn.RefArmAttenuator != null && sn.RefArmAttenuator.Motors != null)
            {
                for (int i = 0; i < sn.RefArmAttenuator.Motors.Length; i++)
                {
                    var name = string.Format("Ref-Arm Mesh Wheel {0}", (i + 1));
                    list.Add(new IR6455PolarMotor(name, sn.RefArmAttenuator.Motors[i], HardwareContainer.IR6455));
                }
            }

            // We should have already constructed the 'motors' list.
            if (Motors == null) { Motors = new List<IActuator>(); }
            Motors.AddRange(list);
        }

        #region Focus Mirror Setup

        private void FinalizeFocusMirrorSetup()
        {
            // Setup variable configurations for IR Focus mirrors.
            if (IRHasFocus && Focus.Configuration is IR6455FocusMotorParams)
            {
                // Copies the focus motor's snap step size into the laser controller; the laser
                // must be present when an enabled IR6455 focus motor exists.
                IRLaser.LaserCtrl.FocusSnapStepSize = (Focus.Configuration as IR6455FocusMotorParams).SnapStepSize;
            }
        }
        #endregion

        /// <summary>
        /// 'CaptureM12EksplaInternalMotorMotor' method dynamically 'inserts' a 'M12EksplaInternalMotor' Motor node,
        ///representing that we are using a Laser object with a supported 'Change wavelength via optical board' MG23-D.
        /// </summary>
        private void CaptureM12EksplaInternalMotorMotor()
        {
            // The M12 motor is added only when a laser exists and supports the LASER_CTRL
            // parameter.
            if (IRLaser != null && IRLaser.SupportsParameter(Parameter.LASER_CTRL))
            {
                if (Motors != null)
                {
                    // We must use 'Insert(0,...);' rather than 'Motors.Add();' because
                    // M12 must come *before* all other actuators, so we can move <<M12>> before other actuators when needed.
                    Motors.Insert(0, new EksplaInternalMotor("M12", Parameter.LASER_CTRL, IRLaser.LaserCtrl, IRLaser));
                }
            }
        }

        /// <summary>
        /// Returns M20 and M30 when both exist, otherwise M13 when present, otherwise an empty
        /// list; the same choice BlockBeamPath makes.
        /// </summary>
        public List<IActuator> GetBeamBlockIActuators()
        {
            var list = new List<IActuator>();
            if (IRHasM20 && IRHasM30)
            {
                if (M20 != null) { list.Add(M20); }
                if (M30 != null) { list.Add(M30); }
            }
            else if (IRHasM13)
            {
                if (M13 != null) { list.Add(M13); }
            }

            return list;
        }

        /// <summary>
        /// Adds one steering set for each complete, enabled actuator pair, with µm-per-unit scales
        /// from the configurations. M13/M14 is left out quietly when a scale is unavailable, while
        /// M20/M30 and OAPX/OAPY throw on a wrong configuration type.
        /// </summary>
        public List<SteeringSet> GetAvailableSteeringSets()
        {
            var list = new List<SteeringSet>();

            if (M13 != null && M13.IsEnabled &&
                M14 != null && M14.IsEnabled)
            {
                double? umPerUStepM13 = null;
                double? umPerUStepM14 = null;

                if (M13.Configuration is IR6455TiltMirror)
                {
                    umPerUStepM13 = (M13.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
                }
                else if (M13.Configuration is ILinearAdjustmentActuatorConfig)
                {
                    umPerUStepM13 = (M13.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                }

                if (M14.Configuration is IR6455TiltMirror)
                {
                    umPerUStepM14 = (M14.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
                }
                else if (M14.Configuration is ILinearAdjustmentActuatorConfig)
                {
                    umPerUStepM14 = (M14.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                }

                if (umPerUStepM13.HasValue && umPerUStepM14.HasValue)
                {
                    list.Add(new SteeringSet()
                    {
                        Value = ConfigFileIR6455.SteeringSet.M13M14,
                        Name = "M13/M14",
                        Units = new Lorvovia.Metric.DataUnit("um"),
                        UnitsPerX = umPerUStepM13.Value,
                        UnitsPerY = umPerUStepM14.Value,
                        X = M13,
                        Y = M14,
                    });
                }
            }

            if (M20 != null && M20.IsEnabled &&
                M30 != null && M30.IsEnabled)
            {
                var m20config = M20.Configuration as ILinearAdjustmentActuatorConfig;
                var m30config = M30.Configuration as ILinearAdjustmentActuatorConfig;
                if (m20config == null) { throw new Exception("'M20' configuration does not describe a 'Tilt Mirror' actuator."); }
                if (m30config == null) { throw new Exception("'M30' configuration does not describe a 'Tilt Mirror' actuator."); }
                list.Add(new SteeringSet()
                {
                    Value = ConfigFileIR6455.SteeringSet.M20M30,
                    Name = "M20/M30",
                    Units = new Lorvovia.Metric.DataUnit("um"),
                    UnitsPerX = m20config.UmPerUnit,
                    UnitsPerY = m30config.UmPerUnit,
                    X = M20,
                    Y = M30,
                });
            }

            if (OAPX != null && OAPX.IsEnabled &&
                OAPY != null && OAPY.IsEnabled)
            {
                var oapxconfig = OAPX.Configuration as ILinearAdjustmentActuatorConfig;
                var oapyconfig = OAPY.Configuration as ILinearAdjustmentActuatorConfig;
                if (oapxconfig == null) { throw new Exception("'OAPX' configuration does not describe an 'Axis Adjustment' actuator."); }
                if (oapyconfig == null) { throw new Exception("'OAPY' configuration does not describe an 'Axis Adjustment' actuator."); }
                list.Add(new SteeringSet()
                {
                    Value = ConfigFileIR6455.SteeringSet.OAPXY,
                    Name = "OAPX/Y",
                    Units = new Lorvovia.Metric.DataUnit("um"),
                    UnitsPerX = oapxconfig.UmPerUnit,
                    UnitsPerY = oapyconfig.UmPerUnit,
                    X = OAPX,
                    Y = OAPY,
                });
            }

            if (OAPX2 != null && OAPX2.IsEnabled &&
                OAPY2 != null && OAPY2.IsEnabled)
            {
                // The OAPX2/Y2 set uses the unit of OAPX2's range maximum, with 1 / Scale units
                // per position, e.g. a Scale of 1000 gives 0.001.
                var units = OAPX2.RangeMax.Units.Clone() as Lorvovia.Metric.DataUnit;
                double unitsPerXPosition = (1.0 / units.Scale);
                double unitsPerYPosition = (1.0 / units.Scale);

                list.Add(new SteeringSet()
                {
                    Value = ConfigFileIR6455.SteeringSet.OAPXY2,
                    Name = "OAPX/Y2",
                    Units = units,
                    UnitsPerX = unitsPerXPosition,
                    UnitsPerY = unitsPerYPosition,
                    X = OAPX2,
                    Y = OAPY2,
                });
            }

            return list;
        }

        /// <summary>
        /// Returns numZooms scan ranges in µm for a steering set, most of them doubling per zoom
        /// level; numZooms of 0 or less gives an empty array.
        /// </summary>
        public double[] GetRangeArrayUm(SteeringSet set, int numZooms, int resolution)
        {
            double initialNanoscopeSize = 12.5;
            var rangeList = new List<double>();

            switch (set.Value)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    double unitsPerPosition;

                    if (M13.Configuration is IR6455TiltMirror)
                    {
                        unitsPerPosition = (M13.Configuration as IR6455TiltMirror).UmPerUStepAtTip;
                    }
                    else if (M13.Configuration is ILinearAdjustmentActuatorConfig)
                    {
                        unitsPerPosition = (M13.Configuration as ILinearAdjustmentActuatorConfig).UmPerUnit;
                    }
                    else
                    {
                        throw new Exception("M13 control is not defined correctly.");
                    }

                    // Example: 0.5 µm per microstep with resolution 11 gives 5, 10 and 20 µm for
                    // three zooms.
                    for (int i = 0; i < numZooms; i++)
                    {
                        rangeList.Add(unitsPerPosition * (resolution - 1) * Math.Pow(2, i));
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.M20M30:
                    if (M20 == null) { throw new Exception("M20 control is not defined."); }
                    if (M30 == null) { throw new Exception("M30 control is not defined."); }
                    var m20config = M20.Configuration as ILinearAdjustmentActuatorConfig;
                    var m30config = M30.Configuration as ILinearAdjustmentActuatorConfig;
                    if (m20config == null) { throw new Exception("'M20' configuration does not describe a 'Linear Adjustment' actuator."); }
                    if (m30config == null) { throw new Exception("'M30' configuration does not describe a 'Linear Adjustment' actuator."); }
                    // The coarser of the two axes' optimize resolutions is used, so both axes fit
                    // the same range.
                    var optimizeResolution = Math.Max(m20config.OptimizeResolutionUm, m30config.OptimizeResolutionUm);
                    for (int i = 0; i < numZooms; i++)
                    {
                        rangeList.Add(optimizeResolution * Math.Pow(2, i));
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.MOVETIP:
                    for (int i = 0; i < numZooms; i++)
                    {
                        // Starts at 12.5 µm: 12.5, 25, 50 for three zooms.
                        rangeList.Add(initialNanoscopeSize * Math.Pow(2, i));
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.OAPXY:
                    if (OAPX == null) { throw new Exception("OAPX control is not defined."); }
                    if (OAPY == null) { throw new Exception("OAPY control is not defined."); }
                    var oapxconfig = OAPX.Configuration as ILinearAdjustmentActuatorConfig;
                    var oapyconfig = OAPY.Configuration as ILinearAdjustmentActuatorConfig;
                    if (oapxconfig == null) { throw new Exception("'OAPX' configuration does not describe a 'Linear Adjustment' actuator."); }
                    if (oapyconfig == null) { throw new Exception("'OAPY' configuration does not describe a 'Linear Adjustment' actuator."); }
                    
                    var oapx = OAPX as IAnalogOut;
                    var oapy = OAPY as IAnalogOut;
                    if(oapx == null) { throw new Exception("'OAPX' is not an Analog Out actuator."); }
                    if(oapy == null) { throw new Exception("'OAPY' is not an Analog Out actuator."); }

                    double xVoltsRange = Math.Abs(oapx.MaxVolts - oapx.MinVolts);
                    double yVoltsRange = Math.Abs(oapy.MaxVolts - oapy.MinVolts);
                    // The smaller voltage span of the two axes limits the range, and only OAPX's
                    // µm per unit is used for both axes.
                    double minVoltsRange = Math.Min(xVoltsRange, yVoltsRange);
                    double unitsPerOAPUnit = oapxconfig.UmPerUnit;
                    for (int i = 0; i < numZooms; i++)
                    {
                        // Ranges grow toward the full span at the last zoom: 10 µm/V over 4 V with
                        // three zooms gives 10, 20 and 40 µm.
                        rangeList.Add(unitsPerOAPUnit * minVoltsRange / Math.Pow(2, (numZooms - 1) - i));
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.OAPXY2:
                    if (OAPX2 == null) { throw new Exception("OAPX2 control is not defined."); }
                    if (OAPY2 == null) { throw new Exception("OAPY2 control is not defined."); }
                    var oapx2config = OAPX2.Configuration as ILinearAdjustmentActuatorConfig;
                    var oapy2config = OAPY2.Configuration as ILinearAdjustmentActuatorConfig;
                    if (oapx2config == null || oapy2config == null)
                    {
                        initialNanoscopeSize = 12.5;
                    }
                    else
                    {
                        // Falls back to 12.5 µm when either configuration lacks the
                        // linear-adjustment interface.
                        initialNanoscopeSize = Math.Max(oapx2config.OptimizeResolutionUm, oapy2config.OptimizeResolutionUm);
                    }
                    for (int i = 0; i < numZooms; i++)
                    {
                        rangeList.Add(initialNanoscopeSize * Math.Pow(2, i));
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException("SteeringSet");
            }

            return rangeList.ToArray();
        }

        /// <summary>
        /// Returns the lookup-table or nominal value an actuator is offset from: laser tables for
        /// M13 to M30, configured nominal positions for OAPX and OAPY, and 0 for OAPX2, OAPY2 and
        /// the AFM head X/Y axes. Any other actuator throws, and every failure is rewrapped with
        /// the actuator's name.
        /// </summary>
        public double GetActuatorTableOffset(IActuator actuator, double wavenumber)
        {
            if (actuator == null)
            {
                // A null actuator is rejected before the try block, so it is not rewrapped.
                throw new ArgumentNullException("actuator", "Unable to get actuator offset value.");
            }

            try
            {
                if (actuator == null) { return 0.0; }   // Not defined.
                if (actuator == M13) { return IRLaser.LaserCtrl.GetM13Value(wavenumber); }
                if (actuator == M14) { return IRLaser.LaserCtrl.GetM14Value(wavenumber); }
                if (actuator == M20) { return IRLaser.LaserCtrl.GetM20Value(wavenumber); }
                if (actuator == M30) { return IRLaser.LaserCtrl.GetM30Value(wavenumber); }
                if (actuator == OAPX)
                {
                    var oapxConfig = OAPX.Configuration as IAdjustmentAxisConfig;
                    return (oapxConfig != null) ? oapxConfig.NominalPosition : 0.0;
                }
                if (actuator == OAPY)
                {
                    var oapyConfig = OAPY.Configuration as IAdjustmentAxisConfig;
                    return (oapyConfig != null) ? oapyConfig.NominalPosition : 0.0;
                }
                if (actuator == OAPX2)
                {
                    return 0.0;
                }
                if (actuator == OAPY2)
                {
                    return 0.0;
                }
                if (m_rtDirector.AFM.StageConfig != null)
                {
                    // Head axes are recognized by reference equality of their configuration
                    // objects with the AFM stage configuration.
                    if (actuator.Configuration == m_rtDirector.AFM.StageConfig.HeadX) { return 0.0; }
                    if (actuator.Configuration == m_rtDirector.AFM.StageConfig.HeadY) { return 0.0; }
                }
                throw new Exception("No associated lookup table.");
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Unable to read wavenumber lookup table value for '{0}'.", actuator.Name), ex);
            }
        }

        /// <summary>
        /// With both galvo mirrors present, each moves to its beam-block position, except the one
        /// named as the background oscillation actuator while oscillation is enabled, which stays
        /// where it is (the name compare is case-sensitive). Otherwise M13 is used. Waits are
        /// optional: 3 s per galvo, 8 s for M13.
        /// </summary>
        public void BlockBeamPath(bool wait = false, WaitHandle cxEvent = null)
        {
            if (IRHasM20 && IRHasM30)
            {
                if (M20 == null || !(M20.Configuration is ITiltMirrorConfig)) { throw new Exception("M20 did not initialize correctly."); }
                if (M30 == null || !(M30.Configuration is ITiltMirrorConfig)) { throw new Exception("M30 did not initialize correctly."); }

                if (!ConfigFile<ConfigFileNanoIR>.Config.Background.oscEnable || !string.Equals(M20.Name, ConfigFile<ConfigFileNanoIR>.Config.Background.oscActuatorStr))
                {
                    IRSetM20((M20.Configuration as ITiltMirrorConfig).BeamBlockPosition);
                }

                if (!ConfigFile<ConfigFileNanoIR>.Config.Background.oscEnable || !string.Equals(M30.Name, ConfigFile<ConfigFileNanoIR>.Config.Background.oscActuatorStr))
                {
                    IRSetM30((M30.Configuration as ITiltMirrorConfig).BeamBlockPosition);
                }

                if (wait)
                {
                    IRWaitForM20(TimeSpan.FromSeconds(3), cxEvent);
                    IRWaitForM30(TimeSpan.FromSeconds(3), cxEvent);
                }
            }
            else if (IRHasM13)
            {
                // The branch order decides the target when a configuration matches both
                // interfaces: ITiltMirrorConfig wins here, while MoveToAlignLaserPosition tries
                // IR6455TiltMirror first.
                if (M13.Configuration is ITiltMirrorConfig) { IRSetM13((M13.Configuration as ITiltMirrorConfig).BeamBlockPosition); }
                else if (M13.Configuration is IR6455TiltMirror) { IRSetM13((M13.Configuration as IR6455TiltMirror).GreenLaserPosition); }
                else { throw new Exception("M13 did not initialize correctly."); }

                if (wait)
                {
                    IRWaitForM13(TimeSpan.FromSeconds(8), cxEvent);
                }
            }
        }

        /// <summary>
        /// Moves all motors or actuators necessary to align the laser.
        /// </summary>
        /// <param name="cxEvent">Cancellation event.</param>
        /// <param name="callback">If given, the move is done asynchronously and the callback receives any error.</param>
        public void MoveToAlignLaserPosition(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if (callback == null)
            {
                // A never-signalled event lets the WaitOne(0) checks run when no cancellation
                // handle is given.
                cxEvent = cxEvent ?? new ManualResetEvent(false);
                var exceptions = new List<Exception>();

                try
                {
                    // Flippers go first; IRSetFlippersToAlignLaser waits up to 3 s for each one
                    // before returning.
                    IRSetFlippersToAlignLaser(cxEvent);
                }
                catch (Exception ex)
                {
                    exceptions.Add(new Exception("Flipper error(s).", ex));
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {                        
                        if (IRHasM13)
                        {
                            if (M13.Configuration is IR6455TiltMirror) { IRSetM13((M13.Configuration as IR6455TiltMirror).GreenLaserPosition); }
                            else if (M13.Configuration is ITiltMirrorConfig) { IRSetM13((M13.Configuration as ITiltMirrorConfig).AlignLaserPosition); }
                            else { throw new Exception("M13 is not a 'Tilt Mirror' type."); }
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("M13 error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasM14)
                        {
                            if (M14.Configuration is IR6455TiltMirror) { IRSetM14((M14.Configuration as IR6455TiltMirror).GreenLaserPosition); }
                            else if (M14.Configuration is ITiltMirrorConfig) { IRSetM14((M14.Configuration as ITiltMirrorConfig).AlignLaserPosition); }
                            else { throw new Exception("M14 is not a 'Tilt Mirror' type."); }
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("M14 error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasM20)
                        {
                            if (M20 == null || !(M20.Configuration is ITiltMirrorConfig)) { throw new Exception("M20 is not a 'Tilt Mirror' type."); }
                            IRSetM20((M20.Configuration as ITiltMirrorConfig).AlignLaserPosition);
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("M20 error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasM30)
                        {
                            if (M30 == null || !(M30.Configuration is ITiltMirrorConfig)) { throw new Exception("M30 is not a 'Tilt Mirror' type."); }
                            IRSetM30((M30.Configuration as ITiltMirrorConfig).AlignLaserPosition);
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("M30 error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasM40)
                        {
                            // M40 goes to its tip position; there is no separate align position
                            // for it.
                            IRSetM40(IRGetM40TipPosition());
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("M40 error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasOAPX)
                        {
                            if (OAPX == null || !(OAPX.Configuration is ILinearAdjustmentActuatorConfig)) { throw new Exception("OAPX is not a 'Adjustment Actuator' type."); }
                            IRSetOAPX((OAPX.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition);
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("OAPX error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasOAPY)
                        {
                            if (OAPY == null || !(OAPY.Configuration is ILinearAdjustmentActuatorConfig)) { throw new Exception("OAPY is not a 'Adjustment Actuator' type."); }
                            IRSetOAPY((OAPY.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition);
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("OAPY error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasRotaryPolarizer)
                        {
                            // The raw MoveTo(0) bypasses the wavenumber-dependent
                            // IRSetRotaryPolarizer logic.
                            RotaryPolarizer.MoveTo(0.0);
                        }
                    }
                    catch (Exception ex) { exceptions.Add(new Exception("Polarizer error.", ex)); }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    try
                    {
                        if (IRHasMeshAttenuator)
                        {
                            // Full power, which selects the stored sample instead when a sample
                            // override is active.
                            IRSetMeshAttenuatorPower(1.0);
                        }
                    }
                    catch (Exception ex)
                    {
                        exceptions.Add(new Exception("Mesh Attenuator error.", ex));
                    }
                }

                if (cxEvent.WaitOne(0) == false)
                {
                    // Flippers and motors each get their own 5 s wait budget.
                    IRWaitForFlippers(TimeSpan.FromSeconds(5), cxEvent);
                    IRWaitForAllMotors(TimeSpan.FromSeconds(5), cxEvent);
                }

                if (exceptions.Any())
                {
                    // A single error is thrown as it is, and several are wrapped in an
                    // AggregateException.
                    throw exceptions.Count > 1 ? new AggregateException(exceptions) : exceptions.First();
                }
            }
            else
            {
                // Asynchronous.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception x = null;

                    try
                    {
                        MoveToAlignLaserPosition(cxEvent);
                    }
                    catch (Exception ex)
                    {
                        x = ex;
                    }
                    finally
                    {
                        try
                        {
                            callback(x);
                        }
                        catch (Exception ex)
                        {
                            // An exception from the callback is shown to the user so it does not
                            // escape on the pool thread.
                            Program.ShowErrorMessage(ex, "Error");
                        }
                    }
                }
                )) { throw new Exception("Insufficient system resources."); }
            }
        }

        private IActuator FindActuatorByName(string name)
        {
            if (Motors != null)
            {
                return Motors.Where(x => (x.IsEnabled) && (x.Name == name)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// 'IRMotorGoToInitialPositions' method positions all flippers, and the OAP Focus Mirror
        /// to the values from the last session.
        /// </summary>
        public void IRMotorGoToInitialPositions()
        {
            // Raw move to the saved position with no offset applied, followed by flipper defaults
            // for the laser's current focus target.
            IROAPFocusMoveToPosition(LastOAPFocusPosition);
            IRSetFlippers(IRLaser);
        }

        #endregion

        #region Methods pertaining to the 'status' of the actuators, motors, etc.

        /// <summary>
        /// Verify checking / soft warning error messages....
        /// (Sets of 'warnings' that otherwise appear when a motor returns true for a move request).
        ///
        /// </summary>
        public static void Verify(System.Exception ex, bool result, string str, string caption = "Error")
        {
            // Shows a message only for a false result in test mode; outside test mode nothing is
            // shown. With IgnoreHardware on, errors whose exception chain contains a
            // HardwareException are suppressed.
            if (result == false && ConfigFile<ConfigFileIR6455>.Config.TestMode)
            {
                if (ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware && Lorvovia.Utilities.Exceptions.ContainsExceptionType<HardwareException>(ex))
                {
                    return;
                }

                // The text gets the current time appended, so repeated messages can be told apart.
                Program.ShowErrorMessage(string.Format("{0}\n{1}", str, DateTime.Now), caption);
            }
        }

        public static void VerifyMotorMove(bool result, string id)
        {
            // Wraps the id in a plain exception so Verify has one to inspect.
            System.Exception ex = new System.Exception(id);
            Verify(ex, result, string.Format("Motor '{0}' returned a 'move' command error.", id));
        }

        /// <summary>
        /// Wait for up to a given time interval, until the specified motor completes it's move distance.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="strId">Motor controller ID defined.</param>
        /// <param name="timeout">Timeout value for max allowed wait time, before the motor motion is considered complete.</param>
        private void IRWaitForIR6455Motor(string strId, TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Polls the IR6455 controller's moving flag until the axis stops, the timeout passes
            // or cancellation is signalled; a blank id returns at once.
            DateTime start = DateTime.Now;

            if (string.IsNullOrWhiteSpace(strId))
            {
                return;
            }

            // A never-signalled event makes the WaitOne(5) below act as a 5 ms sleep.
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            DateTime end;
            do
            {
                end = DateTime.Now;

            }
            // The cancellation wait doubles as the poll interval, so each round costs up to 5 ms
            // and ends early when cancelled.
            while (((end.Subtract(start) < timeout) &&
                     this.HardwareContainer.IR6455.motorIsMoving(strId)) &&
                     !cxEvent.WaitOne(5));
            // Calls a loop checking for a timeout period every 5 milliseconds.
            // This way, if the motor does check in inside whatever amount of seconds
            // (see timespan above), we can let it go.
        }

        /// <summary>
        /// Wait for up to a given time interval, until all motors complete their move distances.
        /// Usually this is called after the SNOM laser is stopped, and before the laser is re-engaged and re-focused.
        /// </summary>
        /// <param name="timeout">Maximum wait time, before the motor motions are considered complete.</param>
        public void IRWaitForAllMotors(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // All actuators share one timeout measured from here: if the first takes 8 s of a 10 s
            // budget, the rest share the remaining 2 s.
            DateTime start = DateTime.Now;
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            foreach (var a in GetActuators())
            {
                if (!cxEvent.WaitOne(0))
                {
                    var end = DateTime.Now;
                    // Once the budget is used up, the break below skips every remaining actuator.
                    if (!(end.Subtract(start) >= timeout))
                    {
                        do
                        {
                            end = DateTime.Now;
                        }
                        while (((end.Subtract(start) < timeout) && a.IsMoving && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5))));
                        // Goes on to the next actuator; the break below is reached only on
                        // cancellation or an exhausted budget.
                        continue;
                    }
                }

                break;
            }
            // Calls a loop checking for a timeout period every 5 milliseconds.
            // This way, if the motor does check in inside whatever amount of seconds
            // (see timespan above), we can let it go.
        }

        public void IRStopAllMotors()
        {
            // Stops motors first, then flippers, in the order GetActuators builds.
            var acts = GetActuators();
            foreach (var act in acts)
            {
                act.Stop();
            }
        }

        /// <summary>
        /// Performs VERIFICATION using the config file, that assures the 'Home' position is always start at the Closest possible Home position.
        /// </summary>
        public void IRMotorTestAndReinit()
        {
            // M13/M14
            if (IRHasM13 && M13.Configuration is IR6455TiltMirror)
            {
                IRMotorTestAndReinit(M13.Configuration as IR6455TiltMirror);
            }

            if (IRHasM14 && M14.Configuration is IR6455TiltMirror)
            {
                IRMotorTestAndReinit(M14.Configuration as IR6455TiltMirror);
            }

            // Wire Grid Polarizer
            if (HasWireGridPolarizer && WireGridPolarizer.Configuration is IR6455PolarMotorParams)
            {
                IRMotorTestAndReinit(WireGridPolarizer.Configuration as IR6455PolarMotorParams);
            }

            // Mesh Attenuator
            if (IRHasMeshAttenuator &&
                !(MeshAttenuator is CompoundAttenuator2)  &&
                this.IR6455Config != null &&
                this.IR6455Config.MeshAttenuator != null && this.IR6455Config.MeshAttenuator.Motors != null)
            {
                foreach (var motor in IR6455Config.MeshAttenuator.Motors)
                {
                    IRMotorTestAndReinit(motor);
                }
            }

            // Rotary Polarizer
            if (IRHasRotaryPolarizer && RotaryPolarizer.Configuration is IR6455RotaryPolarizer)
            {
                IRMotorTestAndReinit(RotaryPolarizer.Configuration as IR6455RotaryPolarizer);
            }

            // M40
            if (IRHasM40 && M40.Configuration is IR6455PolarMotorParams)
            {
                IRMotorTestAndReinit(M40.Configuration as IR6455PolarMotorParams);
            }
        }

        private void IRMotorTestAndReinit(IR6455PolarMotorParams m)
        {
            // Disabled or missing axis settings are skipped.
            if (m == null || !m.enabled) { return; }

            // If Home == 0, then we want Verification to verify that the Home configuration for the axis is pressed.
            Func<bool> testHome = () => (((int)m.HomePolarity == 0) == this.HardwareContainer.IR6455.motorIsAtLimit(m.AxisId, Lorvovia.Ir6455Usb.LimitSwitch.HOME));

            Action homeAction = () =>
            {
                this.HardwareContainer.IR6455.motorHome(m.AxisId);
            };

            // Waits up to 10 s for the axis to stop, then sleeps the configured settle delay in
            // milliseconds before the switch is tested.
            Action waitHome = () =>
            {
                IRWaitForIR6455Motor(m.AxisId, TimeSpan.FromSeconds(10));
                Thread.Sleep(TimeSpan.FromMilliseconds(IR6455Config.MotorHomeTestDelay));
            };

            Action moveAway = () =>
            {
                // Backs the axis off by 1000 controller units from its current position.
                this.HardwareContainer.IR6455.motorMoveRelative(m.AxisId, 1000);
            };

            if (m.HomeOverride == null)
            {
                // The post-decrement lets the loop body run at most 4 times.
                int homeShakesLeft = 4;
                try
                {
                    // Wait until motor is absolutely done moving before testing.
                    waitHome();

                    // Legacy homing runs a single home command with no switch check afterwards.
                    if (m.UseLegacyHoming)
                    {
                        homeAction();

                        waitHome();
                    }
                    else
                    {
                        // While there are still attempts (Moves) left AND the Home/Limit Switch is not already pressed.
                        while ((homeShakesLeft-- > 0) && !testHome())
                        {
                            // Call an action that moves the motor.
                            // And waits for the robot arm or axis to settle.
                            homeAction();
                            waitHome();
                        }

                        // We failed to 'find home'.
                        if (!testHome())
                        {
                            // We failed to execute the homing method
                            throw new Exception("Unable to find home position after 5 attempts.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown and the method returns, so the next axis is still homed.
                    Program.ShowErrorMessage(new Exception(string.Format("Unable to initialize actuator, index: '{0}'.", m.AxisId), ex), "Error");
                    return;
                }
            }
            else
            {
                try
                {
                    // Wait until motor is absolutely done moving before testing.
                    waitHome();

                    // With an override, legacy homing applies the override acceleration, velocity
                    // and currents for one home command.
                    if (m.UseLegacyHoming)
                    {
                        this.HardwareContainer.IR6455.motorSetAcceleration(m.AxisId, m.HomeOverride.Acceleration);
                        this.HardwareContainer.IR6455.motorSetVelocity(m.AxisId, m.HomeOverride.Velocity);
                        this.HardwareContainer.IR6455.motorSetCurrents(m.AxisId, m.HomeOverride.MoveCurrent, m.HomeOverride.HoldCurrent);

                        homeAction();
                        waitHome();
                    }
                    else
                    {
                        // while there are still attemps (Moves) left AND the
                        // Home/Limit Switch is not already pressed.
                        int times = 3;
                        // Up to 3 attempts with the normal motion settings.
                        while (times-- > 0 && !testHome())
                        {
                            // Call an action that moves the motor.
                            // And waits for the robot arm or axis to settle.
                            homeAction();
                            waitHome();
                        }

                        // The remaining attempts use the override settings.
                        this.HardwareContainer.IR6455.motorSetAcceleration(m.AxisId, m.HomeOverride.Acceleration);
                        this.HardwareContainer.IR6455.motorSetVelocity(m.AxisId, m.HomeOverride.Velocity);
                        this.HardwareContainer.IR6455.motorSetCurrents(m.AxisId, m.HomeOverride.MoveCurrent, m.HomeOverride.HoldCurrent);

                        times = 2;
                        while ((times-- > 0) && !testHome())
                        {
                            // Call an action that moves the motor.
                            // And waits for the robot arm or axis to settle.
                            homeAction();

                            waitHome();
                        }

                        // We failed to 'find home'.
                        if (!testHome())
                        {
                            // We failed to execute the homing method
                            throw new Exception("Unable to find home position after 5 attempts.");
                        }

                        // while there are still attemps (Moves) left AND the
                        // Home/Limit Switch is Pressed.
                        times = 4;
                        // Backs off up to 4 times while the switch still reads home, so the final
                        // approach starts from outside the switch.
                        while ((times-- > 0) && testHome())
                        {
                            moveAway();
                            waitHome();
                        }

                        // Ensure the Limit/Home switch is no longer engaged.
                        if (testHome())
                        {
                            throw new Exception("Unable to move away from home position after 4 attempts.");
                        }

                        // Final approach with the override settings; home must be detected
                        // afterwards.
                        homeAction();
                        waitHome();

                        if (!testHome())
                        {
                            throw new Exception("Unable to locate home position.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception(string.Format("Unable to initialize actuator, index: '{0}'.", m.AxisId), ex), "Error");
                    return;
                }
                finally
                {
                    try
                    {
                        // The finally block restores the normal acceleration, velocity and
                        // currents even after the catch has returned.
                        this.HardwareContainer.IR6455.motorSetAcceleration(m.AxisId, m.Acceleration);
                        this.HardwareContainer.IR6455.motorSetVelocity(m.AxisId, m.Velocity);
                        this.HardwareContainer.IR6455.motorSetCurrents(m.AxisId, m.MoveCurrent, m.HoldCurrent);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(new Exception(string.Format("Unable to restore actuator parameters, index: '{0}'.", m.AxisId), ex), "Error");
                    }
                }
            }
        }

        private void IRMotorTestAndReinit(IEnumerable<IHomeTestReinitActuator> actuators, WaitHandle cxEvent)
        {
            if (actuators == null) { return; }

            cxEvent = cxEvent ?? new ManualResetEvent(false);

            var list = actuators.Where(item => item.IsEnabled);

            foreach (var act in list)
            {
                act.TestAndReinit(cxEvent);
                if (cxEvent.WaitOne(0)) { break; }
            }
        }

        private void IRMotorTestAndReinit(IHomeTestReinitActuator actuator, WaitHandle cxEvent)
        {
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            if (!cxEvent.WaitOne(0) && actuator.IsEnabled)
            {
                actuator.TestAndReinit(cxEvent);
            }
        }
        #endregion

        #region Flippers

        /// <summary>
        /// Moves the flippers to their default positions and, when the laser focuses on the power meter,
        /// the power meter flippers to their power meter positions.
        /// </summary>
        public void IRSetFlippers(ILaser laser, IRLaserCtrl.FocusLocation? target = null, WaitHandle cxEvent = null, Action<Exception> callback = null)
        {
            if (callback == null)
            {
                cxEvent = cxEvent ?? new ManualResetEvent(false);
                // With no IR laser, target stays null and the power-meter steps are skipped.
                target = target ?? IRLaser?.LaserCtrl.Focus; // no IR laser on AFM+ and Vesta (as IRLaser != null elsewhere here)
                IEnumerable<IFlipper> flippers = Flippers.ToArray();

                try
                {
                    IEnumerable<IActuator> exemptActuators = new List<IActuator>();
                    if (target == IRLaserCtrl.FocusLocation.METER)
                    {
                        // For a METER target the power-meter flippers are kept out of the default
                        // pass because the meter pass below sets them.
                        exemptActuators = exemptActuators.Concat(IRGetPowerMeterFlippers());
                    }

                    // Flippers marked exempt in the current acquisition mode's default states are
                    // also excluded, matched by name or GUID.
                    var states = GetDefaultActuatorStates(m_rtDirector.AcquisitionMode);
                    if (states != null)
                    {
                        var flipperActs = flippers.Where(i => i is IActuator).Cast<IActuator>();
                        exemptActuators = exemptActuators.Concat(states
                            .Where(a => a.IsExempt)
                            .Select(a => m_rtDirector.GetActuatorIfAssigned(new ActuatorAssignment() { Enabled = true, Name = a.Name, Guid = a.Guid }, flipperActs))
                            .Where(a => a != null));
                    }

                    var exempt = exemptActuators.Distinct().ToArray();
                    // Exclusion compares references; a flipper that is not an IActuator tests as
                    // null and is not excluded.
                    flippers = flippers.Where(i => !exempt.Contains(i as IActuator));
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Flipper Configuration Error");
                    // When building the exemptions fails, every flipper is used with no
                    // exemptions.
                    flippers = Flippers;
                }

                var exceptions = new List<Exception>();
                // Ensures the probe is retracted at most once and that the finally block knows
                // whether to resume Z feedback.
                bool probeRetracted = false;

                try
                {
                    if (flippers != null)
                    {
                        foreach (var flipper in flippers.Where(f => f.HasDefault && !f.IsExempt))
                        {
                            if (cxEvent.WaitOne(0)) { break; }

                            try
                            {
                                var act = flipper as IActuator;
                                if (!probeRetracted && act != null && m_rtDirector.AFM.IsEngaged)
                                {
                                    var config = act.Configuration as ActuatorConfig;
                                    if (config == null) { throw new Exception("Flipper configuration not found."); }

                                    int defaultPos = config.DefaultPos;
                                    // The probe is withdrawn only when this flipper will actually
                                    // change position.
                                    if (config.WithdrawProbeDuringMove && act.Position != defaultPos)
                                    {
                                        probeRetracted = true;
                                        m_rtDirector.AFM.SuspendZFeedbackAndRetractProbe(null);
                                    }
                                }

                                // Flippers move one at a time, with up to 3 s each for the move to
                                // finish.
                                flipper.MoveToDefault(null);
                                flipper.WaitStopped(TimeSpan.FromSeconds(3), cxEvent);
                            }
                            catch (Exception ex)
                            {
                                exceptions.Add(new Exception(String.Format("Unable to control flipper, '{0}'", flipper.ToString()), ex));
                            }
                        }
                    }

                    if (target == IRLaserCtrl.FocusLocation.METER)
                    {
                        foreach (var meterFlipper in IRGetPowerMeterFlippers())
                        {
                            if (cxEvent.WaitOne(0)) { break; }

                            try
                            {
                                var config = meterFlipper.Configuration as ActuatorConfig;
                                if (config == null) { throw new Exception("Configuration not found."); }

                                double pos = config.PowerMeterPos;
                                if (!probeRetracted && m_rtDirector.AFM.IsEngaged && config.WithdrawProbeDuringMove && meterFlipper.Position != pos)
                                {
                                    probeRetracted = true;
                                    m_rtDirector.AFM.SuspendZFeedbackAndRetractProbe(null);
                                }

                                meterFlipper.MoveTo(pos);
                                meterFlipper.WaitStopped(TimeSpan.FromSeconds(3), cxEvent);
                            }
                            catch (Exception ex)
                            {
                                exceptions.Add(new Exception(String.Format("Unable to control flipper, '{0}'", meterFlipper.ToString()), ex));
                            }
                        }
                    }

                    // With IgnoreHardware on, collected flipper errors are dropped.
                    if (exceptions.Any() && !ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
                    {
                        throw exceptions.Count == 1 ? exceptions.First() : new AggregateException(exceptions);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown here, so the synchronous call normally does not throw them
                    // to its caller.
                    Program.ShowErrorMessage(ex, "Error");
                }
                finally
                {
                    try
                    {
                        if (probeRetracted)
                        {
                            m_rtDirector.AFM.ResumeZFeedback();
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }
                }
            }
            else
            {
                // Asynchronous.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception x = null;

                    try
                    {
                        IRSetFlippers(laser, target, cxEvent);
                    }
                    catch (Exception ex)
                    {
                        x = ex;
                    }
                    finally
                    {
                        try
                        {
                            callback(x);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Error");
                        }
                    }
                }
                )) { throw new Exception("Insufficient system resources."); }
            }
        }

        /// <summary>
        /// Moves the flippers that have an 'align laser' position to that position.
        /// </summary>
        public void IRSetFlippersToAlignLaser(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if (callback == null)
            {
                if (Flippers != null && Flippers.Count > 0)
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    var exceptions = new List<Exception>();

                    var alignFlippers = Flippers.Where(x => x is IActuator).Cast<IActuator>()
                        .Where(x => x.Configuration is ActuatorConfig)
                        .Where(x => (x.Configuration as ActuatorConfig).HasAlignLaserPos);

                    foreach (var act in alignFlippers)
                    {
                        try
                        {
                            act.MoveTo((act.Configuration as ActuatorConfig).AlignLaserPos);
                            act.WaitStopped(TimeSpan.FromSeconds(3), cxEvent);
                        }
                        catch (Exception ex)
                        {
                            exceptions.Add(new Exception(String.Format("Unable to control flipper, '{0}'", act.ToString()), ex));
                        }
                    }

                    if (exceptions.Any())
                    {
                        throw exceptions.Count > 1 ? new AggregateException(exceptions) : exceptions.First();
                    }
                }
            }
            else
            {
                // Asynchronous.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception x = null;

                    try
                    {
                        IRSetFlippersToAlignLaser(cxEvent);
                    }
                    catch (Exception ex)
                    {
                        x = ex;
                    }
                    finally
                    {
                        try
                        {
                            callback(x);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Error");
                        }
                    }
                }
                )) { throw new Exception("Insufficient system resources."); }
            }
        }

        /// <summary>
        /// Returns the flippers that have a power meter position.
        /// </summary>
        public IEnumerable<IActuator> IRGetPowerMeterFlippers()
        {
            // The query is lazy, so it reflects the Flippers list at the moment it is enumerated.
            return Flippers.Where(x => x is IActuator).Cast<IActuator>()
                .Where(y => y.Configuration is ActuatorConfig)
                .Where(z => (z.Configuration as ActuatorConfig).HasPowerMeterPos);
        }

        /// <summary>
        /// Wait for up to a given time interval, until all flippers complete their moves.
        /// </summary>
        /// <param name="timeout">Maximum wait time for all flippers together.</param>
        public void IRWaitForFlippers(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // All flippers share one timeout: each gets what is left after the earlier ones, and a
            // flipper is skipped once nothing is left.
            var flippers = Flippers;
            if (flippers != null && flippers.Any())
            {
                var start = DateTime.Now;
                foreach (var flipper in flippers)
                {
                    var remaining = timeout - (DateTime.Now - start);
                    if (remaining > TimeSpan.Zero)
                    {
                        flipper.WaitStopped(remaining, cxEvent);
                    }
                }
            }
        }
        #endregion

        #region Galvo Exercising

        /// <summary>
        /// Queues an exercise worker for M20 and for M30 when that actuator is an analog output
        /// with ExerciseOnInit. A failure sets the stop event so any queued worker ends early, and
        /// is shown instead of thrown.
        /// </summary>
        private void IRGalvoStartExerciseLoop()
        {
            try
            {
                if (IRHasM20 || IRHasM30)
                {
                    // Cleared before queueing so a stop left over from an earlier run does not end
                    // the new workers at once.
                    m_galvoExerciseStopEvent.Reset();

                    try
                    {
                        if (M20 is IAnalogOut && (M20 as IAnalogOut).ExerciseOnInit)
                        {
                            ExerciseGalvo(M20 as IAnalogOut, m_galvoExerciseM20Complete);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Hardware problem with M20 beam-steering actuator.", ex);
                    }

                    try
                    {
                        if (M30 is IAnalogOut && (M30 as IAnalogOut).ExerciseOnInit)
                        {
                            ExerciseGalvo(M30 as IAnalogOut, m_galvoExerciseM30Complete);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Hardware problem with M30 beam-steering actuator.", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                try { m_galvoExerciseStopEvent.Set(); }
                catch { ; }

                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void IRGalvoStopExerciseLoop()
        {
            m_galvoExerciseStopEvent.Set();

            IRWaitGalvoExerciseLoopComplete();
        }

        /// <summary>
        /// Waits with no timeout for both workers, then commands both galvos to 0.
        /// </summary>
        private void IRWaitGalvoExerciseLoopComplete()
        {
            m_galvoExerciseM20Complete.WaitOne();
            m_galvoExerciseM30Complete.WaitOne();

            // Reset the position.
            IRSetM20(0.0);
            IRSetM30(0.0);
        }
        #endregion

        #region Exercising

        /// <summary>
        /// Runs three sinusoidal sweeps from the analog output's minimum to its maximum voltage on
        /// a pool thread, then ramps back to 0 V. Each ramp lasts the distance divided by the full
        /// span, divided by 8, in seconds: with -5..5 V, 0 to -5 takes 0.0625 s and -5 to 5 takes
        /// 0.125 s. The stop event is checked between ramps, and the complete event is set only
        /// after the final return to 0 V.
        /// </summary>
        private void ExerciseGalvo(IAnalogOut ao, ManualResetEvent completeEvent)
        {
            // When no exercise is wanted or a stop is already requested, the complete event is set
            // at once so waiters do not block.
            if (!ao.ExerciseOnInit || m_galvoExerciseStopEvent.WaitOne(0))
            {
                completeEvent.Set();
                return;
            }
            // Reset before queueing so IRWaitGalvoExerciseLoopComplete blocks until the worker's
            // finally block sets it.
            completeEvent.Reset();

            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                // previous voltage.
                double curVolts = 0.0;

                try
                {
                    var rampComplete = new ManualResetEvent(false);
                    ao.Value = curVolts;

                    // Holds 0 V for one second before sweeping, unless a stop arrives first.
                    if (m_galvoExerciseStopEvent.WaitOne(TimeSpan.FromSeconds(1.0)))
                    {
                        return;
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        if (m_galvoExerciseStopEvent.WaitOne(0))
                        {
                            return;
                        }
                        rampComplete.Reset();
                        ao.Ramp(curVolts, ao.MinVolts, TimeSpan.FromSeconds(Math.Abs(ao.MinVolts - curVolts) / Math.Abs((ao as IAnalogOut).MaxVolts - ao.MinVolts) / 8),
                            RampType.SINUSOID,
                            (volts, ex) =>
                            {
                                // Each ramp callback records the voltage it reached, so the next
                                // ramp starts from there.
                                curVolts = volts;
                                rampComplete.Set();
                            });

                        // Waits with no timeout for the ramp callback.
                        rampComplete.WaitOne();

                        if (m_galvoExerciseStopEvent.WaitOne(0))
                        {
                            return;
                        }

                        rampComplete.Reset();
                        (ao as IAnalogOut).Ramp(curVolts, (ao as IAnalogOut).MaxVolts, TimeSpan.FromSeconds(Math.Abs((ao as IAnalogOut).MaxVolts - curVolts) / Math.Abs((ao as IAnalogOut).MaxVolts - (ao as IAnalogOut).MinVolts) / 8),
                            RampType.SINUSOID,
                            (volts, ex) =>
                            {
                                curVolts = volts;
                                rampComplete.Set();
                                // Only the ramp to MaxVolts reports an error passed to its
                                // callback.
                                if (ex != null)
                                {
                                    Program.ShowErrorMessage(new Exception("Error setting analog channel voltage.", ex), "Set Voltage Error");
                                }
                            });
                        rampComplete.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    // When MaxVolts equals MinVolts the duration divides by zero and
                    // TimeSpan.FromSeconds throws; that error is shown here.
                    Program.ShowErrorMessage(new Exception("Error setting analog channel voltage.", ex), "Set Voltage Error");
                }
                finally
                {
                    try
                    {
                        // Always ends with a ramp from the last reached voltage back to 0 V before
                        // the complete event is set.
                        var rampComplete = new ManualResetEvent(false);
                        (ao as IAnalogOut).Ramp(curVolts, 0, TimeSpan.FromSeconds(Math.Abs(curVolts) / Math.Abs((ao as IAnalogOut).MaxVolts - (ao as IAnalogOut).MinVolts) / 8),
                            RampType.SINUSOID,
                            (volts, ex) => { rampComplete.Set(); });
                        rampComplete.WaitOne();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(new Exception("Error setting analog channel voltage.", ex), "Set Voltage Error");
                    }

                    completeEvent.Set();
                }
            }
            ))
            {
                // The complete event was already reset, so a failed queue leaves waiters blocked
                // until it is set elsewhere.
                throw new Exception("Insufficient system resources.");
            }
        }
        #endregion

        /// <summary>
        /// <para>
        /// Lower-level helper method to obtain the AFM stage position directly (if AFM is connected).
        /// </para>
        /// 
        /// <para>
        /// Otherwise, this returns 0.0.
        /// </para>
        /// </summary>
        /// <returns>0.0 if AFM is not connected, otherwise AFM stage position X-direction.</returns>
        private double GetAFMStagePositionX()
        {
            // If the foundation is there.
            if(m_rtDirector.AFM != null && m_rtDirector.AFM.Stage != null)
            {
                return m_rtDirector.AFM.Stage.GetPositionX();
            }

            // Otherwise return 0.
            return 0.0;
        }

        #region Actuator default position

        /// <summary>
        /// Moves each non-exempt actuator listed for the acquisition mode to its default position,
        /// searching this manager's actuators plus the AFM's, with duplicate references removed.
        /// Nothing waits for the moves, and the first error stops the loop and is shown.
        /// </summary>
        public void MoveDefaultActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states == null || !states.Any())
                {
                    return;
                }

                var combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray();

                foreach (var s in states.Where(a => !a.IsExempt))
                {
                    // Actuators are matched by name or GUID; missing or disabled ones are skipped.
                    IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                    if (act != null && act.IsEnabled) { act.MoveTo(s.Position); }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Default Error");
            }
        }

        /// <summary>
        /// Resets the microscope focus mode, then moves each actuator with a laser-on position
        /// there and waits up to 10 s for each, ending a wait early when a laser stop is requested.
        /// </summary>
        public void MoveLaserOnActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                var microscopeObj = Program.TheMainForm.TheMicroscope;
                if (microscopeObj != null)
                {
                    microscopeObj.ResetFocusMode();
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states != null && states.Any())
                {
                    IActuator[] combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray();

                    foreach (var s in states.Where(a => a.HasLaserOn))
                    {
                        IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                        if (act != null && act.IsEnabled)
                        {
                            act.MoveTo(s.LaserOnPosition);
                            act.WaitStopped(TimeSpan.FromSeconds(10), m_rtDirector.NanoIR.LaserStopRequested);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "'Laser On' Actuator Error");
            }
        }

        /// <summary>
        /// Like the laser-on path but without waiting for the moves.
        /// </summary>
        public void MoveLaserOffActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                var microscopeObj = Program.TheMainForm.TheMicroscope;
                if (microscopeObj != null)
                {
                    microscopeObj.ResetFocusMode();
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states != null && states.Any())
                {
                    IActuator[] combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray(); ;

                    foreach (var s in states.Where(a => a.HasLaserOff))
                    {
                        IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                        if (act != null && act.IsEnabled) { act.MoveTo(s.LaserOffPosition); }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "'Laser Off' Actuator Error");
            }
        }

        /// <summary>
        /// Moves actuators with a focus-mode position without resetting the microscope focus mode
        /// or waiting.
        /// </summary>
        public void MoveFocusModeActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states != null && states.Any())
                {
                    IActuator[] combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray(); ;

                    foreach (var s in states.Where(a => a.HasFocusMode))
                    {
                        IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                        if (act != null && act.IsEnabled) { act.MoveTo(s.FocusModePosition); }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "'Focus Mode' Actuator Error");
            }
        }

        /// <summary>
        /// Moves actuators with a hyperspectral-on position; no wait.
        /// </summary>
        public void MoveHyperspecOnActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states != null && states.Any())
                {
                    IActuator[] combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray(); ;

                    foreach (var s in states.Where(a => a.HasHyperspecOn))
                    {
                        IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                        if (act != null && act.IsEnabled) { act.MoveTo(s.HyperspecOnPosition); }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "'Hyperspectral On' Actuator Error");
            }
        }

        /// <summary>
        /// Moves actuators with a hyperspectral-off position; no wait.
        /// </summary>
        public void MoveHyperspecOffActuators(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            try
            {
                if (!m_rtDirector.Actuators.ActuatorsInitialized)
                {
                    return;
                }

                Lorvovia.Config.DefaultActuatorState[] states = GetDefaultActuatorStates(acqMode);
                if (states != null && states.Any())
                {
                    IActuator[] combinedActuators = GetActuators().Concat(m_rtDirector.AFM.GetActuators()).Distinct().ToArray(); ;

                    foreach (var s in states.Where(a => a.HasHyperspecOff))
                    {
                        IActuator act = m_rtDirector.GetAssignedActuator(new ActuatorAssignment() { Enabled = true, Name = s.Name, Guid = s.Guid }, combinedActuators);
                        if (act != null && act.IsEnabled) { act.MoveTo(s.HyperspecOffPosition); }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "'Hyperspectral Off' Actuator Error");
            }
        }

        /// <summary>
        /// Only SNOM, BroadbandFTIR and NanoIR have state tables; any other mode returns null,
        /// which callers treat as nothing to do.
        /// </summary>
        private DefaultActuatorState[] GetDefaultActuatorStates(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            Lorvovia.Config.DefaultActuatorState[] states = null;

            switch (acqMode)
            {
                case DirectorOfRealtimeManagement.AcqMode.SNOM:
                    states = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileSNOM>.Config.DefaultActuatorStates;
                    break;

                case DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR:
                    states = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileBroadbandFTIR>.Config.DefaultActuatorStates;
                    break;

                case DirectorOfRealtimeManagement.AcqMode.NanoIR:
                    states = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.DefaultActuatorStates;
                    break;
            }

            return states;
        }
        #endregion

        #region Actuator Table Helper Methods

        /// <summary>
        /// Keys of the actuator map; MeshAtten1 and MeshAtten2 stand for the first two actuators of
        /// the mesh attenuator.
        /// </summary>
        public enum ActuatorID
        {
            M12,
            M13, M14, M20, M30, M40,
            Focus, OAPFocus, OAPX, OAPY,
            WireGridPolarizer, RotaryPolarizer,
            MeshAtten1, MeshAtten2, PZ1,
            MREFX, MREFY, OAPX2, OAPY2,
            TransFocus
        }

        /// <summary>
        /// Selects which stored value GetActuatorTableValue returns: tip focus, power-meter focus,
        /// or laser alignment.
        /// </summary>
        public enum ActuatorTableID
        {
            Tip, Meter, AlignLaser
        }

        /// <summary>
        /// Maps each present actuator ID to its configuration object, and M12 to the laser
        /// controller itself; absent actuators get no key, and Focus is added only when enabled.
        /// </summary>
        private Dictionary<ActuatorID, object> BuildActuatorIDMap()
        {
            var dict = new Dictionary<ActuatorID, object>();

            if (IRLaser != null && IRLaser.LaserCtrl != null) { dict[ActuatorID.M12] = IRLaser.LaserCtrl; }
            if (M13 != null) { dict[ActuatorID.M13] = M13.Configuration; }
            if (M14 != null) { dict[ActuatorID.M14] = M14.Configuration; }
            if (M20 != null) { dict[ActuatorID.M20] = M20.Configuration; }
            if (M30 != null) { dict[ActuatorID.M30] = M30.Configuration; }
            if (M40 != null) { dict[ActuatorID.M40] = M40.Configuration; }

            if (IRHasFocus) { dict[ActuatorID.Focus] = Focus.Configuration; }

            if (IRHasOAPFocus) { dict[ActuatorID.OAPFocus] = OAPFocus.Configuration; }

            if (OAPX != null) { dict[ActuatorID.OAPX] = OAPX.Configuration; }
            if (OAPY != null) { dict[ActuatorID.OAPY] = OAPY.Configuration; }

            if (OAPX2 != null) { dict[ActuatorID.OAPX2] = OAPX2.Configuration; }
            if (OAPY2 != null) { dict[ActuatorID.OAPY2] = OAPY2.Configuration; }

            if (WireGridPolarizer != null) { dict[ActuatorID.WireGridPolarizer] = WireGridPolarizer.Configuration; }
            if (RotaryPolarizer != null) { dict[ActuatorID.RotaryPolarizer] = RotaryPolarizer.Configuration; }

            if (MeshAttenuator != null && MeshAttenuator.Actuators != null)
            {
                // Only the first two mesh attenuator actuators are mapped.
                if (MeshAttenuator.Actuators.Length > 0) { dict[ActuatorID.MeshAtten1] = MeshAttenuator.Actuators[0].Configuration; }
                if (MeshAttenuator.Actuators.Length > 1) { dict[ActuatorID.MeshAtten2] = MeshAttenuator.Actuators[1].Configuration; }
            }

            if (IRHasPZ1) { dict[ActuatorID.PZ1] = PZ1.Configuration; }
            if (IRHasMREFX) { dict[ActuatorID.MREFX] = MREFX.Configuration; }
            if (IRHasMREFY) { dict[ActuatorID.MREFY] = MREFY.Configuration; }
            if (IRHasTransFocus) { dict[ActuatorID.TransFocus] = TransFocus.Configuration; }

            return dict;
        }

        /// <summary>
        /// Returns the value an actuator should take for a table and wavenumber. Laser tables
        /// supply M12 to M30 and MREFX/MREFY, configurations supply align, nominal and M40
        /// positions, and some IDs return their current position. Cases with no value fall through
        /// to 0.
        /// </summary>
        public double GetActuatorTableValue(ActuatorID actuator, ActuatorTableID table, double wavenumber)
        {
            ILaser lcls = IRLaser;
            var laserCtrl = lcls.LaserCtrl;
            var calFileName = laserCtrl.CalFile; // This property is read each time the function is called!

            switch (actuator)
            {
                case ActuatorID.M12:
                    switch (table)
                    {
                        // AlignLaser also reaches this default label, so M12 returns its tip value
                        // for it.
                        case ActuatorTableID.Tip:
                        default:
                            return laserCtrl.GetM12Value(wavenumber, IRLaserCtrl.FocusLocation.TIP);

                        case ActuatorTableID.Meter:
                            return laserCtrl.GetM12Value(wavenumber, IRLaserCtrl.FocusLocation.METER);
                    }

                case ActuatorID.M13:
                    switch (table)
                    {
                        case ActuatorTableID.Tip:
                            // The Tip and Meter tables for M13 come from the laser controller with
                            // the flag argument false.
                            return laserCtrl.GetM13Value(wavenumber, false, IRLaserCtrl.FocusLocation.TIP);

                        case ActuatorTableID.Meter:
                            return laserCtrl.GetM13Value(wavenumber, false, IRLaserCtrl.FocusLocation.METER);

                        case ActuatorTableID.AlignLaser:
                        // Other tables use the align position: GreenLaserPosition for IR6455 tilt
                        // mirrors, AlignLaserPosition for other tilt mirrors, and 0 after the
                        // break when neither matches.
                        default:
                            if (M13 != null)
                            {
                                if (M13.Configuration is IR6455TiltMirror)
                                {
                                    return (M13.Configuration as IR6455TiltMirror).GreenLaserPosition;
                                }
                                else if (M13.Configuration is ITiltMirrorConfig)
                                {
                                    return (M13.Configuration as ITiltMirrorConfig).AlignLaserPosition;
                                }
                            }
                            break;
                    }
                    break;

                case ActuatorID.M14:
                    switch (table)
                    {
                        case ActuatorTableID.Tip:
                            return laserCtrl.GetM14Value(wavenumber, false, IRLaserCtrl.FocusLocation.TIP);

                        case ActuatorTableID.Meter:
                            return laserCtrl.GetM14Value(wavenumber, false, IRLaserCtrl.FocusLocation.METER);

                        case ActuatorTableID.AlignLaser:
                        default:
                            if (M14 != null)
                            {
                                if (M14.Configuration is IR6455TiltMirror)
                                {
                                    return (M14.Configuration as IR6455TiltMirror).GreenLaserPosition;
                                }
                                else if (M14.Configuration is ITiltMirrorConfig)
                                {
                                    return (M14.Configuration as ITiltMirrorConfig).AlignLaserPosition;
                                }
                            }
                            break;
                    }
                    break;

                case ActuatorID.M20:
                    switch (table)
                    {
                        case ActuatorTableID.Tip:
                        case ActuatorTableID.Meter:
                            // M20 has one table shared by Tip and Meter.
                            return laserCtrl.GetM20Value(wavenumber);

                        case ActuatorTableID.AlignLaser:
                        default:
                            var tiltC = M20.Configuration as ITiltMirrorConfig;
                            if (tiltC == null) { throw new Exception("'M20' configuration is not a 'tilt mirror' type."); }
                            return tiltC.AlignLaserPosition;
                    }

                case ActuatorID.M30:
                    switch (table)
                    {
                        case ActuatorTableID.Tip:
                        case ActuatorTableID.Meter:
                            return laserCtrl.GetM30Value(wavenumber);

                        case ActuatorTableID.AlignLaser:
                        default:
                            var tiltC = M30.Configuration as ITiltMirrorConfig;
                            if (tiltC == null) { throw new Exception("'M30' configuration is not a 'tilt mirror' type."); }
                            return tiltC.AlignLaserPosition;
                    }

                case ActuatorID.M40:
                    switch (table)
                    {
                        case ActuatorTableID.Tip:
                        case ActuatorTableID.AlignLaser:
                        default:
                            // Every table except Meter returns the tip position.
                            return IRGetM40TipPosition();

                        case ActuatorTableID.Meter:
                            return IRGetM40PowerMeterPosition();
                    }

                case ActuatorID.OAPX:
                    // OAPX and OAPY return their nominal positions whatever the table.
                    return (OAPX.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition;

                case ActuatorID.OAPY:
                    return (OAPY.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition;

                case ActuatorID.OAPX2:
                    // OAPX2 and OAPY2 return their current positions, and 0 when absent.
                    if (IRHasOAPX2) { return OAPX2.Position; }
                    break;

                case ActuatorID.OAPY2:
                    if (IRHasOAPY2) { return OAPY2.Position; }
                    break;

                case ActuatorID.Focus:
                    // Focus and OAPFocus both return the focus curve value, with axis correction
                    // when enabled.
                    return GetFocusValue(wavenumber);

                case ActuatorID.OAPFocus:
                    return GetFocusValue(wavenumber);

                case ActuatorID.WireGridPolarizer:
                    return WireGridPolarizer.Position;

                case ActuatorID.RotaryPolarizer:
                    // The polarizer target for a 0° request at the current NanoIR power.
                    return IRGetRotaryPolarizerPosition(0.0, this.m_rtDirector.NanoIR.Power, wavenumber);

                case ActuatorID.MeshAtten1:
                    if (MeshAttenuator != null)
                    {
                        switch (table)
                        {
                            case ActuatorTableID.AlignLaser:
                                // Align uses the positions for full power; the other tables use
                                // the current NanoIR power.
                                return MeshAttenuator.GetPositions(1.0)[0];

                            case ActuatorTableID.Tip:
                            case ActuatorTableID.Meter:
                            default:
                                return MeshAttenuator.GetPositions(m_rtDirector.NanoIR.Power)[0];
                        }
                    }
                    break;

                case ActuatorID.MeshAtten2:
                    if (MeshAttenuator != null)
                    {
                        switch (table)
                        {
                            case ActuatorTableID.AlignLaser:
                                return MeshAttenuator.GetPositions(1.0)[1];

                            case ActuatorTableID.Tip:
                            case ActuatorTableID.Meter:
                            default:
                                return MeshAttenuator.GetPositions(this.m_rtDirector.NanoIR.Power)[1];
                        }
                    }
                    break;

                case ActuatorID.PZ1:
                    return PZ1.Position;

                case ActuatorID.MREFX:
                    return laserCtrl.GetMREFXValue(wavenumber);

                case ActuatorID.MREFY:
                    return laserCtrl.GetMREFYValue(wavenumber);

                case ActuatorID.TransFocus:
                    return TransFocus.Position;
            }

            return 0.0;
        }

        public bool ActuatorHasID(IActuator actuator)
        {
            var conf = actuator.Configuration;

            // Matches by reference equality with the stored configuration objects; the map must
            // already be built by Setup.
            return ActuatorConfig.Where(kvp => kvp.Value == conf).Count() > 0;
        }

        public double GetActuatorTableValue(IActuator actuator, ActuatorTableID table, double wavenumber)
        {
            var conf = actuator.Configuration;

            // The first ID whose configuration is the same object as the actuator's is used.
            foreach (var keyvalue in ActuatorConfig)
            {
                if (keyvalue.Value == conf)
                {
                    try
                    {
                        return GetActuatorTableValue(keyvalue.Key, table, wavenumber);
                    }
                    catch (Exception x)
                    {
                        Exception excp = x;
                        try
                        {
                            // The rethrown error names the table and the actuator ID.
                            excp = new Exception(String.Format("Error reading '{0}' table value for actuator, '{1}'", table, keyvalue.Key), x);
                        }
                        catch { excp = x; }

                        throw excp;
                    }
                }
            }

            // Reached when the actuator's configuration is not in the map, e.g. for flippers or
            // actuators not given a typed slot.
            throw new Exception("Actuator ID not found.");
        }
        #endregion

        #region Container for custom empty string

        /// <summary>
        /// A discrete power value, displayed as a percentage.
        /// </summary>
        public class DiscretePower
        {
            public double Value { get; set; }

            public DiscretePower(double value) { Value = value; }

            /// <summary>
            /// Text returns the same string as ToString.
            /// </summary>
            public string Text { get { return ToString(); } }

            public override string ToString()
            {
                return string.Format("{0:0.##} %", Value * 100);
            }
        }

        /// <summary>
        /// A discrete polarization value, displayed in degrees.
        /// </summary>
        public class DiscretePolarization
        {
            public double Value { get; set; }

            public DiscretePolarization(double value) { Value = value; }

            public string Text { get { return ToString(); } }

            public override string ToString()
            {
                return string.Format("{0:0.##} deg", Value);
            }
        }
        #endregion

        #region Public Events and Triggers 
        public event EventHandler<FocusPositionEventArgs> FocusPositionChanged;
        /// <summary>
        /// Raises FocusPositionChanged with the given position; nothing happens when no handler is
        /// attached.
        /// </summary>
        public void FireFocusPositionChanged(double pos)
        {
            if (FocusPositionChanged != null)
            {
                FocusPositionChanged(this, new FocusPositionEventArgs(pos));
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Rebuilds the mesh attenuator from the current configuration. InitializeMeshAttenuator
        /// shows its own errors, so the catch here sees Dispose failures, and after such a failure
        /// the rebuild is skipped.
        /// </summary>
        private void ConfigFileIR6455_MeshAttenuatorDescriptorChanged()
        {
            try
            {
                DeinitializeMeshAttenuator();
                InitializeMeshAttenuator();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new HardwareException("Mesh attenuator configuration is invalid.", ex), "Configuration Error");
            }
        }
        #endregion
    }
}
