using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Lorvovia.Data;
using Lorvovia.Config;

namespace AnalysisStudio.NuDMA
{
    /// <summary>
    /// Manager class of real time hardware for the nuDMA acquisition type.
    /// </summary>
    public class ManagerRealTimeNuDMA : ManagerRealTime, IRegistryPersistence
    {
        #region Implementation: Public Data

        /// <summary>
        /// Event that fires when a nuDMA sweep begins.
        /// </summary>
        public event Action SweepBegin;

        #endregion

        #region Implementation: Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rtDirector">Reference to the real time director object.</param>
        public ManagerRealTimeNuDMA(DirectorOfRealtimeManagement rtDirector)
        {
            AcquisitionTitle = "nuDMA";

            this.rtDirector = rtDirector;

            // Opens, or creates, the nuDMA subkey under the current user.
            RegistryRestoreState();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ManagerRealTimeNuDMA()
        {
            RegistrySaveState();
        }

        /// <summary>
        /// Initializes the manager by connecting to the controller.
        /// </summary>
        public override void Initialize()
        {
            // ControllerConnect dereferences HardwareInterface, so LoadHardwareConfig must have
            // run first.
            if (!ControllerConnect())
            {
                throw new Exception("Error establishing connection to nuDMA RTM.");
            }
        }

        /// <summary>
        /// Reloads the setup and config files and re-arranges data acquisition channels accordingly.
        /// </summary>
        public override void LoadHardwareConfig()
        {
            try
            {
                // Only the IR6455 controller is supported. Any other throws, and the catch below
                // wraps it.
                if (ConfigFile<ConfigFileHardware>.Config.Controller.Equals(ControllerConfig.IR6455))
                {
                    HardwareInterface = new HardwareInterfaceNuDMA6455(rtDirector.Hardware.IR6455);
                }
                else
                {
                    throw new NotSupportedException();
                }
                // Replaces the default sample averaging shift of 2 with the configured sample rate
                // index.
                sampleAvgShift = ConfigFile<ConfigFileNuDMA>.Config.CaptureParams.SampleRateIndex;

                HardwareInterface.Configure(ConfigFile<ConfigFileHardware>.Config);
                // Settings are pushed to hardware only when a controller is already connected.
                if (IsInitialized())
                {
                    DoUpdateHardware();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error initializing nuDMA module.", e);
            }
        }

        #region Hardware Connection

        /// <summary>
        /// Connect to config specified hardware.
        /// </summary>
        public override void Connect()
        {
            // Failures are reported in an error dialog instead of propagating to the caller.
            try
            {
                if (!ControllerConnect())
                {
                    throw new Exception("Could not connect to controller.");
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Controller Error");
            }
        }

        /// <summary>
        /// Disconnect from config specified hardware.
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
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Controller Error");
            }
            finally
            {
                // Controls are disabled whether or not the disconnect succeeded.
                DoDisableControls(true);
            }
        }

        /// <summary>
        /// Determine if the hardware interface has been created and initialized hardware.
        /// </summary>
        /// <returns>True if initialized.</returns>
        public override bool IsInitialized()
        {
            return (HardwareInterface != null) && (HardwareInterface.IsConnected());
        }

        /// <summary>
        /// Determine if the hardware interface has been created and initialized the controller.
        /// </summary>
        /// <returns>True if initialized.</returns>
        public override bool ControllerConnected()
        {
            return ((HardwareInterface != null) && (HardwareInterface.IsConnected()));
        }

        /// <summary>
        /// Connect the controller board if it has been configured and is connected.
        /// </summary>
        /// <returns>True if the controller is successfully initialized; otherwise false.</returns>
        public override bool ControllerConnect()
        {
            // Requires HardwareInterface to have been created by LoadHardwareConfig.
            return HardwareInterface.Connect();
        }

        /// <summary>
        /// Disconnect the controller board if it has been configured and is connected.
        /// </summary>
        /// <returns>True if the controller is successfully disconnected; otherwise false.</returns>
        public override bool ControllerDisconnect()
        {
            return HardwareInterface.Disconnect();
        }

        #endregion

        #region Persistent Settings

        /// <summary>
        /// Saves the current mode setting to registry.
        /// </summary>
        public override void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nuDMA"))
            {
            }
        }

        /// <summary>
        /// Restores the last used mode for nuDMA acquisition from registry.
        /// </summary>
        public override void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nuDMA"))
            {
            }
        }

        #endregion

        #endregion

        #region Interface: IController Members

        /// <summary>
        /// Gets whether the nuDMA controller is in ramping state.
        /// </summary>
        public bool IsRamping
        {
            get
            {
                // NuDMAProvider is null when the hardware interface does not implement
                // INuDMAProvider. That case reports not ramping.
                if (IsInitialized() && (NuDMAProvider != null))
                {
                    NuDMAState state = NuDMAProvider.State;
                    // PRERAMP and RUNNING both count as ramping. The same pair keeps the Start
                    // polling loop alive.
                    return (state == NuDMAState.PRERAMP) || (state == NuDMAState.RUNNING);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets whether the nuDMA controller is running a continuous acquisition.
        /// </summary>
        public bool IsContinuouslyRunning
        {
            get
            {
                if (IsInitialized() && (NuDMAProvider != null))
                {
                    return NuDMAProvider.State == NuDMAState.CONTINUOUS;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the max deflection and max free air deflection safety limits.
        /// </summary>
        public void SetMaxDeflection(double maxDeflection, double maxFreeAirDeflection)
        {
            NuDMAProvider.SetSafetyLimits(maxDeflection, maxFreeAirDeflection);
        }

        /// <summary>
        /// Defines the trigger used to determine when a forward ramp has truly ended.  When the specified signal has its moving
        /// average stay within specified limits for the interval specified, the ramp is considered ended.  No safety checks are done
        /// to determine if a rapid triggering could occur with this criteria.
        /// </summary>
        /// <param name="trig">Determines what to do when the rule is violated.</param>
        /// <param name="channel">Signal to evaluate the trigger on.</param>
        /// <param name="averages">Number of samples averaged to determine is value.</param>
        /// <param name="minimum">Lower limit allowed in volts.</param>
        /// <param name="delta">Delta above the lower limit that value must not exceed.</param>
        public void ConfigureTrigger(Trigger trig, DataChannel channel, int averages, double minimum, double delta)
        {
            NuDMAProvider.ConfigureTrigger(trig, channel, averages, minimum, delta);
        }

        /// <summary>
        /// Write-only property that sets the height to raise the cantilever during the force curve ramp.
        /// </summary>
        public double HopHeight
        {
            set
            {
                // The value is always stored and used by the next Start or StartContinuous. During
                // a continuous run it is also sent to hardware and a restart is flagged.
                hopHeight = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetupForceCurves(cycleFrequency, hopHeight);
                    // This only flags the restart. The stop and start happen on the continuous
                    // worker thread at its next poll.
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property that sets the given frequency in Hz for the FC hop-down waveform.
        /// </summary>
        public double CycleFrequency
        {
            set
            {
                cycleFrequency = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetupForceCurves(cycleFrequency, hopHeight);
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property that sets the given voltage for a fixed target delta when doing the force curve ramps.
        /// </summary>
        public double DeflectionTargetDelta
        {
            set
            {
                deflectionTargetDelta = value;
                // Force feedback changes are applied live without restarting the acquisition.
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetForceFeedback(ForceFeedbackMode.RELATIVE, deflectionTargetDelta, forceFbIGain, forceFbPGain);
                }
            }
        }

        /// <summary>
        /// Write-only property that sets the integral gain of PID controller for target deflection update.
        /// </summary>
        public double ForceFeedbackIGain
        {
            set
            {
                forceFbIGain = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetForceFeedback(ForceFeedbackMode.RELATIVE, deflectionTargetDelta, forceFbIGain, forceFbPGain);
                }
            }
        }

        /// <summary>
        /// Write-only property that sets the proportional gain of PID controller for target deflection update.
        /// </summary>
        public double ForceFeedbackPGain
        {
            set
            {
                forceFbPGain = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetForceFeedback(ForceFeedbackMode.RELATIVE, deflectionTargetDelta, forceFbIGain, forceFbPGain);
                }
            }
        }

        #endregion

        #region Interface: INuDMAController Members

        /// <summary>
        /// Sets the current nuDMA mode on the hardware.
        /// </summary>
        public Mode Mode
        {
            set
            {
                mode = value;
                if (IsContinuouslyRunning)
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the cantilever drive frequency in Hz.
        /// </summary>
        public double DriveFrequency
        {
            set
            {
                driveFrequency = value;
                if (IsContinuouslyRunning)
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to sets the width or range of relevent frequencies in Hz. This property sets
        /// the portion of the deflection sensor FFT to monitor during the acquisition.
        /// </summary>
        public double DriveFrequencyWidth
        {
            set
            {
                driveFrequencyWidth = value;
                // The window matters only in contact resonance. In force modulation the value is
                // just stored for later.
                if (IsContinuouslyRunning && (mode == Mode.ContactResonance))
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set drive amplitude in volts rms.
        /// </summary>
        public double DriveAmplitude
        {
            set
            {
                driveAmplitude = value;
                if (IsContinuouslyRunning)
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the amount of time in seconds at each point that should be used for contact.
        /// </summary>
        public double ContactTime
        {
            set
            {
                contactTime = value;
                if (IsContinuouslyRunning)
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the HSCapture delay in seconds. This is the amount of time to delay the start
        /// of the HSCapture acquisition from when the initial trigger occurs. This defaults to zero seconds.
        /// </summary>
        public double HSCaptureDelay
        {
            set
            {
                // Stored in microseconds, so 0.00025 s becomes 250.
                hsCaptureDelayUs = value * 1e6;
                if (IsContinuouslyRunning && (mode == Mode.ContactResonance))
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set state of HSCapture bandpass filter. When enabled, only the portion of the deflection sensor FFT
        /// within the specified bandpass range will be included in the acquisition. When disabled, the entire
        /// deflection sensor FFT will be included in the acquisition. (Must be combined with the DriveFrequencyWidth value
        /// to set the desire amount of bandpass).
        /// </summary>
        public bool HSBandpassEnable
        {
            set
            {
                hsBandpassEnable = value;
                if (IsContinuouslyRunning && (mode == Mode.ContactResonance))
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the strength value used when bandpass filtering.
        /// </summary>
        public double HSBandpassStrength
        {
            set
            {
                hsBandpassStrength = value;
                if (IsContinuouslyRunning && mode == Mode.ContactResonance)
                {
                    UpdateModeSettings();
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the gain to apply to the deflection sensor during contact resonance modes.
        /// </summary>
        public double HSGain
        {
            set
            {
                hsGain = value;
                // Gain is reapplied live only in contact resonance. The 10x and high-pass setters
                // below reapply in any mode.
                if (IsContinuouslyRunning && (mode == Mode.ContactResonance))
                {
                    NuDMAProvider.SetupHSInput(hsGain, hs10xEnable, hsHPEnable);
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to toggle state of deflection sensor 10x analog amplifier. When
        /// enabled the raw signal from the high speed deflection sensor is amplified 10x.
        /// </summary>
        public bool HS10xEnable
        {
            set
            {
                hs10xEnable = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetupHSInput(hsGain, hs10xEnable, hsHPEnable);
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to toggle state of deflection sensor high pass filter.
        /// </summary>
        public bool HSHighPassEnable
        {
            set
            {
                hsHPEnable = value;
                if (IsContinuouslyRunning)
                {
                    NuDMAProvider.SetupHSInput(hsGain, hs10xEnable, hsHPEnable);
                    RestartContinuous();
                }
            }
        }

        /// <summary>
        /// Write-only property to set the feedback mode the thermal controller should operate in.
        /// </summary>
        public ThermalFeedbackMode TAFeedbackMode
        {
            set
            {
                taFbMode = value;
                // Thermal feedback is written to hardware at once, running or not, so a provider
                // must exist.
                NuDMAProvider.SetThermalFeedback(taFbMode, taFbIGain, taFbPGain);
            }
        }

        /// <summary>
        /// Write-only property to set the integral gain of thermal controller target temperature update.
        /// </summary>
        public double TAFeedbackIGain
        {
            set
            {
                taFbIGain = value;
                NuDMAProvider.SetThermalFeedback(taFbMode, taFbIGain, taFbPGain);
            }
        }

        /// <summary>
        /// Write-only property to set the proportional gain of thermal controller target temperature update.
        /// </summary>
        public double TAFeedbackPGain
        {
            set
            {
                taFbPGain = value;
                NuDMAProvider.SetThermalFeedback(taFbMode, taFbIGain, taFbPGain);
            }
        }

        /// <summary>
        /// Starts a triggered (single shot) type of nuDMA acquisition at the previously configured mode settings.
        /// </summary>
        /// <param name="nudmaParams">Specific nuDMA parameters for this scan are passed in via NuDMAParameters.</param>
        public void Start(NuDMAParameters nudmaParams)
        {
            try
            {
                // Clears any cancel left from a previous run so this one is not ended at its first
                // poll.
                cxEvent.Reset();
                DoDisableControls(true);

                // Begin notifications are sent on the caller's thread before the worker is queued.
                SweepDataTargetsBeginNotify(nudmaParams);
                TraceDataTargetsBeginNotify();
                HSCaptureDataTargetsBeginNotify();

                if (!ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        DataChannel def = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("deflection", StringComparison.InvariantCultureIgnoreCase);

                        // Raise the tip before starting the FC ramps
                        if (rtDirector.AFM.IsEngaged)
                        {
                            DataChannel heightChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
                            // The height is read in physical units, the hop is added and the
                            // result is converted back to volts. The negations on both ends keep
                            // the piezo sign convention consistent.
                            double height = -1.0 * heightChannel.ScaleAndOffset(rtDirector.AFM.Controller.Height, Lorvovia.Metric.Prefix.None);
                            double voltage = -1.0 * heightChannel.InverseScaleAndOffset(height + hopHeight, Lorvovia.Metric.Prefix.None);
                            rtDirector.AFM.SetPiezoVoltage(voltage);
                        }

                        // Determine most recent mode settings
                        switch (mode)
                        {
                            // No default case: other modes skip mode setup here, whereas
                            // UpdateModeSettings throws for them.
                            case Mode.ContactResonance:
                                NuDMAProvider.SetupContactResonance(driveFrequency, driveFrequencyWidth, driveAmplitude, contactTime,
                                                                    sampleAvgShift, hsCaptureDelayUs, hsBandpassEnable, hsBandpassStrength);
                                break;
                            case Mode.ForceModulation:
                                NuDMAProvider.SetupForceModulation(driveFrequency, driveAmplitude, contactTime);
                                break;
                        }
                        // Force curve, feedback and HS input settings are re-sent on every start,
                        // so changes made while idle take effect.
                        NuDMAProvider.SetupForceCurves(cycleFrequency, hopHeight);
                        NuDMAProvider.SetForceFeedback(ForceFeedbackMode.RELATIVE, deflectionTargetDelta, forceFbIGain, forceFbPGain);
                        NuDMAProvider.SetupHSInput(hsGain, hs10xEnable, hsHPEnable);

                        // Determine the inverse thermal fit for this acquisition's start and end temperatures
                        double[] rampFit = new double[512];
                        // A 512-point inverse fit between the start and end temperatures, within
                        // the 2 to 1024 points Start accepts.
                        rtDirector.ThermalCal.GetInverseFit(rampFit, nudmaParams.Start, nudmaParams.End);

                        // Trigger this acquisition
                        NuDMAProvider.Start(nudmaParams.PreRamps, rampFit, nudmaParams.HighPower4X, nudmaParams.Resolution, nudmaParams.AcqChannels);

                        // Loop until the nuDMA ramp is complete
                        uint numCompleteTraces = 0;
                        uint HSCaptureCounter = 0;
                        uint CurrentSweepNumber = 0;
                        // Samples already delivered, per sweep, so a sweep that is still filling
                        // is fetched incrementally across polls.
                        Dictionary<uint, uint> numCompleteSweepSamples = new Dictionary<uint, uint>();
                        numCompleteSweepSamples[CurrentSweepNumber] = 0;
                        List<DataChannel> autoChannels = nudmaParams.AcqChannels.FindAll(ch => ch.IsLorvovia);
                        NuDMAState state;
                        do
                        {
                            state = NuDMAProvider.State;

                            // Determine if there are any sweep data to go obtain
                            uint acquiredTraceID = NuDMAProvider.CurrentTraceNumber;
                            // Sampled before reading the sweep info, so the last samples of the
                            // current sweep are drained before moving on.
                            bool newSweepAvailable = (NuDMAProvider.CurrentSweepNumber != CurrentSweepNumber);
                            LineInfo sweepInfo = NuDMAProvider.GetSweepInfo(CurrentSweepNumber);
                            if (sweepInfo.DataLength > numCompleteSweepSamples[CurrentSweepNumber])
                            {
                                foreach (DataChannel sweepChannel in autoChannels)
                                {
                                    uint totalDataRetrieved = numCompleteSweepSamples[CurrentSweepNumber];
                                    // Reads in chunks until caught up or cancelled, since a read
                                    // may return fewer samples than requested.
                                    while (!cxEvent.WaitOne(0) && (totalDataRetrieved < sweepInfo.DataLength))
                                    {
                                        double[] currentData = NuDMAProvider.GetSweepData(
                                            sweepChannel, sweepInfo.DataStartIndex + totalDataRetrieved, sweepInfo.DataLength - totalDataRetrieved);
                                        totalDataRetrieved += (uint)Math.Max(0, currentData.Length);
                                        SweepDataTargetsReceiveNotify(sweepInfo.LineNumber, sweepChannel, currentData);
                                    }
                                }
                                numCompleteSweepSamples[CurrentSweepNumber] = sweepInfo.DataLength;
                            }
                            if (newSweepAvailable)
                            {
                                numCompleteSweepSamples[++CurrentSweepNumber] = 0;
                            }

                            // Retrieve any new high speed capture packets
                            if (NuDMAProvider.HSCaptureDataReady)
                            {
                                HSCaptureDataTargetsReceiveNotify(HSCaptureCounter, 0,
                                                                 NuDMAProvider.GetHSCaptureData(HSCaptureChannel.Deflection));
                                HSCaptureDataTargetsReceiveNotify(HSCaptureCounter, 1,
                                                                 NuDMAProvider.GetHSCaptureData(HSCaptureChannel.DeflectionFFT));
                                HSCaptureCounter++;
                            }

                            // Get any new trace data 
                            if (acquiredTraceID > numCompleteTraces)
                            {
                                LineInfo dataInfo = NuDMAProvider.GetTraceInfo(acquiredTraceID - 1);
                                double[] traceData = NuDMAProvider.GetTraceData(def, dataInfo.DataStartIndex, dataInfo.DataLength);
                                TraceDataTargetsReceiveNotify(acquiredTraceID - 1, def, traceData,
                                                              dataInfo.SweepStart, dataInfo.SweepEnd);
                                numCompleteTraces = acquiredTraceID;
                            }
                        } while (((state == NuDMAState.PRERAMP) || (state == NuDMAState.RUNNING)) &&
                                 !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
                    }
                    catch (Exception e)
                    {
                        // Errors from stopping are kept apart and shown after the original error.
                        Exception forceRampStopExc = null;
                        try
                        {
                            Abort();
                        }
                        catch (Exception e2)
                        {
                            forceRampStopExc = e2;
                        }
                        Program.ShowErrorMessage(e, "nuDMA Error");
                        if (forceRampStopExc == null)
                        {
                            try
                            {
                                // Wait for nuDMA to fully complete the ramp
                                while ((NuDMAProvider.State == NuDMAState.RUNNING) &&
                                       !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                                {
                                }
                            }
                            catch (Exception e3)
                            {
                                forceRampStopExc = e3;
                            }
                        }
                        if (forceRampStopExc != null)
                        {
                            Program.ShowErrorMessage(forceRampStopExc, "nuDMA Error");
                        }
                    }
                    finally
                    {
                        // Each completion notice is in its own try, so one failing consumer cannot
                        // stop the remaining notices or the control re-enable.
                        try
                        {
                            SweepDataTargetsCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                        try
                        {
                            TraceDataTargetsCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                        try
                        {
                            HSCaptureDataTargetsCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                        try
                        {
                            ScanCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                        try
                        {
                            // In array mode the next scan is requested instead of re-enabling
                            // controls.
                            if (ArrayMode)
                            {
                                ArrayNextScanRequestNotify();
                            }
                            else
                            {
                                DoEnableControls();
                            }
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                    }
                }))
                {
                    // The work item never ran, so each Begin already sent is paired with Complete
                    // before throwing.
                    try
                    {
                        SweepDataTargetsCompleteNotify();
                    }
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "nuDMA Error");
                    }
                    try
                    {
                        TraceDataTargetsCompleteNotify();
                    }
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "nuDMA Error");
                    }
                    try
                    {
                        HSCaptureDataTargetsCompleteNotify();
                    }
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "nuDMA Error");
                    }
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error starting nuDMA ramp.", e);
            }
        }

        /// <summary>
        /// Starts a continuous (free running) acquisition so the raw signals can be observed.
        /// </summary>
        public void StartContinuous()
        {
            //  Queue the current task on a new thread so as not to tie up all scheduled events
            try
            {
                // Unlike Start, controls stay enabled and sweep consumers are not notified. Only
                // trace and HS data flow.
                cxEvent.Reset();

                TraceDataTargetsBeginNotify();
                HSCaptureDataTargetsBeginNotify();

                if (!ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        DataChannel def = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("deflection", StringComparison.InvariantCultureIgnoreCase);

                        // Raise the tip before starting the FC ramps
                        if (rtDirector.AFM.IsEngaged)
                        {
                            DataChannel heightChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
                            double height = -1.0 * heightChannel.ScaleAndOffset(rtDirector.AFM.Controller.Height, Lorvovia.Metric.Prefix.None);
                            double voltage = -1.0 * heightChannel.InverseScaleAndOffset(height + hopHeight, Lorvovia.Metric.Prefix.None);
                            rtDirector.AFM.SetPiezoVoltage(voltage);
                        }

                        // Determine most recent mode settings
                        switch (mode)
                        {
                            case Mode.ContactResonance:
                                NuDMAProvider.SetupContactResonance(driveFrequency, driveFrequencyWidth, driveAmplitude, contactTime,
                                                                    sampleAvgShift, hsCaptureDelayUs, hsBandpassEnable, hsBandpassStrength);
                                break;
                            case Mode.ForceModulation:
                                NuDMAProvider.SetupForceModulation(driveFrequency, driveAmplitude, contactTime);
                                break;
                        }
                        NuDMAProvider.SetupForceCurves(cycleFrequency, hopHeight);
                        NuDMAProvider.SetForceFeedback(ForceFeedbackMode.RELATIVE, deflectionTargetDelta, forceFbIGain, forceFbPGain);
                        NuDMAProvider.SetupHSInput(hsGain, hs10xEnable, hsHPEnable);

                        // Trigger this acquisition
                        NuDMAProvider.StartContinuous();

                        // Loop until the continuous acq is stopped
                        uint HSCaptureCounter = 0;
                        uint numCompleteTraces = 0;
                        NuDMAState state;
                        do
                        {
                            state = NuDMAProvider.State;
                            uint acquiredTraceID = NuDMAProvider.CurrentTraceNumber;

                            // Retrieve any new high speed capture packets
                            if (NuDMAProvider.HSCaptureDataReady)
                            {
                                HSCaptureDataTargetsReceiveNotify(HSCaptureCounter, 0,
                                                                 NuDMAProvider.GetHSCaptureData(HSCaptureChannel.Deflection));
                                HSCaptureDataTargetsReceiveNotify(HSCaptureCounter, 1,
                                                                 NuDMAProvider.GetHSCaptureData(HSCaptureChannel.DeflectionFFT));
                                HSCaptureCounter++;
                            }

                            // Get any new trace data 
                            if (acquiredTraceID > numCompleteTraces)
                            {
                                LineInfo dataInfo = NuDMAProvider.GetTraceInfo(acquiredTraceID - 1);
                                double[] traceData = NuDMAProvider.GetTraceData(def, dataInfo.DataStartIndex, dataInfo.DataLength);
                                TraceDataTargetsReceiveNotify(acquiredTraceID - 1, def, traceData,
                                                              dataInfo.SweepStart, dataInfo.SweepEnd);
                                numCompleteTraces = acquiredTraceID;
                            }

                            // Detect if user changed a parameter whiel running and ensure change is immediately reflected
                            if (restart)
                            {
                                try
                                {
                                    NuDMAProvider.Stop(false);
                                    while ((NuDMAProvider.State == NuDMAState.CONTINUOUS) &&
                                           !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                                    {
                                    }
                                    NuDMAProvider.StartContinuous();
                                    while ((NuDMAProvider.State != NuDMAState.CONTINUOUS) &&
                                           !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                                    {
                                    }
                                }
                                finally
                                {
                                    HSCaptureCounter = 0;
                                    numCompleteTraces = 0;
                                    restart = false;
                                }
                            }
                        } while ((state == NuDMAState.CONTINUOUS) &&
                                 !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
                    }
                    catch (Exception e)
                    {
                        Exception badStopException = null;
                        try
                        {
                            // A graceful stop, then a wait that ends when the hardware leaves
                            // CONTINUOUS or the cancel event is set.
                            Stop();
                        }
                        catch (Exception e2)
                        {
                            badStopException = e2;
                        }
                        Program.ShowErrorMessage(e, "nuDMA Error");
                        if (badStopException == null)
                        {
                            try
                            {
                                // Wait for nuDMA to fully stop the continuous acquisition
                                while ((NuDMAProvider.State == NuDMAState.CONTINUOUS) &&
                                       !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                                {
                                }
                            }
                            catch (Exception e3)
                            {
                                badStopException = e3;
                            }
                        }
                        if (badStopException != null)
                        {
                            Program.ShowErrorMessage(badStopException, "nuDMA Error");
                        }
                    }
                    finally
                    {
                        try
                        {
                            TraceDataTargetsCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                        try
                        {
                            HSCaptureDataTargetsCompleteNotify();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error starting nuDMA.", e);
            }
        }

        /// <summary>
        /// Begins a special triggered (single shot) chirp acquisition that triggers the full cantilever chirp.
        /// </summary>
        public void Chirp()
        {
            try
            {
                // Only HS capture consumers are notified. Controls are re-enabled by the
                // completion callback on the worker thread.
                cxEvent.Reset();

                DoDisableControls(true);

                HSCaptureDataTargetsBeginNotify();

                ChirpAcquire(driveFrequency, driveFrequencyWidth, driveAmplitude, contactTime, sampleAvgShift, hsCaptureDelayUs, hsBandpassEnable, hsBandpassStrength,
                             cxEvent, HSCaptureDataTargetsReceiveNotify, () =>
                             {
                                 try
                                 {
                                     HSCaptureDataTargetsCompleteNotify();
                                 }
                                 finally
                                 {
                                     DoEnableControls();
                                 }
                             }, 1);
            }
            catch (Exception e)
            {
                throw new Exception("Error starting nuDMA 'Chirp'", e);
            }
        }

        /// <summary>
        /// Stops the current acquistion at whichever point in time hardware considers it to be okay to do so.
        /// </summary>
        public void Stop()
        {
            NuDMAProvider.Stop(false);
        }

        /// <summary>
        /// Force stops the current acquisition immediately without gracefully ending it.
        /// </summary>
        public void Abort()
        {
            // The cancel event is set first so polling loops stop before the hardware stop is
            // requested.
            cxEvent.Set();
            NuDMAProvider.Stop(true);
        }

        #endregion

        #region Chirp Helpers

        /// <summary>
        /// Helper function for commonly used iteration of chirp'ing.
        /// </summary>
        /// <param name="driveFreqHz">Drive frequency (Hz).</param>
        /// <param name="driveFreqWidthHz">Drive frequency width (Hz).</param>
        /// <param name="amplitude">Drive amplitude (V).</param>
        /// <param name="contactTimeSec">Chirp duration (S).</param>
        /// <param name="sampleAvgShift">Capture sample rate index.</param>
        /// <param name="hsCaptureDelayUs">HS capture delay time (uS).</param>
        /// <param name="hsBandpassEnable">True to enable the HS capture bandpass filtering.</param>
        /// <param name="hsBandpassStrength">The HS capture bandpass strength.</param>
        /// <param name="cxEvent">External cancel event.</param>
        /// <param name="rxDataCallback">External data feeding callback.</param>
        /// <param name="completeCallback">External completion callback.</param>
        /// <param name="iterations">Total chirp iterations to complete.</param>
        public void ChirpAcquire(double driveFreqHz, double driveFreqWidthHz, double amplitude, double contactTimeSec,
                                 int sampleAvgShift, double hsCaptureDelayUs, bool hsBandpassEnable, double hsBandpassStrength,
                                 WaitHandle cxEvent, Action<uint, int, double[]> rxDataCallback, Action completeCallback, int iterations = 1)
        {
            // Contact resonance is configured from the arguments whatever the current mode. A
            // chirp counts as finished once both HS FIFOs hold data, and the next chirp is
            // triggered only after that. With iterations of 0 or less one chirp is still triggered
            // and the loop makes a single poll. The cancel handle is not reset here. Errors are
            // shown, not thrown, and completeCallback runs either way.
            if (!ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    uint iteration = 0;
                NuDMAProvider.SetupContactResonance(driveFreqHz, driveFreqWidthHz, amplitude, contactTimeSec,
                                                     sampleAvgShift, hsCaptureDelayUs, hsBandpassEnable, hsBandpassStrength);
                    NuDMAProvider.Chirp();
                    do
                    {
                        if (NuDMAProvider.HSCaptureDataReady)
                        {
                            // With no callback the FIFOs are not read, yet the chirp still counts
                            // toward the iterations.
                            if (rxDataCallback != null)
                            {
                                rxDataCallback(iteration, 0, NuDMAProvider.GetHSCaptureData(HSCaptureChannel.Deflection));
                                rxDataCallback(iteration, 1, NuDMAProvider.GetHSCaptureData(HSCaptureChannel.DeflectionFFT));
                            }
                            if (++iteration < iterations)
                            {
                                NuDMAProvider.Chirp();
                            }
                        }
                    } while ((iteration < iterations) &&
                             !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
                }
                catch (Exception e)
                {
                    Program.ShowErrorMessage(e, "nuDMA Error");
                }
                finally
                {
                    if (completeCallback != null)
                    {
                        try
                        {
                            completeCallback();
                        }
                        catch (Exception e)
                        {
                            Program.ShowErrorMessage(e, "nuDMA Error");
                        }
                    }
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        #endregion

        #region Implementation: Private Data

        HardwareInterfaceNuDMA HardwareInterface { get; set; }
        /// <summary>
        /// Null when HardwareInterface is null or does not implement INuDMAProvider.
        /// </summary>
        INuDMAProvider NuDMAProvider { get { return HardwareInterface as INuDMAProvider; } }

        /// <summary>
        /// Set by property setters on the calling thread and read and cleared by the continuous
        /// worker thread.
        /// </summary>
        volatile bool restart;

        /// <summary>
        /// Shared manual-reset cancel signal. Abort sets it, and each acquisition start resets it.
        /// </summary>
        ManualResetEvent cxEvent = new ManualResetEvent(false);

        DirectorOfRealtimeManagement rtDirector;

        double hopHeight;
        double cycleFrequency = 1;
        double deflectionTargetDelta;
        double forceFbIGain;
        double forceFbPGain;
        double hsGain = 1;
        bool hs10xEnable;
        bool hsHPEnable;
        ThermalFeedbackMode taFbMode;
        double taFbIGain;
        double taFbPGain;

        Mode mode = Mode.ForceModulation;
        /// <summary>
        /// With these defaults a contact resonance sweep spans 95 to 105 kHz.
        /// </summary>
        double driveFrequency = 100e3;
        double driveFrequencyWidth = 10e3;
        double driveAmplitude;
        /// <summary>
        /// 0.1 s of contact per point.
        /// </summary>
        double contactTime = (1 / 10.0);
        double hsCaptureDelayUs;
        bool hsBandpassEnable;
        double hsBandpassStrength;
        /// <summary>
        /// Replaced by the configured sample rate index in LoadHardwareConfig.
        /// </summary>
        int sampleAvgShift = 2;

        List<INuDMASweepConsumer> sweepDataTargets = new List<INuDMASweepConsumer>();
        List<INuDMATraceConsumer> traceDataTargets = new List<INuDMATraceConsumer>();
        List<INuDMAHSCaptureConsumer> hsCaptureDataTargets = new List<INuDMAHSCaptureConsumer>();

        #endregion

        #region Implementation: Private Methods

        /// <summary>
        /// Restarts the continuous acquisition with updated settings.
        /// </summary>
        void RestartContinuous()
        {
            // Has an effect only while a StartContinuous worker loop is polling.
            restart = true;
        }

        /// <summary>
        /// Updates the settings for the currently selected mode for the next scan.
        /// </summary>
        void UpdateModeSettings()
        {
            // Unlike the start paths, an unrecognised mode throws here.
            switch (mode)
            {
                case Mode.ContactResonance:
                    NuDMAProvider.SetupContactResonance(driveFrequency, driveFrequencyWidth,
                                                         driveAmplitude, contactTime, sampleAvgShift,
                                                         hsCaptureDelayUs, hsBandpassEnable, hsBandpassStrength);
                    break;
                case Mode.ForceModulation:
                    NuDMAProvider.SetupForceModulation(driveFrequency, driveAmplitude, contactTime);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid nuDMA mode.");
            }
        }

        /// <summary>
        /// Fires the SweepBegin event notification.
        /// </summary>
        void BeginNotify()
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null delegate.
            Action e = SweepBegin;
            if (e != null)
            {
                e();
            }
        }

        /// <summary>
        /// Reads the current heating voltage for the thermal stage.
        /// </summary>
        public void ReadHeatingVoltage()
        {
            rtDirector.NanoTA.ReadHeatingVoltage();
        }

        #endregion

        #region SweepConsumer methods

        /// <summary>
        /// Adds obj to the list of sweep data consumer objects.
        /// </summary>
        /// <param name="obj">Sweep data consumer object.</param>
        public void RegisterSweepDataTarget(INuDMASweepConsumer obj)
        {
            // Registration is idempotent, so adding the same consumer again is ignored.
            if (sweepDataTargets.Contains(obj) == false)
            {
                sweepDataTargets.Add(obj);
            }
        }

        /// <summary>
        /// Removes the specified object from the list of sweep data consumer objects.
        /// </summary>
        /// <param name="obj">Sweep data consumer object.</param>
        public void UnregisterSweepDataTarget(INuDMASweepConsumer obj)
        {
            if (sweepDataTargets.Contains(obj))
            {
                sweepDataTargets.Remove(obj);
            }
        }

        /// <summary>
        /// Clears all sweep data consumer objects from the list.
        /// </summary>
        void ClearAllSweepDataTargets()
        {
            sweepDataTargets.Clear();
        }

        /// <summary>
        /// Fires the DataBegin notification to all sweep data consumers.
        /// </summary>
        void SweepDataTargetsBeginNotify(NuDMAParameters nuDMAParameters)
        {
            // Consumers are called in registration order on the calling thread. An exception from
            // one skips the rest for that notice.
            foreach (INuDMASweepConsumer obj in sweepDataTargets)
            {
                obj.DataBegin(nuDMAParameters);
            }
        }

        /// <summary>
        /// Fires the ReceiveData notification to all sweep data consumers.
        /// </summary>
        void SweepDataTargetsReceiveNotify(uint lineNumber,
                                            DataChannel acqChannel,
                                            double[] data)
        {
            foreach (INuDMASweepConsumer obj in sweepDataTargets)
            {
                obj.ReceiveData(lineNumber, acqChannel, data);
            }
        }

        /// <summary>
        /// Fires the DataComplete notification to all sweep data consumers.
        /// </summary>
        void SweepDataTargetsCompleteNotify()
        {
            foreach (INuDMASweepConsumer obj in sweepDataTargets)
            {
                obj.DataComplete();
            }
        }

        #endregion

        #region TraceConsumer methods

        /// <summary>
        /// Adds obj to the list of trace data consumer objects.
        /// </summary>
        /// <param name="obj">Trace data consumer object.</param>
        public void RegisterTraceDataTarget(INuDMATraceConsumer obj)
        {
            if (traceDataTargets.Contains(obj) == false)
            {
                traceDataTargets.Add(obj);
            }
        }

        /// <summary>
        /// Removes the specified object from the list of trace data consumer objects.
        /// </summary>
        /// <param name="obj">Trace data consumer object.</param>
        public void UnregisterTraceDataTarget(INuDMATraceConsumer obj)
        {
            if (traceDataTargets.Contains(obj))
            {
                traceDataTargets.Remove(obj);
            }
        }

        /// <summary>
        /// Clears all trace data consumer objects from the list.
        /// </summary>
        void ClearAllTraceDataTargets()
        {
            traceDataTargets.Clear();
        }

        /// <summary>
        /// Fires the DataBegin notification to all trace data consumers.
        /// </summary>
        void TraceDataTargetsBeginNotify()
        {
            foreach (INuDMATraceConsumer obj in traceDataTargets)
            {
                obj.DataBegin();
            }
        }

        /// <summary>
        /// Fires the ReceiveData notification to all trace data consumers.
        /// </summary>
        /// <param name="lineNumber">Number for id of the data.</param>
        /// <param name="acqChannel">Reference to the corresponding acquisition channel object.</param>
        /// <param name="data">Trace data.</param>
        /// <param name="lineStart">Starting point of the line.</param>
        /// <param name="lineEnd">Ending point of the line.</param>
        void TraceDataTargetsReceiveNotify(uint lineNumber,
                                           DataChannel acqChannel,
                                           double[] data,
                                           double lineStart,
                                           double lineEnd)
        {
            foreach (INuDMATraceConsumer obj in traceDataTargets)
            {
                obj.ReceiveData(lineNumber, acqChannel, data, lineStart, lineEnd);
            }
        }

        /// <summary>
        /// Fires the DataComplete notification to all trace data consumers.
        /// </summary>
        void TraceDataTargetsCompleteNotify()
        {
            foreach (INuDMATraceConsumer obj in traceDataTargets)
            {
                obj.DataComplete();
            }
        }

        #endregion

        #region HSCaptureConsumer methods

        /// <summary>
        /// Adds obj to the list of HSCapture data consumer objects.
        /// </summary>
        /// <param name="obj">HSCapture data consumer object.</param>
        public void RegisterHSCaptureDataTarget(INuDMAHSCaptureConsumer obj)
        {
            if (hsCaptureDataTargets.Contains(obj) == false)
            {
                hsCaptureDataTargets.Add(obj);
            }
        }

        /// <summary>
        /// Removes the specified object from the list of HSCapture data consumer objects.
        /// </summary>
        /// <param name="obj">HSCapture data consumer object.</param>
        public void UnregisterHSCaptureDataTarget(INuDMAHSCaptureConsumer obj)
        {
            if (hsCaptureDataTargets.Contains(obj))
            {
                hsCaptureDataTargets.Remove(obj);
            }
        }

        /// <summary>
        /// Clears all HSCapture data consumer objects from the list.
        /// </summary>
        void ClearAllHSCaptureDataTargets()
        {
            hsCaptureDataTargets.Clear();
        }

        /// <summary>
        /// Fires the DataBegin notification to all HSCapture data consumers.
        /// </summary>
        void HSCaptureDataTargetsBeginNotify()
        {
            foreach (INuDMAHSCaptureConsumer obj in hsCaptureDataTargets)
            {
                obj.DataBegin();
            }
        }

        /// <summary>
        /// Fires the ReceiveData notification to all HSCapture data consumers.
        /// </summary>
        void HSCaptureDataTargetsReceiveNotify(uint lineNumber,
                                               int acqChannel,
                                               double[] data)
        {
            foreach (INuDMAHSCaptureConsumer obj in hsCaptureDataTargets)
            {
                obj.ReceiveData(lineNumber, acqChannel, data);
            }
        }

        /// <summary>
        /// Fires the DataComplete notification to all HSCapture data consumers.
        /// </summary>
        void HSCaptureDataTargetsCompleteNotify()
        {
            foreach (INuDMAHSCaptureConsumer obj in hsCaptureDataTargets)
            {
                obj.DataComplete();
            }
        }

        #endregion
    }
}
