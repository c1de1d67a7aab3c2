/*
 * Coordinates a set of per-mode real-time managers that share one controller's hardware. The
 * constructor builds every manager and wires their sweep and ramp events, so a running mode locks
 * the other modes' controls. LoadHardwareConfig picks which managers join the active list from the
 * configured system type. Connect, initialize, update, finalize, enable/disable and disconnect
 * calls then fan out over that list in its order. Mode changes go through SetAcqMode, which stops
 * scanning and adjusts the IR laser, heater and controller mode before saving the choice and
 * raising a change event. A separate list tracks registered forms.
 */
#region

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Exceptions;
using AnalysisStudio.Actuators;
using AnalysisStudio.AFM;
using AnalysisStudio.BroadbandFTIR;
using AnalysisStudio.Force;
using AnalysisStudio.NanoIR;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using AnalysisStudio.SNOM;
using AnalysisStudio.Sweep;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace AnalysisStudio
{
    public class DirectorOfRealtimeManagement
    {
        /// <summary>
        /// InitializeHardware and DeinitializeHardware are raised by DoInitializeHardware and
        /// DoDeinitializeHardware before the listed managers are visited; UpdateHardware likewise
        /// precedes the manager loop in DoUpdateHardware.
        /// </summary>
        public event Action InitializeHardware;
        public event Action DeinitializeHardware;
        public event UpdateHardwareHandler UpdateHardware;
        /// <summary>
        /// EnableControls and DisableControls are raised on the main form's thread, because
        /// DoEnableControls and DoDisableControls re-invoke themselves there before raising them.
        /// </summary>
        public event EnableControlsHandler EnableControls;
        public event DisableControlsHandler DisableControls;
        /// <summary>
        /// Raised last in DoFinalizeInit, after every listed manager has finalized and the
        /// acquisition and AFM modes have been applied.
        /// </summary>
        public event FinalizeInitHandler FinalizeInit;

        /// <summary>
        /// Every value is matched in SetAcqMode's lists and switches except Orpheus. On an IR6455
        /// controller, Orpheus reaches the default case of the controller-mode switch, which throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public enum AcqMode
        {
            AFM,
            NanoIR,
            NanoTA,
            Sweep,
            ForceCurves,
            NuDMA,
            LCR,
            SNOM,
            Mirage,
            BroadbandFTIR,
            Orpheus,
        }

        /// <summary>
        /// Backs AcquisitionMode and starts at the enum default, AFM. SetAcqMode returns early when
        /// asked for the current value, so a first request for AFM changes no hardware.
        /// </summary>
        private AcqMode cachedAcqMode;

        /// <summary>
        /// Active managers, in load order. Only LoadHardwareConfig adds to this list;
        /// ControllerDisconnect and a failed load empty it. IsInitialized and ControllerConnected
        /// consult only its first entry.
        /// </summary>
        private List<ManagerRealTime> rtManagers = new List<ManagerRealTime>();
        /// <summary>
        /// Registered forms, stored as objects so that unregistering and predicate lookups accept
        /// any object; registering the same instance twice is refused.
        /// </summary>
        private List<object> systemComponents = new List<object>();

        public AcqMode AcquisitionMode
        {
            get { return cachedAcqMode; }
            // Assignment runs the full SetAcqMode sequence, so setting the current mode does
            // nothing, and SNOM may be replaced by AFM.
            set { SetAcqMode(value); }
        }
        public ConfigFileHardware HardwareConfig
        {
            get { return ConfigFileHardware.Config; }
        }
        /// <summary>
        /// Maps the configured controller type to its hardware object. Any other type yields null,
        /// so LoadHardwareConfig skips its IR6455-only setup.
        /// </summary>
        public object Controller
        {
            get
            {
                switch (HardwareConfig.Controller)
                {
                    case Lorvovia.Config.ControllerConfig.TA6711:
                        return Hardware.TA6711;
                    case Lorvovia.Config.ControllerConfig.IR6455:
                        return Hardware.IR6455;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// Set to true by DoDisableControls and to false by DoEnableControls.
        /// </summary>
        public bool AreControlsDisabled { get; set; }

        public ManagerRealTimeAFM AFM { get; private set; }
        public ManagerRealTimeNanoIR NanoIR { get; private set; }
        public ManagerRealTimeNanoTA NanoTA { get; private set; }
        public ManagerRealTimeSweep Sweep { get; private set; }
        public ManagerRealTimeForce Force { get; private set; }
        public ManagerRealTimeNuDMA NuDMA { get; private set; }
        public ManagerRealTimeSNOM SNOM { get; private set; }
        public ManagerCalibration ThermalCal { get; private set; }
        public ManagerAFMAutomation AFMAutomation { get; private set; }
        public ManagerRealTimeActuators Actuators { get; private set; }
        public ManagerRealTimeBroadbandFTIR BroadbandFTIR { get; private set; }

        /// <summary>
        /// Field initializers run before the constructor body, so the shared container already
        /// exists when the managers are built with this director.
        /// </summary>
        public HardwareContainer Hardware = HardwareContainer.GetInstance();

        /// <summary>
        /// Builds every manager with this director, but none joins rtManagers until
        /// LoadHardwareConfig runs. ThermalCal and AFMAutomation get no director reference. SNOM,
        /// Actuators and BroadbandFTIR get no event wiring here.
        /// </summary>
        public DirectorOfRealtimeManagement()
        {
            AFM = new ManagerRealTimeAFM(this);
            NanoIR = new ManagerRealTimeNanoIR(this);
            NanoTA = new ManagerRealTimeNanoTA(this);
            Sweep = new ManagerRealTimeSweep(this);
            Force = new ManagerRealTimeForce(this);
            NuDMA = new ManagerRealTimeNuDMA(this);
            SNOM = new ManagerRealTimeSNOM(this);
            Actuators = new ManagerRealTimeActuators(this);
            BroadbandFTIR = new ManagerRealTimeBroadbandFTIR(this);

            ThermalCal = new ManagerCalibration();
            AFMAutomation = new ManagerAFMAutomation();

            // While a NanoTA heating ramp runs, AFM and NanoIR controls are locked.
            // RampDownComplete unlocks them unless the ramp down was a precool.
            NanoTA.RampUpBegin += NanoTA_RampUpBegin;
            NanoTA.RampDownComplete += NanoTA_RampDownComplete;

            Sweep.SweepBegin += Sweep_SweepBegin;
            Sweep.ScanComplete += Sweep_SweepComplete;

            // Force and NuDMA share Sweep's handlers, so a sweep from any of the three locks AFM,
            // NanoIR and NanoTA, and its completion unlocks them.
            Force.SweepBegin += Sweep_SweepBegin;
            Force.ScanComplete += Sweep_SweepComplete;

            NuDMA.SweepBegin += Sweep_SweepBegin;
            NuDMA.ScanComplete += Sweep_SweepComplete;
        }

        /// <summary>
        /// Calls six managers directly, whether or not they were loaded into rtManagers; SNOM,
        /// Actuators and BroadbandFTIR are not called here.
        /// </summary>
        public void Cleanup()
        {
            AFM.Cleanup();
            NanoIR.Cleanup();
            NanoTA.Cleanup();
            Sweep.Cleanup();
            Force.Cleanup();
            NuDMA.Cleanup();
        }

        /// <summary>
        /// The USB timeout is started before connecting. The result comes from the first listed
        /// manager, so if LoadHardwareConfig has not filled the list, this returns false.
        /// Exceptions from Connect reach the caller.
        /// </summary>
        public bool Initialize()
        {
            Hardware.StartUSBTimeout();

            Connect();
            return IsInitialized();
        }

        /// <summary>
        /// Raises the event first, then asks each listed manager in load order. Any failure is
        /// wrapped twice: once with the step or manager type, then as 'DRTM.Initialize'. With
        /// IgnoreHardware set, manager failures are swallowed and the loop continues.
        /// </summary>
        public void DoInitializeHardware()
        {
            try
            {
                try
                {
                    InitializeHardware?.Invoke();
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to invoke hardware initialize event.", ex);
                }

                foreach (var rtm in rtManagers)
                {
                    try
                    {
                        rtm.DoInitializeHardware();
                    }
                    catch (Exception ex)
                    {
                        if (!ConfigFileAppSettings.Config.IgnoreHardware) // In development mode, the application can be used without a controller box and actuators.
                            throw new Exception(string.Format("Hardware initialize failed for RTM component: '{0}'.", rtm == null ? "<null>" : rtm.GetType().ToString()), ex);
                    }
                }

                // Stage X-axis moves are forwarded to NanoIR only when real hardware is in use;
                // each call adds one subscription, which DoDeinitializeHardware removes.
                if (AFM.Stage != null && NanoIR != null && !ConfigFileAppSettings.Config.IgnoreHardware)
                {
                    AFM.Stage.OnXAxisMove += NanoIR.Stage_OnXAxisMove;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("'DRTM.Initialize' error.", ex);
            }
        }

        /// <summary>
        /// Each step is tried even when an earlier one fails, so sensors are still disconnected
        /// after a manager error. Collected errors are thrown at the end, wrapped as
        /// 'DRTM.Deinitialize'.
        /// </summary>
        public void DoDeinitializeHardware()
        {
            var errors = new List<Exception>();

            try
            {
                try
                {
                    DeinitializeHardware?.Invoke();
                }
                catch (Exception ex) { errors.Add(new Exception("Error propagating deinit-hardware messages.", ex)); }

                try
                {
                    // The handler is removed without checking IgnoreHardware; removing a handler
                    // that was never added leaves the event unchanged.
                    if (AFM.Stage != null && NanoIR != null)
                    {
                        AFM.Stage.OnXAxisMove -= NanoIR.Stage_OnXAxisMove;
                    }
                } catch (Exception ex) { errors.Add(new Exception("Error disposing of stage message handlers.", ex)); }

                try
                {
                    foreach (var rtm in rtManagers)
                    {
                        try
                        {
                            rtm.DoDeinitializeHardware();
                        }
                        catch(Exception ex)
                        {
                            // As in initialization, manager failures are dropped when
                            // IgnoreHardware is set, so development runs without a controller can
                            // shut down.
                            if (!ConfigFileAppSettings.Config.IgnoreHardware)
                                errors.Add(new Exception($"Encountered an error in: '{(rtm == null ? "<null>" : rtm.GetType().Name ?? "<no name>")}.DeinitializeHardware'", ex));
                        }
                    }
                }
                catch (Exception ex) { errors.Add(new Exception("Major error deinitializing hardware components.", ex)); }

                try
                {
                    DeinitSensorInputs();
                }
                catch (Exception ex) { errors.Add(new Exception("Error deinitializing sensor inputs.", ex)); }

                // A single error is rethrown as is; several become one AggregateException. For
                // example, if the event and the sensor disconnect both fail, an AggregateException
                // holding those two errors is wrapped as 'DRTM.Deinitialize'.
                if(errors.Any())
                    throw errors.Count == 1 ? errors.First() : new AggregateException(errors);
            }
            catch (Exception ex)
            {
                throw new Exception("'DRTM.Deinitialize' error.", ex);
            }
        }

        /// <summary>
        /// Unlike initialization, this has no IgnoreHardware exemption: the first failing manager
        /// stops the loop, and later managers are not updated.
        /// </summary>
        public void DoUpdateHardware()
        {
            try
            {
                try
                {
                    UpdateHardware?.Invoke();
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to invoke hardware update event.", ex);
                }

                foreach (var rtm in rtManagers)
                {
                    try
                    {
                        rtm.DoUpdateHardware();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Hardware update failed for RTM component: '{0}'.", rtm == null ? "<null>" : rtm.GetType().ToString()), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DRTM 'UpdateHardware' error.", ex);
            }
        }
        
        /// <summary>
        /// Must start with an empty list. A non-empty list means an earlier load was never undone
        /// by ControllerDisconnect, so it is refused rather than loading managers twice. A
        /// connected IR6455 is configured before any manager loads.
        /// </summary>
        public void LoadHardwareConfig()
        {
            if(rtManagers.Count>0)
            {
                throw new Exception("A previous error has left the software in an unstable state.  Please restart Analysis Studio and try again.");
            }

            if(Equals(Controller, Hardware.IR6455)) {
                if (Hardware.IR6455.IsConnected()) {
                    var cIr6455 = ConfigFileIR6455.Config;
                    // The register width is set before its default mask and values are written;
                    // DAC ranges are applied only when the config lists any.
                    Hardware.IR6455.shiftRegisterConfigure(cIr6455.BitShiftDef.NumBits);
                    Hardware.IR6455.shiftRegisterSetBits(cIr6455.BitShiftDef.DefaultMask, cIr6455.BitShiftDef.DefaultValues);
                    if (cIr6455.dacConfigs != null && cIr6455.dacConfigs.Any()) {
                        foreach (var dacConfig in cIr6455.dacConfigs) {
                            Hardware.IR6455.setDACRange(dacConfig.DataSignal, dacConfig.MinVolts, dacConfig.MaxVolts);
                        }
                    }
                }
            }
                
            // The manager is added before its LoadHardwareConfig runs, so one that throws is still
            // in the list and gets Disconnect in the catch block below.
            Action<ManagerRealTime> initializeRtm = rtm =>
            {
                rtManagers.Add(rtm);
                rtm.LoadHardwareConfig();
            };

            try
            {
                // Case order sets list order, which later initialize, enable and disable calls
                // follow and which ControllerDisconnect walks backwards. Actuators is always
                // loaded first. A system type with no case leaves the list empty. Example:
                // NANOIR3S with HasBroadbandFTIR loads nine managers, from Actuators through SNOM,
                // then BroadbandFTIR.
                switch (HardwareConfig.System)
                {
                    case SystemConfig.NANOTA2:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(AFM);
                        break;
                    case SystemConfig.VESTA:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(AFM);
                        break;
                    case SystemConfig.AFMPLUS:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(AFM);
                        initializeRtm(Sweep);
                        initializeRtm(Force);
                        initializeRtm(NuDMA);
                        break;
                    case SystemConfig.NANOIR:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR3:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(NanoIR);
                        initializeRtm(AFM);
                        initializeRtm(Sweep);
                        initializeRtm(Force);
                        initializeRtm(NuDMA);
                        if (HardwareConfig.HasSNOM) initializeRtm(SNOM); // the s-SNOM option: its panel is built (HasSNOM) and reads the SNOM hardware
                        break;
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3S:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(NanoIR);
                        initializeRtm(AFM);
                        initializeRtm(Sweep);
                        initializeRtm(Force);
                        initializeRtm(NuDMA);
                        initializeRtm(SNOM);
                        // This case also covers NANOIR2S, so the system is rechecked before adding
                        // BroadbandFTIR.
                        if (HardwareConfig.System == SystemConfig.NANOIR3S && HardwareConfig.HasBroadbandFTIR)
                        {
                            initializeRtm(BroadbandFTIR);
                        }
                        break;
                    case SystemConfig.Mirage:
                        initializeRtm(Actuators);
                        initializeRtm(NanoTA);
                        initializeRtm(NanoIR);
                        initializeRtm(AFM);
                        initializeRtm(Sweep);
                        break;
                }
            }
            catch
            {
                // Every manager added so far is disconnected, and errors are only shown. The list
                // is cleared in finally, so a later load is not refused. The bare throw then
                // rethrows the original load failure with its stack.
                try
                {
                    foreach (var mgr in rtManagers)
                        mgr.Disconnect();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "RTM Error");
                }
                finally
                {
                    rtManagers.Clear();
                }
                throw;
            }
        }

		/// <summary>
		/// The message depends on the controller type; other controller types show none. Exceptions
		/// from ControllerConnect pass to the caller.
		/// </summary>
		public void Connect() {
		    if (!ControllerConnect()) {
		        if (HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.IR6455)
                    Program.ShowErrorMessage("Unable to connect.\r\nPlease ensure that the controller USB cable is connected\r\nand that the system is powered.", "Controller Error");
		        else {
		            if (HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.TA6711)
		                Program.ShowErrorMessage("Unable to connect.\r\nPlease ensure that the controller USB or RS232 cable is connected\r\nand that the system is powered.", "Controller Error");
		        }
		    }
		}

        /// <summary>
        /// Managers are disconnected in reverse order and the list is cleared before the hardware
        /// container is disposed; controls are then disabled as a cancellable operation.
        /// </summary>
        public void Disconnect()
        {
            ControllerDisconnect();
            Hardware.Dispose();
            DoDisableControls(this,true);
        }

        /// <summary>
        /// The first listed manager stands for all of them. A query failure is shown to the user
        /// and reported as false instead of thrown.
        /// </summary>
        public bool IsInitialized()
        {
            try
            {
                return rtManagers != null && rtManagers.Any() && rtManagers.First().IsInitialized();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(new Exception("DRTM.IsInitialized error.", ex), "Internal Error");
                return false;
            }
        }

        /// <summary>
        /// Steps run in a fixed order: Zurich extensions, auxiliary analog inputs, sensor inputs,
        /// then each listed manager's Initialize. Only the Zurich step may fail without stopping
        /// the sequence. Every thrown failure is wrapped as "Initialization error.".
        /// </summary>
        public bool ControllerConnect()
        {
			try {
			    try {
			        // A Zurich failure is shown, and connection continues; only data channels
			        // bound to that device become unavailable.
			        InitZurichExtensions();
			    }
			    catch (Exception ex) {
			        Program.ShowErrorMessage(
			            new HardwareException("Data channels referencing a Zurich Instruments device are unavailable.", ex), "Extended Channels Error");
			    }
			    try {
			        AnalogInput.Init();
			    }
			    catch (Exception ex) {
			        throw new HardwareException("Error initializing auxiliary analog intput channels.", ex);
			    }
			    try {
			        InitSensorInputs();
			    }
			    catch (Exception ex) {
			        throw new HardwareException("Error initializing sensor inputs.", ex);
			    }

			    foreach (var rtManager in rtManagers) {
			        try {
			            rtManager.Initialize();
			        }
			        catch (Exception ex) {
			            throw new Exception(string.Format("{0} failed to initialize.", rtManager.ToString()), ex);
			        }
			    }

			    return true;
			}
			catch (Exception ex) {
				throw new Exception("Initialization error.", ex);
			}
        }

        public bool ControllerDisconnect()
        {
            try
            {
                // Reverse order: managers loaded last, such as Sweep or NuDMA, disconnect before
                // Actuators, which is loaded first. After the first failure, the remaining
                // managers are skipped. The error is shown, the list is still cleared, and false
                // is returned.
                for (int i = rtManagers.Count - 1; i >= 0; --i)
                {
                    rtManagers[i].Disconnect();
                }

                return true;
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Disconnecting Controller");
            }
            finally
            {
                rtManagers.Clear();
            }

            return false;
        }

        /// <summary>
        /// Uses the same first-entry rule as IsInitialized, reporting errors and returning false.
        /// </summary>
        public bool ControllerConnected()
        {
            try
            {
                return rtManagers != null && rtManagers.Any() && rtManagers.First().ControllerConnected();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(new Exception("DRTM.ControllerConnected error.", ex), "Internal Error");
                return false;
            }
        }

		/// <summary>
		/// Off the UI thread, this re-invokes itself synchronously on the main form and returns.
		/// The flag is cleared and the event raised before the managers. Every manager is tried,
		/// but only the first failure is kept and thrown.
		/// </summary>
		public void DoEnableControls() {
			if (Program.TheMainForm.InvokeRequired) {
				Program.TheMainForm.Invoke(new Action(DoEnableControls));
			    return;
			}

			try {
				AreControlsDisabled = false;
				if (EnableControls != null) EnableControls();
			}
			catch(Exception ex)  {
				throw new Exception("Internal Error: 'Enable Controls'", ex);
			}

			try {
				Exception managerException = null;

				foreach (var rtManager in rtManagers) {
				    try {
				        rtManager.DoEnableControls();
				    }
				    catch (Exception ex) {
				        if(managerException==null)
				            managerException = new Exception(string.Format("'{0}' module error.", rtManager.ToString()), ex);
				    }
				}

			    if (managerException != null)
			        throw managerException;
			}
			catch(Exception ex)  {
				throw new Exception("Internal Error: 'Enable Realtime Control'", ex);
			}
		}

        /// <summary>
        /// Marshals to the UI thread like DoEnableControls. The flag is set before the event. No
        /// failure is caught, so the first manager that throws stops the loop.
        /// </summary>
        public void DoDisableControls(object sender, bool isCancellableOperation = true) {
			if (Program.TheMainForm.InvokeRequired) {
				Program.TheMainForm.Invoke(new Action(() => { DoDisableControls(sender, isCancellableOperation); }));
			    return;
			}

            AreControlsDisabled = true;

            DisableControls?.Invoke(this, new DisableControlsEventArgs
                {
                    Sender = sender,
                    IsCancellableOperation = isCancellableOperation
                });

            foreach (var rtManager in rtManagers) {
                rtManager.DoDisableControls(isCancellableOperation);
            }
        }

        /// <summary>
        /// Order: managers finalize, then the saved acquisition mode is applied, then the saved AFM
        /// mode is forced, and FinalizeInit is raised last. With IgnoreHardware set, manager
        /// failures are skipped.
        /// </summary>
        public void DoFinalizeInit()
        {
            foreach (var rtm in rtManagers)
            {
                try
                {
                    rtm.DoFinalizeInit();
                }
                catch (Exception ex)
                {
                    if (!ConfigFileAppSettings.Config.IgnoreHardware)
                        throw new Exception(string.Format("{0} failed initialization finalization.", rtm.ToString()), ex); // Allow development mode to occur without a controller present.
                }
            }

            try
            {
                // Because cachedAcqMode starts at AFM, a saved AFM mode returns early from
                // SetAcqMode, and none of its hardware steps run here.
                SetAcqMode(HardwareConfig.AcqMode);

                AFM.TmpDoForceAFMModeUpdate = true;
                AFM.SetAFMMode(HardwareConfig.AFMMode, force: true);
                AFM.AFMMode = HardwareConfig.AFMMode;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to set system acquisition mode and afm mode.", ex);
            }

            try
            {
                FinalizeInit?.Invoke();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to invoke final initialization event.", ex);
            }
        }
        /// <summary>
        /// The finally block runs even when ZIConnect throws. The data channels and the AFM, Sweep
        /// and Force managers still receive the meter and stream before the exception reaches
        /// ControllerConnect, which only reports it.
        /// </summary>
        public void InitZurichExtensions()
        {
            try
            {
                Hardware.ZIConnect();
            }
            finally
            {
                Lorvovia.Data.ConfigFileDataChannels.ZI = Hardware.MeterZI;

                AFM.LoadHardware(Hardware.StreamZI);
                Sweep.LoadHardware(Hardware.StreamZI);
                Force.LoadHardware(Hardware.StreamZI);
            }
        }

        public void InitSensorInputs()
        {
            Hardware.SensorsConnect();
        }

        /// <summary>
        /// Runs as the last step of DoDeinitializeHardware, so sensors are disconnected after every
        /// manager.
        /// </summary>
        public void DeinitSensorInputs()
        {
            Hardware.SensorsDisconnect();
        }

        /// <summary>
        /// Returns null instead of throwing. The Guid is looked up in the actuator config file
        /// first. Failing that, the Name is matched directly against actList. A config found by
        /// Guid is resolved to the actuator whose Configuration equals it under ==. If no such
        /// actuator exists, the result is null and Name is never tried.
        /// </summary>
        public IActuator GetActuatorIfAssigned(ActuatorAssignment def, IEnumerable<IActuator> actList)
        {
            ActuatorConfig actConfig = null;
            // Count() walks the whole sequence; an empty or null list means nothing can be
            // assigned.
            if (actList == null || actList.Count() < 1)
                return null;

            if (def == null)
                return null;

            if (!def.Enabled)
                return null;

            if (def.GuidSpecified)
            {
                try
                {
                    // Exceptions during the lookup count as no match and fall through to the name
                    // search.
                    actConfig = ConfigFileActuators.Config.Actuators.FirstOrDefault(a => def.Guid.Equals(a.guid));
                }
                catch
                {
                    actConfig = null;
                }
            }

            if (actConfig == null && def.NameSpecified)
            {
                try
                {
                    var matchingActuator = actList.FirstOrDefault(a => def.Name.Equals(a.Name));
                    if (matchingActuator != null)
                        return matchingActuator;
                }
                catch
                {
                    actConfig = null;
                }
            }

            if (actConfig == null)
                return null;

            IActuator act = null;
            try
            {
                act = actList.FirstOrDefault(a => a.Configuration == actConfig);
            }
            catch
            {
                act = null;
            }

            return act;
        }

        /// <summary>
        /// Throwing counterpart of GetActuatorIfAssigned. def must be non-null, because Enabled is
        /// read here before the helper's null check. An empty list, a disabled assignment and no
        /// match each throw a message naming def.
        /// </summary>
        public IActuator GetAssignedActuator(ActuatorAssignment def, IEnumerable<IActuator> actList)
        {
            if (actList == null || actList.Count() < 1)
                throw new Exception(string.Format("Actuator '{0}' not found.", def));

            if (!def.Enabled)
                throw new Exception(string.Format("Actuator '{0}' is disabled.", def));

            var act = GetActuatorIfAssigned(def, actList);
            if(act==null)
                throw new Exception(string.Format("No defined actuator matches '{0}'", def));

            return act;
        }

        /// <summary>
        /// Steps run in order: scan stop, laser stop, default actuator moves, laser emit mode and
        /// bandwidth, heater voltage, IR6455 mode, saving the config, and notification.
        /// cachedAcqMode is updated before any hardware step. If a step throws, the new mode stays
        /// cached but is neither saved nor announced.
        /// </summary>
        public void SetAcqMode(AcqMode mode)
        {
            if (AcquisitionMode == mode)
                return;

            // The early return compares the requested mode. After falling back to AFM, the steps
            // below still run even when AFM was already current.
            if(mode==AcqMode.SNOM && !SNOM.IsValid)
            {
                mode = AcqMode.AFM;
                Program.ShowWarningMessage("SNOM is not currently permitted, so system will initialize into AFM Only acquisition mode by default", "SNOM Disabled");
            }

            // Orpheus appears in none of these lists, and Mirage only in the laser list, so their
            // membership depends on list contents, not on names.
            var turnOffScanningModes =  new List<AcqMode>(new[] { AcqMode.AFM, AcqMode.ForceCurves, AcqMode.NanoIR, AcqMode.NanoTA, AcqMode.NuDMA, AcqMode.Sweep, AcqMode.LCR, AcqMode.SNOM, AcqMode.BroadbandFTIR });
            var mustTurnOffLaserModes = new List<AcqMode>(new[] { AcqMode.NanoIR, AcqMode.SNOM, AcqMode.ForceCurves, AcqMode.Sweep, AcqMode.Mirage, AcqMode.BroadbandFTIR });
            var heaterModes =           new List<AcqMode>(new[] { AcqMode.ForceCurves, AcqMode.NanoTA, AcqMode.NuDMA, AcqMode.Sweep, AcqMode.LCR});

            var oldMode = AcquisitionMode;

            cachedAcqMode = mode;

            // A scan stops only when the change crosses the list boundary. AFM to NanoIR stops
            // nothing, because both are listed; NanoIR to Mirage stops the scan, because Mirage is
            // not listed.
            if ( turnOffScanningModes.Contains(oldMode) ^ turnOffScanningModes.Contains(mode))
                AFM.ScanStop();

            // The laser keeps running only when the new mode is in the laser list; switching to
            // AFM, NanoTA, NuDMA or LCR stops it.
            if (HardwareConfig.HasIRLaser && NanoIR.IRLaser.IsConnected && !mustTurnOffLaserModes.Contains(mode) )
                NanoIR.IRStopLaser();
            
            Actuators.MoveDefaultActuators(mode);

            // The desired emit mode starts as the current one, so modes without a case keep it.
            // For NanoIR and Mirage, the pulse source decides: for example, Trig2 with pulse width
            // enabled gives Periodic, and Trig2 without it gives Microsecond.
            if (HardwareConfig.HasIRLaser && NanoIR.IRLaser.IsConnected && NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.EmitMode))
            {
                var oldEmitMode = NanoIR.IRLaser.GetParameter(Lorvovia.IRLaserCtrl.Parameter.EmitMode) as Lorvovia.IRLaserCtrl.EmitMode?;
                Lorvovia.IRLaserCtrl.EmitMode? desiredMode = oldEmitMode;

                switch(mode)
                {
                    case AcqMode.SNOM:
                        desiredMode = Lorvovia.IRLaserCtrl.EmitMode.Continuous;
                        break;
                    case AcqMode.BroadbandFTIR:
                        desiredMode = Lorvovia.IRLaserCtrl.EmitMode.Periodic;
                        break;
                    case AcqMode.NanoIR:
                    case AcqMode.Mirage:
                        switch(NanoIR.IR6455Config.LaserPulseSource)
                        {
                            case Lorvovia.Config.ConfigFileIR6455.LaserPulse.External:
                                desiredMode = Lorvovia.IRLaserCtrl.EmitMode.Nanosecond;
                                break;
                            case Lorvovia.Config.ConfigFileIR6455.LaserPulse.Trig2:
                                desiredMode = NanoIR.IR6455Config.Trig2LaserPulseWidthEnabled ? 
                                            Lorvovia.IRLaserCtrl.EmitMode.Periodic : 
                                            Lorvovia.IRLaserCtrl.EmitMode.Microsecond;
                                break;
                            case Lorvovia.Config.ConfigFileIR6455.LaserPulse.Dac5:
                                desiredMode = Lorvovia.IRLaserCtrl.EmitMode.Continuous;
                                break;
                        }
                        break;
                }

                // The laser is stopped before any mode change. An unsupported or null target is
                // only reported, leaving the laser in its old emit mode.
                if (desiredMode != oldEmitMode)
                {
                    NanoIR.IRStopLaser();

                    if (desiredMode.HasValue && NanoIR.IRLaser.LaserCtrl.SupportedEmitModes.Contains(desiredMode.Value))
                    {
                        try
                        {
                            NanoIR.IRLaser.SetParameter<Lorvovia.IRLaserCtrl.EmitMode?>(Lorvovia.IRLaserCtrl.Parameter.EmitMode, desiredMode);
                        }
                        catch(Exception ex)
                        {
                            Program.ShowErrorMessage(new Exception($"Laser does not support mode, '{(desiredMode.HasValue ? desiredMode.ToString() : "unknown")}'", ex), "Laser Mode Error");
                        }
                    }
                    else
                    {
                        Program.ShowErrorMessage($"Laser does not support mode, '{(desiredMode.HasValue ? desiredMode.ToString() : "unknown")}'", "Laser Mode Error");
                    }
                }
            }

            // Bandwidth follows the same pattern, except that an unsupported target bandwidth is
            // skipped silently instead of reported.
            if (HardwareConfig.HasIRLaser && NanoIR.IRLaser.IsConnected && NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Bandwidth))
            {
                
                var oldBandwidth = NanoIR.IRLaser.LaserCtrl.GetBandwidth();
                var newBandwidth = oldBandwidth;

                switch(mode)
                {
                    case AcqMode.NanoIR:
                    case AcqMode.Mirage:
                        newBandwidth = Lorvovia.IRLaserCtrl.Bandwidth.HighNumericalAperture;
                        break;
                    case AcqMode.BroadbandFTIR:
                        newBandwidth = Lorvovia.IRLaserCtrl.Bandwidth.LowTemporalWidth;
                        break;
                }

                if(newBandwidth != oldBandwidth && NanoIR.IRLaser.SupportedBandwidths != null && NanoIR.IRLaser.SupportedBandwidths.Contains(newBandwidth))
                {
                    NanoIR.IRStopLaser();
                    try
                    {
                        NanoIR.IRLaser.LaserCtrl.SetBandwidth(newBandwidth);
                    }
                    catch(Exception ex)
                    {
                        Program.ShowErrorMessage(new Exception($"Laser failed to set bandwidth, '{newBandwidth.ToString()}'", ex), "Laser Bandwidth Error");
                    }
                }
            }

            // Heating voltage is cleared only when the change crosses the heater list boundary.
            // NanoTA to AFM clears it; NanoTA to Sweep keeps it.
            if (NanoTA != null && heaterModes.Contains(oldMode) ^ heaterModes.Contains(mode))
               NanoTA.ClearHeatingVoltage();

            // The controller mode is derived from the acquisition mode. Laser-driven modes switch
            // it off, NuDMA uses contact resonance, and the rest use AFM mode. Orpheus throws
            // here.
            if (Lorvovia.Config.ControllerConfig.IR6455 == HardwareConfig.Controller)
            {
                Lorvovia.Ir6455Usb.Mode hwMode;
                switch(mode)
                {
                    case AcqMode.AFM:
                    case AcqMode.NanoTA:
                    case AcqMode.Sweep:
                    case AcqMode.ForceCurves:
                    case AcqMode.LCR:
                        hwMode = Lorvovia.Ir6455Usb.Mode.AFMMode;
                        break;

                    case AcqMode.NanoIR:
                    case AcqMode.SNOM:
                    case AcqMode.Mirage:
                    case AcqMode.BroadbandFTIR:
                        hwMode = Lorvovia.Ir6455Usb.Mode.Off;
                        break;

                    case AcqMode.NuDMA:
                        hwMode = Lorvovia.Ir6455Usb.Mode.ContactResonance;
                        break;
                        
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                Hardware.IR6455.setMode(hwMode);

                // Preload is enabled only on NANOIR2S systems in NanoTA or NuDMA mode; every other
                // combination writes false.
                var isPreloadEnabled = SystemConfig.NANOIR2S == HardwareConfig.System
                                       && (AcqMode.NanoTA == mode || AcqMode.NuDMA == mode);
                Hardware.IR6455.SetCalBoardSwitch(Lorvovia.Ir6455Usb.CalBoardSwitch.NumBits, isPreloadEnabled);
            }

            // The config file is rewritten only when the stored mode differs, so reapplying the
            // saved mode at startup does not save again.
            if (mode != ConfigFileHardware.Config.AcqMode)
            {
                ConfigFileHardware.Config.AcqMode = mode;
                ConfigFileHardware.Serialize();
            }

            // Listeners are notified only after every hardware step above has completed without
            // throwing.
            AcquisitionModeChangedNotify(mode);
        }

        /// <summary>
        /// Handlers run synchronously on the thread that called SetAcqMode.
        /// </summary>
        public event Action<AcqMode> AcquisitionModeChanged;
        private void AcquisitionModeChangedNotify(AcqMode mode)
        {
            if (AcquisitionModeChanged != null)
                AcquisitionModeChanged(mode);
        }

        /// <summary>
        /// The duplicate check uses Contains, so the same form instance can be registered only
        /// once; the error is rethrown wrapped.
        /// </summary>
        public void RegisterSystemComponent(Form component)
        {
            try
            {
                if (systemComponents.Contains(component))
                    throw new Exception("An attempt was made to register the same component more than once.");

                systemComponents.Add(component);
            }
            catch(Exception ex)
            {
                throw new Exception("Error registering DRTM component.", ex);
            }
        }

        /// <summary>
        /// Removing an absent component is only shown as an error, never thrown, so a double
        /// unregister does not interrupt disposal code.
        /// </summary>
        public void UnregisterSystemComponent(object component)
        {
            try
            {
                if (systemComponents.Contains(component))
                    systemComponents.Remove(component);
                else
                    throw new Exception("Attempted to unregister an already removed component.");
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "DRTM.ComponentDisposed Error");
            }
        }

        /// <summary>
        /// Returns the earliest registered component still present, or null when none is
        /// registered.
        /// </summary>
        public object FirstRegisteredComponent()
        {
            return systemComponents.FirstOrDefault();
        }

        public object FirstRegisteredComponent(Func<object,bool> predicate)
        {
            return systemComponents.FirstOrDefault(predicate);
        }

        private void NanoTA_RampUpBegin()
        {
            AFM.DoDisableControls();
            NanoIR.DoDisableControls();
        }

        /// <summary>
        /// After a precool ramp down, AFM and NanoIR stay locked; only a normal ramp down
        /// re-enables them.
        /// </summary>
        private void NanoTA_RampDownComplete(bool precool)
        {
            if (!precool)
            {
                AFM.DoEnableControls();
                NanoIR.DoEnableControls(                );
            }
        }

        private void Sweep_SweepBegin()
        {
            AFM.DoDisableControls();
            NanoIR.DoDisableControls();
            NanoTA.DoDisableControls();
        }

        /// <summary>
        /// Re-enables all three managers, whichever of Sweep, Force or NuDMA finished.
        /// </summary>
        private void Sweep_SweepComplete()
        {
            AFM.DoEnableControls();
            NanoIR.DoEnableControls();
            NanoTA.DoEnableControls();
        }
    }
}
