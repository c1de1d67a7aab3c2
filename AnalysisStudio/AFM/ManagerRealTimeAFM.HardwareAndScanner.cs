/*
 * Connects, configures, runs and shuts down the real-time AFM hardware: it picks a controller
 * implementation from the hardware config, connects the controller and every stage communication
 * object, and starts background meter threads. Scan commands (start, stop, line and frame steps,
 * rate and geometry changes) go to Controller and, when the auxiliary ZIScanner is active, are
 * mirrored to it with its LineIndex copied from the controller so both work on the same line.
 * Engage and withdraw run either synchronously or on the thread pool with a completion callback,
 * and raise begin, engaged, complete and withdrawn notifications. Connect dereferences Controller,
 * so a controller must be assigned, as LoadHardwareConfig does, before Initialize runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Lorvovia;
using Lorvovia.Ir6455Usb;
using Lorvovia.Stage;
using AnalysisStudio.AFM;
using AnalysisStudio.Force;
using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.Data;
using Microsoft.Win32;
using System.Diagnostics;
using Lorvovia.PlugIns.Analysis2D;

namespace AnalysisStudio.AFM
{
    public partial class ManagerRealTimeAFM : ManagerRealTime
    {
        // return a stagePosition that is the in-reverse transform of pos_um
        public StagePosition SampleRegistrationReverseTransform(StagePosition pos_um)
        {
            // Off passes the position through unchanged. On rotates by theta and then adds the
            // offset: x' = tx + x·cos − y·sin, y' = ty + x·sin + y·cos. Example: theta = π/2,
            // offset (10, 0), input (1, 0) gives cos 0 and sin 1, so x' = 10 + 0 − 0 = 10 and y' =
            // 0 + 1 + 0 = 1.
            switch (SampleRegistrationState)
            {
                case SampleRegistration.Off:
                    return pos_um;
                case SampleRegistration.On:
                    // The registration config is read on every call, so a newly loaded
                    // registration takes effect on the next transform; a missing config throws
                    // instead of returning an untransformed position.
                    var regConfig = ConfigFile<ConfigFileHardware>.Config.SampleRegConfig;
                    if (null == regConfig)
                        throw new ArgumentNullException("SampleRegConfig");
                    double tx = (regConfig.offsetX_um);
                    double ty = (regConfig.offsetY_um);
                    double t = (regConfig.theta_rad);
                    double c = Math.Cos(t);
                    double s = Math.Sin(t);
                    // The result is built from pos_um, and only x and y are replaced by the object
                    // initializer.
                    return new StagePosition(pos_um) { x = tx + (pos_um.x * c) - (pos_um.y * s),
                                                       y = ty + (pos_um.x * s) + (pos_um.y * c) };
                default:
                    // Any enum value other than Off or On is rejected with an exception.
                    throw new Exception(string.Format("Unrecognized 'SampleRegistrationState' value, '{0}'.", SampleRegistrationState.ToString()));
            }
        }

        #region Wrapper Functions
        /// <summary>
        /// A failed connection throws before any thread is started. After that, the meter threads
        /// are started only if not already running, and the mode validator is created last.
        /// </summary>
        public override void Initialize()
        {
            if (!Connect())
            {
                throw new System.Exception("Error establishing connection to AFM RTM.");
            }
            // Cleanup sets this flag to true before stopping the meter threads. Clearing it here
            // lets meter threads run again after an earlier Cleanup.
            m_closeMeter = false;

            // A new thread is created only when there is none or the old one has ended, so calling
            // Initialize again keeps a single meter thread.
            if ((null == m_meterThread) || (!m_meterThread.IsAlive))
            {
                m_meterThread = new System.Threading.Thread(MeterThread);
                // Background threads do not keep the process alive at exit.
                m_meterThread.IsBackground = true;
                m_meterThread.Name = "AFM Meter";
                m_meterThread.Start();
            }

            // Same single-instance rule as the meter thread, for the stage meter.
            if ((null == m_stageMeterThread) || (!m_stageMeterThread.IsAlive))
            {
                m_stageMeterThread = new System.Threading.Thread(StageMeterThread);
                m_stageMeterThread.IsBackground = true;
                m_stageMeterThread.Name = "Stage Meter";
                m_stageMeterThread.Start();
            }
            
            AFMModeValidator = new CoordinatorAFMMode(this);
        }

        /// <summary>
        /// CreateStage runs first because the first branch inspects Stage.StageXY. The selection
        /// order is: the Mirage system with a stage XY that implements IScanController uses the
        /// stage as scanner; otherwise the IR6455 controller setting, then the TA6711 setting;
        /// anything else throws. Every failure, including those thrown here, is wrapped in a single
        /// "AFM module initialization error".
        /// </summary>
        public override void LoadHardwareConfig()
        {
            try
            {
                CreateStage();

                if (ConfigFile<ConfigFileHardware>.Config.System.Equals(SystemConfig.Mirage) && Stage.StageXY is IScanController)
                {
                    this.Controller = new HardwareInterfaceAFMStageScanner(Stage.StageXY as IScanController, IR6455);
                }
                else
                {
                    if (ConfigFile<ConfigFileHardware>.Config.System.Equals(SystemConfig.NANOTA2))
                    {
                        bool hasNanoscope = HardwareInterfaceAFMNanoscope.HasNanoscope;
                    }
                    if (ConfigFile<ConfigFileHardware>.Config.Controller.Equals(ControllerConfig.IR6455))
                    {
                        var fastx_controller = new HardwareInterfaceAFM6455(IR6455);
                        fastx_controller.ACFeedbackInput = this.ACFeedbackInput;
                        fastx_controller.ConfigureController();
                        // Drift correction is switched off, and its vector and position are set to
                        // zero, so the new controller starts with no drift offset.
                        fastx_controller.DriftCorrectionEnabled = false;
                        fastx_controller.SetDriftCorrectionVector(0, 0);
                        fastx_controller.SetDriftPosition(0, 0);
                        this.Controller = fastx_controller;
                    }
                    else if (ConfigFile<ConfigFileHardware>.Config.Controller.Equals(ControllerConfig.TA6711))
                    {
                        this.Controller = new HardwareInterfaceAFM6711(this.TA6711);
                    }
                    else
                    {
                        throw new System.Exception("Unrecognized controller type.");
                    }
                }

                // Filters and the engage-settings notification run only after Controller has been
                // assigned by one of the branches above.
                ConfigureLowPassFilters();

                EngageSettingsChangedNotify();                
            }
            catch (System.Exception E)
            {
                throw new System.Exception("AFM module initialization error.", E);
            }
        }

        #region Hardware Connections
        /// <summary>
        /// Returns false at once if the controller cannot connect. Otherwise any running scan is
        /// stopped, and then each stage communication object is connected when a stage is present.
        /// A stage failure disconnects everything already connected and returns false. Stage,
        /// tip-stage and optics self-tests only show messages and do not change the result. On
        /// success the scan is initialized and the piezo is zeroed.
        /// </summary>
        public bool Connect()
        {
            bool success = false;
            if (ControllerConnect())
            {
                success = true;
                {
                    try
                    {
                        // A scanner error while stopping is shown but does not abort the
                        // connection.
                        ScanStop();
                    }
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "Scanner Error");
                    }
                    if (HasStage)
                    {
                        #region Connect to Stage
                        Exception stageconx_e = null;
                        // Distinct makes sure a communication object mapped under several keys is
                        // connected only once.
                        foreach (var ic in m_stageComMap.Values.Distinct())
                        {
                            try
                            {
                                // Up to three attempts per object. An exception waits 5 s before
                                // the next attempt, and the third exception is rethrown to the
                                // outer catch. Trace: attempts 3→2, throw, sleep; 2→1, throw,
                                // sleep; 1→0, throw with attempts 0, rethrow. A plain false return
                                // retries immediately with no delay.
                                int attempts = 3;
                                var delay = TimeSpan.FromSeconds(5);
                                bool connected = false;
                                while (!connected && (attempts-- > 0))
                                {
                                    try
                                    {
                                        success = ic.Connect();
                                        connected = success;
                                    }
                                    catch (Exception ex)
                                    {
                                        if (attempts > 0)
                                            Thread.Sleep(delay);
                                        else
                                            throw ex;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The exception is kept so it can become the inner exception of
                                // the message shown in the abort branch.
                                stageconx_e = e;
                                success = false;
                            }
                            // The first failing object stops the loop, so later objects are not
                            // attempted.
                            if (!success)
                                break;
                        }

                        // Even when every communication object connected, the stage's own
                        // ConnectionValid check can still trigger the abort path.
                        if (!success || !m_stage.ConnectionValid()) //If we were unable to connect to the stage, we abort the configuration of the controller and stage.
                        {
                            #region Abort steps
                            try
                            {
                                foreach (var ic in m_stageComMap.Values.Distinct())
                                {
                                    if (ic.IsConnected())
                                    {
                                        ic.Disconnect();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Errors from the cleanup steps are combined with the original
                                // connection error through AggregateException, so no cause is
                                // lost.
                                if (null == stageconx_e) stageconx_e = e;
                                else stageconx_e = new AggregateException(stageconx_e, e);
                            }
                            try
                            {
                                ControllerDisconnect();
                            }
                            catch (Exception e)
                            {
                                if (null == stageconx_e) stageconx_e = e;
                                else stageconx_e = new AggregateException(stageconx_e, e);
                            }

                            Program.ShowErrorMessage(new System.Exception("Unable to verify stage connection.\nPlease check configuration and try again.",
                                                                          stageconx_e), "Stage Error");
                            return false;
                            #endregion
                        }

                        // Stage configuration is initialized only after the connection has been
                        // validated.
                        InitializeStageConfig();

                        if (!m_stage.Test())
                        {
                            Program.ShowErrorMessage(this.m_stage.GetLastError(), "Stage Error");
                        }

                        if (HasHeadStage && !HeadStage.Test())
                        {
                            Program.ShowErrorMessage(HeadStage.GetLastError(), "Tip-Stage Error");
                        }

                        if (HasOpticalFocus && !this.OpticalFocus.IsDisabled && !this.OpticalFocus.Test())
                        {
                            Program.ShowErrorMessage("Optical Focus motor could not initialize.", "Optics Motor Error");
                        }

                        NotifyStageInitialized(); //Call stage initialied handlers.
                        #endregion
                    }
                }

                if (success)
                {
                    // ScanInitialize and ZeroPiezo run only after the controller and any stage
                    // have connected.
                    Controller.ScanInitialize();
                    ZeroPiezo();
                }
                else
                {
                    ControllerDisconnect();
                    Program.ShowErrorMessage(String.Join("\r\n", m_stageComMap.Values.Distinct().Select<StageCom, string>(i => i.GetLastError()).Where(i => !string.IsNullOrWhiteSpace(i))), "Stage Error");
                }
            }
            return success;
        }

        /// <summary>
        /// The controller is disconnected first, and then every distinct stage communication object
        /// is disconnected if connected and disposed either way. The map is cleared and set to null
        /// in a finally block, so it is released even if a Disconnect throws. Controls are
        /// disabled, and one message whose title reflects which parts failed is shown.
        /// </summary>
        public override void Disconnect()
        {
            bool ctrlSuccess = ControllerDisconnect();
            bool stageSuccess = true;
            string stageErr = "";
            if (m_stageComMap != null)
            {
                try
                {
                    foreach (var ic in m_stageComMap.Values.Distinct())
                    {
                        if (ic.IsConnected())
                        {
                            // With &=, a single false return marks the stage result as failed
                            // while the remaining objects are still disconnected and disposed.
                            stageSuccess &= ic.Disconnect();
                        }
                        ic.Dispose();
                    }
                    if (!stageSuccess)
                    {
                        stageErr = String.Join("\r\n", m_stageComMap.Values.Distinct().Select<StageCom, string>(i => i.GetLastError()).Where(i => !string.IsNullOrWhiteSpace(i)));
                    }
                }
                finally
                {
                    m_stageComMap.Clear();
                    m_stageComMap = null;
                }
            }
            DoDisableControls(true);

            string errorMessage = "";
            if (!ctrlSuccess)
            {
                // The controller error text is read from TA6711, whatever controller type is
                // active.
                errorMessage += "Controller Error - " + this.TA6711.GetLastError() + "\r\n";
            }
            if (!stageSuccess)
            {
                errorMessage += "Stage Error - " + stageErr + "\r\n";
            }

            if (!(ctrlSuccess && stageSuccess))
            {
                string titleText = null;
                if (!ctrlSuccess && !stageSuccess)
                {
                    titleText = "Stage and Controller Errors";
                }
                else if (!stageSuccess)
                {
                    titleText = "Stage Error";
                }
                else
                {
                    titleText = "Controller Error";
                }
                Program.ShowErrorMessage(errorMessage, titleText);
            }
        }

        /// <summary>
        /// Connect is called only when not already connected, and success is decided by querying
        /// IsConnected again rather than by the Connect call itself.
        /// </summary>
        public override bool ControllerConnect()
        {
            if (!Controller.IsConnected())
            {
                Controller.Connect();
            }

            if (!Controller.IsConnected())
                return false;
            return true;
        }

        /// <summary>
        /// Fast force curves are disabled first. For any controller other than the Nanoscope
        /// interface, scanning is stopped, AC drive is turned off and the Z piezo is relaxed when
        /// one is fitted. The stage is disposed, and the method reports success in every case.
        /// </summary>
        public override bool ControllerDisconnect()
        {
            if (this.Controller is IFastForceCurveProvider)
            {
                ((IFastForceCurveProvider)this.Controller).Enabled = false;
            }

            if(!(this.Controller is HardwareInterfaceAFMNanoscope))
            {
                ScanStop();
                this.Controller.DriveACEnabled = false;
                if (Hardware.HasZPiezo) RelaxPiezo();
            }

            if(Stage != null)
            {
                Stage.Dispose();
            }

            return true;
        }

        public override bool ControllerConnected()
        {
            // The null check short-circuits, so no controller simply means not connected.
            return this.Controller != null && 
                this.Controller.IsConnected();
        }
        #endregion

        public override bool IsInitialized()
        {
            return this.Controller != null && Controller.IsConnected();
        }
        /// <summary>
        /// Settings are saved and all motors are stopped. For the tip stage, each axis is polled
        /// every 10 ms until it stops moving, so the position written under the TipStage registry
        /// key is where that axis came to rest. The base class deinitialization runs last.
        /// </summary>
        public override void DoDeinitializeHardware()
        {
            if (this.Controller != null)
            {
                this.Controller.SaveSettings();
            }

            if(this.HasStage)
            {
                this.Stage.Stop();
            }

            if(this.HasHeadStage)
            {
                this.HeadStage.Stop();
                while (HeadStage.IsMovingX())
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(10));
                }
                double xPos = this.HeadStage.GetPositionX();
                while (HeadStage.IsMovingY())
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(10));
                }
                double yPos = this.HeadStage.GetPositionY();

                using (RegistryKey key = global::Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\TipStage"))
                {
                    global::AnalysisStudio.Program.RegSet(key, "XPos", xPos);
                    global::AnalysisStudio.Program.RegSet(key, "YPos", yPos);
                }
            }

            if(this.HasOpticalFocus)
            {
                OpticalFocus.Stop();
            }
            base.DoDeinitializeHardware();
        }

        /// <summary>
        /// Escalates in three steps: join for up to 1 s, then Interrupt; join another 1 s, then
        /// Abort followed by a 0.5 s pause. The worst case is therefore about 2.5 s per thread. The
        /// caller must already have signalled the thread to exit, as Cleanup does with
        /// m_closeMeter.
        /// </summary>
        private void KillThreadNicely(Thread thread)
        {
            if (thread != null && thread.IsAlive)
            {
                if (!thread.Join(TimeSpan.FromSeconds(1))) thread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                if (!thread.Join(TimeSpan.FromSeconds(1)))
                {
                    thread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                }
            }
        }

        public override void Cleanup()
        {
            // Set before the joins so the meter threads can see it and return within the first
            // one-second join.
            m_closeMeter = true;
            
            KillThreadNicely(m_meterThread);
            KillThreadNicely(m_stageMeterThread);

            for (int i = 0; i < m_meterChannels.Length; ++i)
            {
                var x = m_meterChannels[i] as IDisposable;
                // AnalogInput instances are not disposed here, but every slot is set to null
                // either way.
                if ((null != x) && !(x is AnalogInput))
                    x.Dispose();
                m_meterChannels[i] = null;
            }


            if ((Stage != null) && (Stage != null))
            {
                Stage.Dispose();

            }
        }

        public override void RegistrySaveState()
        {
        }

        /// <summary>
        /// Waypoints load first, and sample registration loads only when that option exists. Errors
        /// are shown to the user rather than propagated.
        /// </summary>
        public override void RegistryRestoreState()
        {
            try
            {
                LoadWaypointsFromStorage();

                if (HasSampleRegOption)
                {
                    LoadSampleRegistration();
                }
            }
            catch (Exception E)
            {
                Program.ShowErrorMessage(E, "Error loading setup data.");
            }
        }
        #region Scanner control
        public void ScanUp()
        {
            // With ZIScanner active, both scanners are stopped, the controller steps a line, and
            // ZIScanner is reset and given the controller's LineIndex so both scanners point to
            // the same line. They are restarted only if scanning was on at entry, ZIScanner first,
            // in the same order ScanStart uses.
            if (this.ZIScanner.IsActive)
            {
                // The running state is captured before the stops so the restart decision reflects
                // the state on entry.
                bool isScanning = IsScanning;
                Controller.ScanStop();
                Controller.ScanUp();
                ZIScanner.ScanStop();
                ZIScanner.ScanReset();
                ZIScanner.LineIndex = Controller.LineIndex;

                if (isScanning)
                {
                    ZIScanner.ScanStart();
                    Controller.ScanStart();
                }
            }
            else
            {
                Controller.ScanUp();
            }
        }

        public void ScanDown()
        {
            if (this.ZIScanner.IsActive)
            {
                bool isScanning = IsScanning;
                Controller.ScanStop();
                Controller.ScanDown();
                ZIScanner.ScanStop();
                ZIScanner.ScanReset();
                ZIScanner.LineIndex = Controller.LineIndex;

                if (isScanning)
                {
                    ZIScanner.ScanStart();
                    Controller.ScanStart();
                }
            }
            else
            {
                Controller.ScanDown();
            }
        }

        public void ScanFrameUp()
        {
            // m_lineLock serializes frame changes with other code holding the same lock, and the
            // end-of-frame sensor is reset before the frame moves.
            lock (m_lineLock)
            {
                ResetEOFSensor();
                if (this.ZIScanner.IsActive)
                {
                    bool isScanning = IsScanning;
                    Controller.ScanStop();
                    Controller.ScanFrameUp();
                    ZIScanner.ScanStop();
                    ZIScanner.ScanReset();
                    ZIScanner.LineIndex = Controller.LineIndex;

                    if (isScanning)
                    {
                        ZIScanner.ScanStart();
                        Controller.ScanStart();
                    }
                }
                else
                {
                    Controller.ScanFrameUp();
                }
            }
        }

        public void ScanFrameDown() //For securing the Threading (One line change not multiple)
        {
            lock (m_lineLock)
            {
                ResetEOFSensor();
                if (this.ZIScanner.IsActive)
                {
                    bool isScanning = IsScanning;
                    Controller.ScanStop();
                    Controller.ScanFrameDown();
                    ZIScanner.ScanStop();
                    ZIScanner.ScanReset();
                    ZIScanner.LineIndex = Controller.LineIndex;

                    if (isScanning)
                    {
                        ZIScanner.ScanStart();
                        Controller.ScanStart();
                    }
                }
                else
                {
                    Controller.ScanFrameDown();
                }
            }
        }
        #endregion
        /// <summary>
        /// The scanner thread is created only while m_scanThread is null. Input channel
        /// notifications run on the caller's thread. The rest of the start sequence is queued to
        /// the thread pool, so this method returns before the controller has started. Errors in the
        /// queued part are shown rather than thrown; only a queueing failure or a synchronous error
        /// reaches the caller, wrapped as a 'ScanStart' error.
        /// </summary>
        public void ScanStart()
        {
            try
            {
                if (m_scanThread == null)
                {
                    m_scanThread = new Thread(ScanThread);
                    m_scanThread.IsBackground = true;
                    m_scanThread.Name = "Scanner";
                    m_scanThread.Start();
                }

				foreach(var c in Inputs)
				{
					// Every input's current data channel is re-announced so channel-dependent
					// setup matches before the new scan starts.
					input_DataChannelChanged(c, c.DataChannel);
				}

                if (!ThreadPool.QueueUserWorkItem((_) =>
                    {
                        try
                        {
                            // The handler is copied to a local before the null check so that an
                            // unsubscribe between the check and the call cannot make it null.
                            var preStartHandler = ScanPreStartEvent;
                            if (null != preStartHandler)
                                preStartHandler();
                            
                            if (this.IsHotSwapEnabled)
                            {
                                // In NanoIR acquisition with IR imaging on, a mode outside
                                // HotSwapExemptModes is temporarily forced to Contact. Otherwise,
                                // a mode coerced earlier is returned to RootAFMMode and the
                                // coerced flag is cleared.
                                if ((DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode) && rtDirector.NanoIR.IsIRImagingEnabled && !HotSwapExemptModes.Contains(this.AFMMode))
                                {
                                    CoerceAFMMode(AFMMode.Contact);
                                }
                                else if (IsAFMModeCoerced)
                                {
                                    SetAFMMode(RootAFMMode, force: false);
                                    IsAFMModeCoerced = false;
                                }
                            }

                            if (rtDirector.NanoIR.IsMirage)
                            {
                                // For Mirage systems the lock-in time constants are updated here,
                                // because ScanUpdate and ScanSetRate skip that step while a Mirage
                                // scan is stopped.
                                UpdateLockinTimeConstants();
                            }
                            ConfigTTLSync();
                            
                            if (this.ZIScanner.IsActive)
                            {
                                ZIScanner.LineIndex = Controller.LineIndex;
                                ZIScanner.ScanStart();
                            }
                            // Descrambled data is cleared just before the controller starts
                            // producing lines for the new scan.
                            Descrambler.ClearData();
                            Controller.ScanStart();
                            // m_scanning becomes true only after the controller has started, and
                            // ScanStartEvent fires after that.
                            m_scanning = true;
							ScanStartHandler handler = this.ScanStartEvent;
							if (null != handler)
								handler();
                        }
                        catch (Exception E)
                        {
                            Program.ShowErrorMessage(new Exception("'ScanStart.Async' error.", E), "Error");
                        }
                    }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception E)
            {
                throw new Exception("'ScanStart' error.", E);
            }

        }

        /// <summary>
        /// When true, ScanStop still stops the hardware but does not raise ScanStopEvent.
        /// ScanSetRate sets it around its internal stop and restart.
        /// </summary>
        public bool SuspendScanStopEvents { get; set; }
        public void ScanStop()
        {
            // Cleared before the hardware stop, so the flag already reads not-scanning while the
            // stop is in progress.
            m_scanning = false;
            Controller.ScanStop();
            if (this.ZIScanner.IsActive)
            {
                ZIScanner.ScanStop();
            }            
			ScanStopHandler handler = this.ScanStopEvent;
			if (!SuspendScanStopEvents && null != handler)
				handler();
        }

        public void ScanReset()
        {
            // After a reset, ZIScanner copies the controller's LineIndex so both scanners restart
            // from the same line.
            Controller.ScanReset();
            if (this.ZIScanner.IsActive)
            {
                ZIScanner.ScanReset();
                ZIScanner.LineIndex = this.Controller.LineIndex;
            }

            if (ScanResetEvent != null)
            {
                ScanResetEvent();
            }
        }

        /// <summary>
        /// Stores the geometry for later use by ScanMove and ScanSetRate, then forwards it to the
        /// controller as floats. m_scanSpeed is rate × 2 × |xMax − xMin|, for trace plus retrace.
        /// Example: rate 1, xMin 0, xMax 20 gives a speed of 40. ZIScanner resolution is always
        /// updated, but it is reset only when active. The update event reports the trace rate only.
        /// </summary>
        public void ScanUpdate(double traceScanRate, double retraceScanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            m_scanRate = traceScanRate; //Trace and Retrace scan rate should be the same
            m_scanResolution = new Point(resolutionX, resolutionY);
            m_xMin = xMin;
            m_xMax = xMax;
            m_yMin = yMin;
            m_yMax = yMax;
            m_scanSpeed = m_scanRate * 2 * Math.Abs(xMax - xMin);
            m_scanAngle = scanAngle;
            Controller.ScanUpdate((float)traceScanRate, (float)retraceScanRate, resolutionX, resolutionY, (float)xMin, (float)xMax, (float)yMin, (float)yMax, (float)scanAngle);

            // For Mirage systems, time constants are updated only while scanning; otherwise
            // ScanStart updates them when the next scan begins.
            if (!rtDirector.NanoIR.IsMirage || IsScanning)
            {
                UpdateLockinTimeConstants();
            }

            this.ZIScanner.ResolutionX = resolutionX;
            this.ZIScanner.ResolutionY = resolutionY;
            if (this.ZIScanner.IsActive)
            {
                ZIScanner.LineIndex = Controller.LineIndex;
                ZIScanner.ScanReset();
            }

            if (ScanUpdateEvent != null)
            {
                ScanUpdateEvent(traceScanRate, resolutionX, resolutionY, xMin, xMax, yMin, yMax, scanAngle);
            }
        }

        /// <summary>
        /// Does anything only while ZIScanner is active and a scan is running. It calls the
        /// scanners directly, not ScanStop and ScanStart, so m_scanning is left unchanged and no
        /// stop or start events fire. The descrambler is cleared between the stop and the restart.
        /// </summary>
        public void ScanSynchronize()
        {
            if (this.ZIScanner.IsActive && IsScanning)
            {
                this.Controller.ScanStop();
                this.ZIScanner.ScanStop();
                this.ZIScanner.LineIndex = this.Controller.LineIndex;
                this.Descrambler.ClearData();
                this.ZIScanner.ScanStart();
                this.Controller.ScanStart();
            }
        }

        public void ConfigTTLSync()
        {
            this.Controller.UpdateTTLPulse();
        }

        /// <summary>
        /// Uses the speed derived by the latest ScanUpdate or ScanSetRate.
        /// </summary>
        public void ScanMove(double x, double y)
        {
            ScanMove(x, y, m_scanSpeed);
        }

        /// <summary>
        /// A running scan is stopped through ScanStop, which raises the stop event unless
        /// suppressed. Z feedback is refreshed before the move is sent to the controller.
        /// </summary>
        public void ScanMove(double x, double y, double rate)
        {
            if (IsScanning)
            {
                ScanStop();
            }
            DoUpdateZFeedback();
            Controller.ScanMove(x, y, rate);
        }

        /// <summary>
        /// Speed is recomputed from the x range stored by ScanUpdate. When a scan is running with
        /// ZIScanner active, the scan is restarted so both scanners pick up the new rate. The
        /// update event reports the stored geometry with the new rate.
        /// </summary>
        public void ScanSetRate(double traceScanRate, double retraceScanRate)
        {
            m_scanRate = traceScanRate;
            m_scanSpeed = m_scanRate * 2 * Math.Abs(m_xMax - m_xMin);
            Controller.ScanSetRate(traceScanRate, retraceScanRate);

            if (!rtDirector.NanoIR.IsMirage || IsScanning)
            {
                UpdateLockinTimeConstants();
            }

            if (IsScanning && this.ZIScanner.IsActive)
            {
                // The previous suppression state is restored in finally, so an exception in
                // ScanStop cannot leave stop events permanently muted.
                bool prevState = this.SuspendScanStopEvents;
                try
                {
                    this.SuspendScanStopEvents = true;
                    this.ScanStop();
                }
                finally
                {
                    this.SuspendScanStopEvents = prevState;
                }
                // ScanStart raises ScanStartEvent from the thread pool even though the matching
                // stop event was suppressed.
                this.ScanStart();
            }

            if (ScanUpdateEvent != null)
            {
                ScanUpdateEvent(m_scanRate, m_scanResolution.X, m_scanResolution.Y, m_xMin, m_xMax, m_yMin, m_yMax, m_scanAngle);
            }
        }

        #region AFM Channel Interleave
        public void SetupChannelInterleave(string dataSignal, double primaryValue, double interleaveValue, double transitionPeriod)
        {
            this.Controller.SetupChannelInterleave(dataSignal, primaryValue, interleaveValue, transitionPeriod);
        }
        #endregion

        /// <summary>
        /// When no controller exists, the cached m_scanState is reported instead.
        /// </summary>
        public ScannerState ScanGetState()
        {
            if (this.Controller != null)
            {
                return this.Controller.State;
            }
            else
            {
                return m_scanState;
            }
        }

        #endregion 

        /// <summary>
        /// Runs an engage sequence without EngageProc: it checks the delayed-laser-pulse
        /// restriction, calibrates or clears deflection, sets up feedback, and raises the engaged
        /// and complete notifications. Unlike Engage, it never sets IsEngaged. On any failure
        /// ScanAfter is cleared and the exception is rethrown; IsEngaging is cleared on every exit.
        /// </summary>
        public void FalseEngage()
        {
            try
			{
				//Prevent AFM Modes which use extended/retracted to not prevent the laser from firing.
                if(ConfigFile<ConfigFileIR6455>.Config.Trig1DelayedLaserPulseEnabled && AFMMode != AFMMode.Contact)
                {
                    throw new Exception("The controller is configured to use the \"Delayed Laser Pulse\" option." +
                                        "\nThis setting prevents the use of any AFM mode except \"Contact\".");
                }
                
                //Set the engaging flag
				IsEngaging = true;

				//Move the stage z down before calibrating the deflection
				if (EngageSettings.CalibrateDeflection || !ConfigFile<ConfigFileHardware>.Config.AdminMode) //Always calibrate if not is admin mode.
				{
                    // The move is derived from the gap between 10.0 and the current height, scaled
                    // through the height channel into micro units. The absolute value means the
                    // relative move always has a positive sign. Example: height 4 gives
                    // deltaHeight 6, which is then scaled and made positive.
                    double deltaHeight = (10.0 - Controller.Height);
					double zMove = Math.Abs(ConfigFile<ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase).ScaleAndOffset(deltaHeight, Prefix.Micro));
					Stage.MoveRelativeZ(zMove);

					// The stage is polled every 50 ms so calibration starts only after the Z move
					// has finished.
					while (Stage.IsMovingZ())
					{
						Thread.Sleep(50);
					}

					//Calibrate deflection
                    Controller.CalibrateDeflection();

				}
				else
				{
					Controller.ClearDeflectionCalibration();
				}

                // The try/finally makes sure the fast-force-curve provider is re-enabled in
                // finally even if disabling it throws.
                bool isFFCMode = AFMMode.FFC == AFMMode;
                try
                {
                    //Engage 
                    if (isFFCMode && Controller is IFastForceCurveProvider)
                    {
                        ((IFastForceCurveProvider)Controller).Enabled = false;
                    }
                }
                finally
				{
					if (isFFCMode && Controller is IFastForceCurveProvider)
					{
                        var ffcCtrlr = (IFastForceCurveProvider)Controller;
                        if (ffcCtrlr.FeedbackRelative)
						{
							// With relative feedback, the setpoint is replaced by the engage delta
							// setpoint and announced before the provider is re-enabled.
							Setpoint = EngageSettings.DeltaSetpoint;
							FeedbackSetpointUpdatedNotify();
						}
                        ffcCtrlr.Enabled = true;
					}
					else
					{
                        Controller.FeedbackLimitMax = 10; //For feedback during engage operation.
					}
				}

                EngagedNotify();
                EngageCompleteNotify();
            }
            catch(Exception E)
            {
				EngageSettings.NanoTA.ScanAfter = false;
				IsEngaging = false;
				throw E;
            }
            finally { IsEngaging = false; }

		}

        /// <summary>
        /// Uses the current EngageSettings.
        /// </summary>
        public void Engage(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            Engage(EngageSettings, cxEvent, callback);
        }
        /// <summary>
        /// With no callback, the engage runs synchronously and exceptions reach the caller. With a
        /// callback, it runs on the thread pool and the callback receives the exception, or null on
        /// success. Exceptions thrown by the callback itself are shown, not rethrown.
        /// </summary>
        public void Engage(object settings, WaitHandle cxEvent, Action<Exception> callback)
        {
            if(null == callback)
            {
                Engage(settings, cxEvent);
                return;
            }
            if (!ThreadPool.QueueUserWorkItem((_) =>
                {
                    Exception ex = null;
                    try
                    {
                        Engage(settings, cxEvent);
                    }
                    catch(Exception E)
                    {
                        ex = E;
                    }
                    finally
                    {
                        try
                        {
                            callback(ex);
                        }
                        catch (Exception E2)
                        {
                            Program.ShowErrorMessage(E2, "Engage Notify Error");
                        }
                    }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }

        }

        /// <summary>
        /// After EngageProc, a cancel event already signalled (checked without blocking) leads to a
        /// withdraw instead of marking the tip engaged. On an exception, a withdraw is attempted,
        /// its own error is shown, and the original exception is rethrown. IsEngaging is cleared
        /// and EngageCompleteNotify raised on every path.
        /// </summary>
        public void Engage(object settings, WaitHandle cxEvent)
        {
            if (ConfigFile<ConfigFileIR6455>.Config.Trig1DelayedLaserPulseEnabled && AFMMode != AFMMode.Contact)
            {
                throw new Exception("The controller is configured to use the \"Delayed Laser Pulse\" option." +
                                    "\nThis setting prevents the use of any AFM mode except \"Contact\".");
            }
            IsEngaging = true;
            EngageBeginNotify();
            try
            {
                EngageProc(settings, cxEvent);
                if (cxEvent.WaitOne(0))
                {
                    Withdraw(null);
                }
                else
                {
                    IsEngaged = true;
                    EngagedNotify();
                }
            }
            catch (Exception E)
            {
                try
                {
                    Withdraw(null);
                }
                catch (Exception E2)
                {
                    Program.ShowErrorMessage(E2, "Withdraw Error 2");
                }
                throw E;
            }
            finally
            {
                try
                {
                    IsEngaging = false;
                    EngageCompleteNotify();
                }
                catch (Exception E2)
                {
                    Program.ShowErrorMessage(E2, "Engage Notify Error");
                }
            }
        }

        /// <summary>
        /// Without a callback, it runs WithdrawProc, restores a hot-swap-coerced mode, and always
        /// raises WithdrawnNotify. A notify error is thrown only when the procedure itself
        /// succeeded, so the procedure's error takes precedence. With a callback, the synchronous
        /// path is queued and its exception is passed to the callback. Every error leaving this
        /// method is wrapped once more as "An error occurred during withdraw."
        /// </summary>
        public void Withdraw(Action<Exception> callback = null)
        {
            try
            {
                if(callback == null)
                {
                    Exception lastErr = null;
                    try
                    {
                        WithdrawProc();
                        if (rtDirector.AFM.IsHotSwapEnabled && IsAFMModeCoerced)
                        {
                            SetAFMMode(RootAFMMode, force: false);
                            IsAFMModeCoerced = false;
                        }
                    }
                    catch (Exception E)
                    {
                        lastErr = E;
                        throw new Exception("Withdraw procedure error.", E);
                    }
                    finally
                    {
                        try
                        {
                            WithdrawnNotify();
                        }
                        catch (Exception E)
                        {
                            if (lastErr == null)
                                throw new Exception("Withdraw notify error.", E);
                        }
                    }
                }
                else
                {
                    if (!ThreadPool.QueueUserWorkItem((_) =>
                        {
                            Exception error_1 = null;
                            try
                            {
                                Withdraw();
                            }
                            catch (Exception E)
                            {
                                error_1 = E;
                            }
                            finally
                            {
                                try
                                {
                                    callback(error_1);
                                }
                                catch (Exception E)
                                {
                                    Program.ShowErrorMessage(E, "Withdraw Notify Error 2");
                                }
                            }
                    }))
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            catch (Exception E)
            {
                throw new Exception("An error occurred during withdraw.", E);
            }
        }

        /// <summary>
        /// Copies the setpoint, both gains and the input channel from the controller into
        /// m_feedbackConfig.
        /// </summary>
        public void SaveFeedbackConfig()
        {
            var ctrlrSettings = Controller.GetFeedbackConfig();
            m_feedbackConfig.Setpoint = ctrlrSettings.Setpoint;
            m_feedbackConfig.IGain = ctrlrSettings.IGain;
            m_feedbackConfig.PGain = ctrlrSettings.PGain;
            m_feedbackConfig.InputChannel = ctrlrSettings.InputChannel;
        }

        /// <summary>
        /// Applies the saved setpoint, announces it, and then pushes the Z feedback to the
        /// controller.
        /// </summary>
        public void RestoreFeedbackConfig()
        {
            Setpoint = m_feedbackConfig.Setpoint;
            FeedbackSetpointUpdatedNotify();
            DoUpdateZFeedback();
        }

        public bool WaitFeedbackStable(TimeSpan timeout, System.Threading.WaitHandle cancelEvent=null)
        {
            //Wait until the feedback status is stable or a timeout has elapsed. If cancelEvent is not null this should wait on that event instead.
            TimeSpan delay = TimeSpan.FromMilliseconds(50);
            int stability_count = 5; //Total samples will be stability_count+1
            DateTime deadline = DateTime.Now + timeout;
            // The filter is seeded with the current height. Because of the && short-circuit below,
            // it receives no samples until the first five polls have passed.
            var iir_Dif = new IIR_Dif(1, stability_count, Controller.Height);
            int nCount = 0;
            while(DateTime.Now < deadline)
            {
                if(cancelEvent == null)
                {
                    Thread.Sleep(delay);
                }
                else if(cancelEvent.WaitOne(delay))
                {
                    return false;
                }
                // nCount reaches 5 on the sixth poll, so stability is first tested after about 300
                // ms. Any timeout shorter than that always returns false. Stable means the filter
                // output for the latest height is below 0.01 in magnitude.
                if((nCount++ >= stability_count) && 0.01 > Math.Abs(iir_Dif.Tick(Controller.Height)))
                {
                    return true;
                }
            }
            // Reached when the deadline passes without a stable reading; cancellation returns
            // false earlier.
            return false;
        }
    }
}
