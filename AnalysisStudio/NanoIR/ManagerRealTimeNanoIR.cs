using Lorvovia.Ir6455Usb;
using AnalysisStudio.Document.Calibration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using Lorvovia.Stage;
using Lorvovia.Config;
using System.Numerics;
using Lorvovia.IRLaserCtrl;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Logger;
using System.Windows;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Real Time Manager class for new NanoIR software
    /// </summary>
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, Hyperspectral.IHyperProvider
    {
        /// <summary>
        /// The Director
        /// </summary>
        DirectorOfRealtimeManagement rtDirector;

        /// <summary>
        /// Event handler for when a RxCoAverage packet is successfully received.
        /// <para>provides: number of ACQ points, IR data packet, count of streams in packet, position of each stream relative to the packet, number of co-averages, packet channel number</para>  
        /// </summary>
        public event RxCoAverageDataHandler RxCoAverageData;
        /// <summary>
        /// Event handler to notify subscribers of arm acquisition occurrance
        /// </summary>
        public event IRACQBeginHandler IRACQBegin;
        /// <summary>
        /// Event handler to notify subscribers of cancel acquisition occurrance
        /// </summary>
        public event IRACQCancelledHandler IRACQCancelled;
        /// <summary>
        /// Event handler to notify subscribers of IR background collect status
        /// </summary>
        public event IRBackgroundChangedHandler IRBackgroundChanged;
        /// <summary>
        /// Event handler to notify subscribers when the laser has started
        /// </summary>
        public event IRLaserStartedHandler IRLaserStarted;
        /// <summary>
        /// Event handler to notify subscribers when the laser has stopped
        /// </summary>
        public event IRLaserStoppedHandler IRLaserStopped;
        /// <summary>
        /// Event handler to notify subscribers of IR Laser updated wavelength
        /// <para>Provides: Wavelength in inverse centimeters</para>
        /// </summary>
        public event IRLaserWavelengthChangedHandler IRLaserWavelengthChanged;
        /// <summary>
        /// Event handler to notify subscribers of IR Laser updated bandwidth
        /// </summary>
        public event EventHandler IRLaserBandwidthChanged;
        /// <summary>
        /// Event handler to notify subscribers that the pulse rate has changed.
        /// </summary>
        public event Action<double> IRLaserPulseRateChanged;

        /// <summary>
        /// Event hander for laser error event.
        /// </summary>
        public event EventHandler<IRLaserErrorEventArgs> IRLaserErrorDetected;

        /// <summary>
        /// Event to notify concerned subscribers that the beam steering subsystem is starting up.
        /// </summary>
        public event EventHandler<BeamSteeringStartupEventArgs> IRLaserBeamSteeringInitializing;

        /// <summary>
        /// Event to notify concerned subscribers that the beam steering subsystem has started up.
        /// </summary>
        public event EventHandler<BeamSteeringStartupEventArgs> IRLaserBeamSteeringInitialized;

        ManualResetEvent isIRLaserDisconnecting = new ManualResetEvent(false);

        /// <summary>
        /// Event to notify concerned subscribers that the probe source changed status (Error, Warmup, Ready)
        /// </summary>
        public event Action<ProbeSourceConfig> ProbeSourceStatusChanged;

        void ProbeSourceStatusChangedNotify(ProbeSourceConfig source)
        {
            ProbeSourceStatusChanged?.Invoke(source);
        }

        /// <summary>
        /// Event to notify concerned subscribers that the pulse parameters are no longer valid
        /// </summary>
        public event Action IRPulseParametersInvalidated;

        public void IRPulseParametersInvalidatedNotify()
        {
            IRPulseParametersInvalidated?.Invoke();
        }

        /// <summary>
        /// Event to notify concerned subscribers that the IR Laser startup status has changed (NotConnected, Initializing, Ready, Failed)
        /// </summary>
        public event EventHandler<IRLaserStartupEventArgs> IRLaserStartupStatusChanged;

        /// <summary>
        /// Event to notify subscribers that the Trig2 laser pulse enable state has changed.
        /// </summary>
        public event Action<bool> Trig2LaserPulseEnabledChanged;

        /// <summary>
        /// Event to notify subscribers that the Trig1 delayed laser pulse enable state has changed.
        /// </summary>
        public event Action<bool> Trig1DelayedLaserPulseEnableChanged;

        /// <summary>
        /// Event to notify subscribers that the alignment laser has started.
        /// </summary>
        public event Action AlignmentLaserStarted;

        /// <summary>
        /// Event to notify subscribers that the alignment laser has stopped.
        /// </summary>
        public event Action AlignmentLaserStopped;

        bool cancelAcq;

        bool pulseParamsSetOnce;

        bool mirageLaserFocusOffsetState;
        private object mirageLaserFocusLockObject = new object();

        int m_irNumPts = 1000;
        volatile int m_irCurPt;
        double m_irDeflGain = 1.0;

        /// <summary>
        /// Property to set channel used for mirror calibration
        /// </summary>
        public CoAverageChannel IRCalibrateMirrorChannel { get; set; } = CoAverageChannel.LockinChannel3;

        private ManualResetEvent cxEvent = new ManualResetEvent(false);
        private ManualResetEvent m_laserEmitChangeComplete = new ManualResetEvent(true);

        /// <summary>
        /// Signaled when a laser stop has been requested.
        /// </summary>
        public ManualResetEvent LaserStopRequested = new ManualResetEvent(true);

        ManualResetEvent probeSourceCxEvent = new ManualResetEvent(false);
        Dictionary<ProbeSourceConfig, ManualResetEvent> probeSourceInitComplete = new Dictionary<ProbeSourceConfig, ManualResetEvent>();

        /// <summary>
        /// The alignment laser control
        /// </summary>
        public AnalysisStudio.Hardware.AlignmentLaserControlBase AlignmentLaser;

        System.Windows.Forms.Timer m_alignLaserTimer = new System.Windows.Forms.Timer();

        double _wavenumber;
        
        /// <summary>
        /// Direct handle to the IR6455Usb hardware
        /// </summary>
        public Ir6455Usb IR6455 { get { return rtDirector.Hardware.IR6455; } }
        /// <summary>
        /// handle to the IR Laser control
        /// </summary>
        public ILaser IRLaser { get; private set; }
        /// <summary>
        /// handle to the IR Power meters
        /// </summary>
        public IRPowerMeterCtrl IRPowerMeter { get; private set; }
        /// <summary>
        /// handle to the IR detectors
        /// </summary>
        public IGainControl[] IRDetector { get; private set; }

        private HardwareInterfaceNanoIR HardwareInterface { get; set; }

        /// <summary>
        /// The providers
        /// </summary>
        
        public INanoIRProvider IRController { get { return HardwareInterface as INanoIRProvider; } }
        /// <summary>
        /// The provider for the coaverage trigger
        /// </summary>
        public IBoxcar BoxcarCoAverager { get { return HardwareInterface as IBoxcar; } }
        /// <summary>
        /// The provider for the laser control
        /// </summary>
        public ILaserControl LaserController { get { return this; } }
        /// <summary>
        /// The provider for the PLL
        /// </summary>
        public IPulseRatePLLProvider PLLController { get { return HardwareInterface as IPulseRatePLLProvider; } }

        /// <summary>
        /// Indicates that we're running with a Mirage system laser and controller.
        /// </summary>
        public bool IsMirage
        {
            get { return (SystemConfig.Mirage == Hardware.System); }
        }

        /// <summary>
        /// Use this to ascertain that Laser has warmed up and is ready for use.  If there has been an error with the IR subsystem
        /// or someone unknowingly starts using the provided IRLaser object directly before startup has completed, results will be unpredictable.
        /// </summary>
        public bool IsLaserReady
        {
            get { return HasBeamPathInitializedSuccessfully && HasIRLaserInitializedSuccessfully; }
        }

        bool IsBeamPathStartupComplete { get; set; }
        bool HasBeamPathInitializedSuccessfully { get; set; }

        /// <summary>
        /// If this is true, laser has completed its startup sequence successfully.  It should be safe to begin using IRLaser at once.
        /// </summary>
        public bool IsIRLaserStartupComplete { get; set; }

        bool HasIRLaserInitializedSuccessfully { get; set; }


        /// <summary>
        /// Indicates that the IR Laser system is in the process of shutting down (eg. IRLaser is about to be nullified).
        /// </summary>
        public bool IsIRLaserShuttingDown { get { return isIRLaserDisconnecting.WaitOne(0); } }

        /// <summary>
        /// Co-Averages performed in this manager; only updated after a call to DoUpdateHardware();
        /// </summary>
        public int IRCoAverages { get; private set; } = 1;

        /// <summary>
        /// Co-Averages for the dedicated imaging protion of the scan; for line scans ones dependent on 
        /// Lemming having a different subset of co-averages during those specific points only; we only have one mechanism
        /// so every datapoint will have the same number of co-averages regardless of what may be forced in Lemming.
        /// </summary>
        public int IRImagingCoAverages { get; set; } = 1;
        /// <summary>
        /// collection of channels to use for ACQ
        /// </summary>
        public AXDCollection<PlugInDataChain> IRDefaultChannels { get; set; } = new AXDCollection<PlugInDataChain>();
        
        private AnalysisStudio.Document.Calibration.IRBackground m_irBackground;

        bool _isIRImagingEnabled = false;
        
        /// <summary>
        /// Enable / Disable of laser pulsing whether we are in IR imaging or not... the only imaging mode is IR imaging...
        /// </summary>
        public bool IsIRImagingEnabled
        {
            get
            {
                return this._isIRImagingEnabled;
            }

            set
            {
                bool prev = this._isIRImagingEnabled;
                this._isIRImagingEnabled = value;
                if (Object.Equals(value, prev)) return; 
                ConfigLaserPulseSource();
            }
        }

        #region powermaximizer settings
        // Power Maximizer
        double m_powerMaximizerRefWavenumber = 1000.0;
        double m_powerMaximizerRefScale = 1.0;
        PlugInSmooth m_smooth = new PlugInSmooth();
        Document.Calibration.IRBackground m_irSmoothBackground = new Document.Calibration.IRBackground();


        /// <summary>
        /// Power maximizer attenuation in percent
        /// </summary>
        public double PowerMaxizerAttenuation { get; set; } = 100;
        #endregion

        double[][] m_fIRData = new double[6][];

        private Averager[] averager = new Averager[6];

        /// <summary>
        /// Retrieves the most recent ring down data.
        /// </summary>
        public double[] LastDeflectionRingdown { get; private set; }

        /// <summary>
        /// Time of last auto pulse tuning
        /// </summary>
        public DateTime LastAutoPulseTune { get; private set; } = DateTime.MinValue;

        double m_lastLaserPower;

        ManualResetEvent acqRun = new ManualResetEvent(false);
        ManualResetEvent acqComplete = new ManualResetEvent(true);

        System.Threading.Thread m_irAcqThread;
        SpectraConfiguration m_acquireConfig;
        bool irAcqThreadResetFlag;

        double[] rxPacketData;

        double m_tempFocusPos = -1;

        /// <summary>
        /// Constructor.
        /// <para>Sets Scan Title to "Scan".</para>
        /// <para>Flags to all default false (neither acquiring, collecting background, mirror is calibrating, focusing laser, or keeping raw IR data)</para>
        /// <para>HiRes Co-Average Trigger enabled set to default false.</para>
        /// <para>InitAlignLaserTimer called.</para>
        /// <para>PowerMaximizerHysteresisThreshold set to default to 0.1</para>
        /// <para>Co-Averages Log_2 set to default 0.</para>
        /// <para>Default channels loaded from the config file.</para>
        /// <para>Subscriptions established to the AbortRequest, AFMScanStart, and FinalizeInit events.</para>
        /// </summary>
        public ManagerRealTimeNanoIR (DirectorOfRealtimeManagement drtm)
        {
            rtDirector = drtm;
            Construct();
        }

        // finalizer
        ~ManagerRealTimeNanoIR()
        {
            RegistrySaveState();
        }

        private void Construct()
        {
            AcquisitionTitle = "Scan";
            IRAcquiring = false;
            IRCollectingBackground = false;
            IRCalibratingMirror = false;
            IRFocusLaser = false;
            IRKeepRawData = false;
            HRCoAvgTrigEnabled = false;
            CoaveragesLog2 = 0;
            PowerMaximizerHysteresisThreshold = 0.1;

            InitAlignLaserTimer();

            for (int i = 0; i < m_fIRData.Length; i++)
            {
                m_fIRData[i] = new double[0];
            }
            for (int i = 0; i < averager.Length; i++)
            {
                averager[i] = new Averager();
            }

            // Load default channels from config file
            ConfigFileIRChannels config = new ConfigFileIRChannels();

            config.LoadDefaultChannels();
            IRDefaultChannels = config.Channels;

			RegistryRestoreState();

            AbortRequest += new AbortRequestHandler(ManagerRealTime_AbortRequest);
            rtDirector.AFM.ScanStartEvent += new AnalysisStudio.AFM.ScanStartHandler(AFM_ScanStartEvent);
            rtDirector.FinalizeInit += new FinalizeInitHandler(rtDirector_FinalizeInit);

            IRLaserBeamSteeringInitializing += ManagerRealTimeNanoIR_IRLaserBeamSteeringInitializing;
            IRLaserBeamSteeringInitialized += ManagerRealTimeNanoIR_IRLaserBeamSteeringInitialized;
        }

        /// <summary>
        /// Cleanup; no action is taken here.
        /// </summary>
        public override void Cleanup()
        {
        }

        #region Load and Set Configurations
        /// <summary>
        /// IR config file saved in IR6455USB.dll
        /// </summary>
        public ConfigFileIR6455 IR6455Config
        {
            get { return Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config; }
        }
        #endregion

        public static bool IsIRAFMChannel(string channel)
        {
            switch (channel)
            {
                case "ringfreq":
                case "ringfreqamp":
                case "ringpeaktopeakamp":
                case "ringrmsamp":
                case "ringfreqrmsamp":
                case "ringdecay":
                case "respeakamp":
                    return true;
                default: break;
            }
            return false; ;
        }

        public override void RegistrySaveState()
        {
        }

        public override void RegistryRestoreState()
        {
        }

        private void InitIRPowerMeter()
        {
            DisposeIRPowerMeter();

            IRPowerMeter = new IRPowerMeterCtrl();
            IRPowerMeter.SetComPort(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.Port);
            IRPowerMeter.SetBaudRate(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.Baud);
            IRPowerMeter.SetParity(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.Parity);
            IRPowerMeter.SetDataBits(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.DataBits);
            IRPowerMeter.SetStopBits(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.StopBits);
            IRPowerMeter.SetHandshake(ConfigFile<ConfigFileHardware>.Config.PowerMeterPort.Handshake);
        }

        private void DisposeIRPowerMeter()
        {
            if (IRPowerMeter != null)
            {
                IRPowerMeter.Disconnect();
                IRPowerMeter.Dispose();
            }
            IRPowerMeter = null;


            if (IRDetector != null)
            {
                foreach (var disposableDetector in IRDetector.Where(item => item is IDisposable).Cast<IDisposable>())
                {
                    disposableDetector.Dispose();
                }

                IRDetector = null;
            }
        }

        private void InitIRLaser()
        {
            DisposeIRLaser();

            isIRLaserDisconnecting.Reset();

            IRLaser = ConfigFileLaser.CreateLaserInstance(ConfigFile<ConfigFileHardware>.Config.Laser);
            if (IRLaser == null) throw new Exception("Failed to initialize laser. Laser hardware may be improperly configured.");

            IRLaser.LaserCtrl.WavelengthUpdated += LaserCtrl_WavelengthUpdated;
            IRLaser.LaserCtrl.BandwidthChanged += LaserCtrl_BandwidthChanged;
            IRLaser.LaserCtrl.BeamSafetyEvent += IR_DivertBeam;

            IRLaser.LaserCtrl.ErrorDetected += LaserCtrl_ErrorDetected;
            IRLaser.LaserCtrl.LaserConnecting += LaserCtrl_LaserConnecting;
            IRLaser.LaserCtrl.LaserConnected += LaserCtrl_LaserConnected;
            IRLaser.LaserCtrl.LaserInitializing += LaserCtrl_LaserInitializing;
            IRLaser.LaserCtrl.LaserInitialized += LaserCtrl_LaserInitialized;

            IRLaser.LaserCtrl.EnableLogfile = ConfigFile<ConfigFileHardware>.Config.EnableIRLaserLogFile;

            if (IRLaser.LaserCtrl is IRLaserCtrlDirectDrive)
            {
                ((IRLaserCtrlDirectDrive)IRLaser.LaserCtrl).IR6455 = this.IR6455;
            }

            try
            {
                IRLaser.LaserCtrl.LoadLaserConfigFile(Program.FilePath("IRLaser.config"));
                if (string.IsNullOrWhiteSpace(ConfigFile<ConfigFileHardware>.Config.LaserName))
                {
                    IRLaser.LaserCtrl.SelectLaser(ConfigFile<ConfigFileHardware>.Config.Laser);
                }
                else
                {
                    IRLaser.LaserCtrl.SelectLaser(ConfigFile<ConfigFileHardware>.Config.LaserName);
                }
            }
            catch (Exception exCfg)
            {
                Program.ShowErrorMessage(exCfg, "Laser Configuration Error");
            }

            string focusOffsetKeyname = ConfigFile<ConfigFileHardware>.Config.FocusOffsetRegKeyString;
            IRLaser.LaserCtrl.RegistryRestoreFocusOffsets(focusOffsetKeyname);

            var LaserSerialCom = IRLaser.LaserCtrl as ISerialCom;
            if (LaserSerialCom != null)
            {
                LaserSerialCom.Port = ConfigFile<ConfigFileHardware>.Config.LaserPort.Port;
                LaserSerialCom.Baud = ConfigFile<ConfigFileHardware>.Config.LaserPort.Baud;
                LaserSerialCom.Parity = ConfigFile<ConfigFileHardware>.Config.LaserPort.Parity;
                LaserSerialCom.DataBits = ConfigFile<ConfigFileHardware>.Config.LaserPort.DataBits;
                LaserSerialCom.StopBits = ConfigFile<ConfigFileHardware>.Config.LaserPort.StopBits;
                LaserSerialCom.Handshake = ConfigFile<ConfigFileHardware>.Config.LaserPort.Handshake;
            }

            try
            {
                IRLaser.LaserCtrl.LoadMirrorCalibration(Program.FilePath("MirrorCalibration.tbl"));
            }
            catch (Exception exMirrorCalib)
            {
                Program.ShowErrorMessage(exMirrorCalib, "Mirror Calibration Error");
            }
            
            try
            {
                IRLaser.LaserCtrl.LoadFocusCalibration(Program.FilePath("FocusCalibration.tbl"));
            }
            catch (Exception exFocCalib)
            {
                Program.ShowErrorMessage(exFocCalib, "Focus Calibration Error");
            }
            
            try
            {
                IRLaser.LaserCtrl.LoadFocusXAxisCalibration(Program.FilePath("FocusAxisCalibration.tbl"));
            }
            catch (Exception exFocXAxisCalib)
            {
                Program.ShowErrorMessage(exFocXAxisCalib, "X-Axis Focus Calibration Error");
            }
        }

        EventWaitHandle rxPacketComplete = new ManualResetEvent(false);
        List<INanoIRConsumer> dataTargets = new List<INanoIRConsumer>();

        void DisposeIRLaser()
        {
            IsBeamPathStartupComplete = false;
            HasBeamPathInitializedSuccessfully = false;
            IsIRLaserStartupComplete = false;
            HasIRLaserInitializedSuccessfully = false;

            try
            {
                if (IRLaser != null && IRLaser.IsConnected)
                {
                    isIRLaserDisconnecting.Set();
                    IRLaser.LaserCtrl.DeinitPark();
                    IRLaser.Disconnect();
                }
            }
            finally
            {
                if (IRLaser != null && IRLaser.LaserCtrl != null)
                {
                    IRLaser.LaserCtrl.BeamSafetyEvent -= IR_DivertBeam;
                    IRLaser.LaserCtrl.WavelengthUpdated -= LaserCtrl_WavelengthUpdated;
                    IRLaser.LaserCtrl.ErrorDetected -= LaserCtrl_ErrorDetected;
                    IRLaser.LaserCtrl.LaserInitializing -= LaserCtrl_LaserInitializing;
                    IRLaser.LaserCtrl.LaserInitialized -= LaserCtrl_LaserInitialized;

                    string focusOffsetKeyname = ConfigFile<ConfigFileHardware>.Config.FocusOffsetRegKeyString;
                    IRLaser.LaserCtrl.RegistrySaveFocusOffsets(focusOffsetKeyname);
                    IRLaser.LaserCtrl.Dispose();
                }
                IRLaser = null;
            }
        }

        void InitProbeSources()
        {
            try
            {
                // get list of probe configs that possess SHG source objects.
                var sources = ConfigFile<ConfigFileHardware>.Config.probeSources;
                if (sources == null || !sources.Any(item => item.IsEnabled)) return;

                // initialize probe sources
                probeSourceCxEvent.Reset();
                probeSourceInitComplete.Clear();
                foreach (var pscfg in sources.Where(item => item.IsEnabled))
                {
                    probeSourceInitComplete.Add(pscfg, new ManualResetEvent(false));
                    pscfg.Start(probeSourceCxEvent,
                        (cfg, status, err) =>
                            {
                                try
                                {
                                    ProbeSourceStatusChangedNotify(cfg as ProbeSourceConfig);
                                }
                                catch (Exception ex)
                                {
                                    err = (err == null)
                                        ? ex
                                        : new AggregateException(err, ex);
                                }
                                finally
                                {
                                    try { probeSourceInitComplete[cfg as ProbeSourceConfig].Set(); }
                                    catch (Exception ex)
                                    {
                                        err = (err == null)
                                            ? ex
                                            : new AggregateException(err, ex);
                                    }

                                    if (err != null) Program.ShowErrorMessage(err, "Probe Source Error");
                                }
                            });
                    ProbeSourceStatusChangedNotify(pscfg);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error initializing probe sources.", ex);
            }
        }

        void DisposeProbeSources()
        {
            try
            {
                // get list of probe configs that possess SHG source objects.
                var sources = ConfigFile<ConfigFileHardware>.Config.probeSources;
                if (sources == null) return;

                // wait for probe sources to complete startup
                probeSourceCxEvent.Set();
                if (probeSourceInitComplete.Any())
                {
                    var waitObjs = probeSourceInitComplete.Values.ToArray();
                    if (!WaitHandle.WaitAll(waitObjs, TimeSpan.FromSeconds(10)))
                        throw new Exception("Timeout waiting for probe laser configuration to complete.");
                }
                probeSourceInitComplete.Clear();

                // deinitialize probe sources
                foreach (var pscfg in sources.Where(item => item.IsEnabled && !item.IsTestMode)) pscfg.Stop();
            }
            catch (Exception ex)
            {
                throw new Exception("Error deinitializing probe sources.", ex);
            }
        }

        #region Laser Startup/Shutdown Status Management Code

        void LaserStartupStatusNotify()
        {
            bool ready = IsLaserReady;
            bool warmingUp = (!ready && (!IsIRLaserStartupComplete || !IsBeamPathStartupComplete));
            bool failed = (!ready && !warmingUp);

            var eventArgs = new IRLaserStartupEventArgs(IRLaserStartupEventArgs.StartupStatus.Uninitialized);
            if (ready)
            {
                eventArgs = new IRLaserStartupEventArgs(IRLaserStartupEventArgs.StartupStatus.Ready);
            }
            else if (warmingUp)
            {
                eventArgs = new IRLaserStartupEventArgs(IRLaserStartupEventArgs.StartupStatus.WarmingUp);
            }
            else if (failed)
            {
                eventArgs = new IRLaserStartupEventArgs(IRLaserStartupEventArgs.StartupStatus.Failed);
            }

            IRLaserStartupStatusChanged?.Invoke(this, eventArgs);
        }

        #endregion

        public override void Initialize()
        {
            if (!ControllerConnect()) throw new Exception ("Error establishing connection to IR RTM.");
        }

        public override void LoadHardwareConfig()
        {
            try
            {
                // Initialize the Hardware Interface.
                if (ConfigFile<ConfigFileHardware>.Config.Controller == ControllerConfig.IR6455)
                {
                    HardwareInterface = new HardwareInterfaceNanoIR6455(IR6455);
                    foreach (HardwareInterfaceNanoIR6455.LockinCore core in (HardwareInterfaceNanoIR6455.LockinCore[])Enum.GetValues(typeof(HardwareInterfaceNanoIR6455.LockinCore)))
                    {
                        (HardwareInterface as HardwareInterfaceNanoIR6455).ConfigureLockin(core);
                    }
                }
                else throw new NotSupportedException("NanoIR is only supported by the IR6455 controller.");

                // load hardware settings...
                InitIRLaser();
                InitIRPowerMeter();

                // apply hardware config settings
                if (IsInitialized()) DoUpdateHardware();
            }
            catch (Exception ex)
            {
                throw new Exception("Error initializing NanoIR module.", ex);
            }
        }

        public override void Connect()
        {
            if (!ControllerConnect()) throw new Exception("Error establishing connection to IR RTM.");
        }
        public override void Disconnect()
        {
            ControllerDisconnect();
            DoDisableControls(true);
        }
        public override bool IsInitialized()
        {
            return ControllerConnected();
        }

        public override bool ControllerConnected()
        {
            return (HardwareInterface != null) && HardwareInterface.IsConnected;
        }

        /// <summary>
        /// Establishes connection to the IR Hardware
        /// </summary>
        public override bool ControllerConnect()
        {
            try
            {
                cxEvent.Reset();
                HardwareInterface.Connect();
                IRInitializePowerMeters();
                InitProbeSources();


                try
                {
                    IRLaser.Connect((ex) =>
                    {
                        if (ex != null)
                        {
                            Program.ShowErrorMessage(ex, "Laser Error");
                        }
                    });
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Laser Error");
                }

                IRLaserBeamSteeringInitializing?.Invoke(this, new BeamSteeringStartupEventArgs());
                Exception startupEx = null;
                try
                {
                    InitializeAlignmentLaser();
                }
                catch(Exception ex)
                {
                    startupEx = ex;
                }
                IRLaserBeamSteeringInitialized?.Invoke(this, new BeamSteeringStartupEventArgs() { StartupSuccessful = (startupEx == null) });
                if (startupEx != null) throw startupEx;

                return true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Initialization Error");
            }
            return false;
        }

        /// <summary>
        /// Stops laser operation and closes IRcom instance.
        /// </summary>
        public override bool ControllerDisconnect()
        {
            var errlist = new List<Exception>();

            try
            {
                try
                {
                    if (ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5) && HardwareInterface is IAnalogPulseRateProvider)
                    {
                        (HardwareInterface as IAnalogPulseRateProvider).Enabled = false; // set output socket value to 0
                    }
                }
                catch (Exception dacEx) { errlist.Add(new Exception("Error clearing DAC5.", dacEx)); }

                // disconnect from the hardware interface
                try
                {
                    HardwareInterface.Disconnect();
                    HardwareInterface = null;
                }
                catch (Exception detectorEx) { errlist.Add(new Exception("NanoIR hardware interface error.", detectorEx)); }

                // dispose detector
                try
                {
                    DisposeIRPowerMeter();
                }
                catch (Exception detectorEx) { errlist.Add(new Exception("Power meter error.", detectorEx)); }

                // dispose probe sources
                try
                {
                    DisposeProbeSources();
                }
                catch (Exception probeSourceEx) { errlist.Add(new Exception("Probe source error.", probeSourceEx)); }

                // dispose laser
                try
                {
                    DisposeIRLaser();
                }
                catch (Exception laserEx) { errlist.Add(new Exception("IR laser error.", laserEx)); }

                try
                {
                    DeinitializeAlignmentLaser();
                }
                catch (Exception alignEx) { errlist.Add(new Exception("Error clearing alignment laser", alignEx)); }

                // process errors
                if (errlist.Any()) throw errlist.Count > 1 ? new AggregateException(errlist) : errlist.First();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "RTM Dispose Error");
            }
            return true;
        }

        public override void DoDeinitializeHardware()
        {
            // IR6455 -------------------
            IR6455.DisarmCoAverager();

            TurnOffAlignmentLaser(null, null);
            IRStopLaser(true);

            base.DoDeinitializeHardware();
        }

        private void LoadMirageHardwareSettings()
        {
            try
            {
                if (!IsMirage) return;
                if (rtDirector.Hardware.Lockin == null) return;
                if (ConfigFile<ConfigFileMirage>.Config.Hardware == null) return;

                string zurichConfigFName = ConfigFile<ConfigFileMirage>.Config.Hardware.strZurichConfigFilename;
                if (string.IsNullOrWhiteSpace(zurichConfigFName)) return;
                string zurichConfigFile = Program.FilePath(zurichConfigFName);

                rtDirector.Hardware.Lockin.LoadConfigurationFile(zurichConfigFile);
            }
            catch (Exception ex) { throw new Exception("Error loading system settings.", ex); }
        }

    }
}
