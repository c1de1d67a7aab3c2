/*
 * Coordinates an AFM instrument in real time: it holds scan, feedback, stage, meter and accessory
 * state and forwards most settings to the hardware interface held in Controller. The constructor
 * takes the IR6455 and TA6711 hardware from the director, builds the Zurich scanner and channel
 * descrambler, fills the meter slots with defaults and then restores saved state and hooks the
 * enable, disable and FinalizeInit events. Many properties read or write Controller directly, so
 * it must be assigned before they are used. Absolute locations combine the stage position, passed
 * through the sample-registration transform, with the scan position or scan extents. Environmental
 * chamber changes reload calibration tables, reset stage ranges, can move the stage and persist
 * the result, either inline or on a thread-pool worker.
 */
using Lorvovia;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using Lorvovia.Zurich;
using AnalysisStudio.AFM;
using AnalysisStudio.Video;
using nanoTA6711Serial;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Config;

namespace AnalysisStudio.AFM
{
    public partial class ManagerRealTimeAFM : ManagerRealTime
    {
        #region Initialization

        /// <summary>
        /// Supplies the hardware objects read in the constructor, the FinalizeInit event, and the
        /// AFM stage and IR laser used when switching the environmental chamber.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        private System.Timers.Timer piezoSaverTimer = new System.Timers.Timer();
        /// <summary>
        /// Volatile so that a stop request written on one thread is seen by the timer code running
        /// on another.
        /// </summary>
        private volatile bool piezoSaverTimer_requestStop = false;
        private Dictionary<string, StageCom> m_stageComMap;
        private StagePositioner m_stage;
        private StagePositioner m_headStage;
        private double cachedStageZAxisStartPosition;
        private double cachedOpticalFocusStartPosition;
        private List<Waypoint> waypoints;
        private StageLogFile stagePositionLog = new StageLogFile();

        // This variable is public for now since we don't have another way of forcing an update
        public bool TmpDoForceAFMModeUpdate = false;

        /// <summary>
        /// Field initializers run before this body, so the meter arrays already hold
        /// MaxAFMMeterInputs slots when the loop below walks them.
        /// </summary>
        public ManagerRealTimeAFM(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            IR6455 = this.rtDirector.Hardware.IR6455;
            TA6711 = this.rtDirector.Hardware.TA6711;
            ZIScanner = new ZurichScanner();
            Descrambler = new CompoundChannelDescrambler();
            CAFMSampleScalar = 1.0;
            EnvChamberState = EnvironChamber.None;

            // Each of the four meter slots starts on the disabled channel, drawn in black, showing
            // "0.0 v" with two significant digits and no range limits.
            for (int i = 0; i < m_meterData.Length; i++)
            {
                m_meterChannels[i] = DataChannel.DisabledChannel.DataSignal;
                m_meterColors[i] = Color.Black;
                m_meterData[i] = new DataValue();
                m_meterData[i].Metric = Metric.Base;
                m_meterData[i].String = String.Format("0.0 v");
                m_meterData[i].SignificantDigits = 2;
                m_meterData[i].ShowAllSigDigits = true;
                m_meterData[i].RangeMin = double.NegativeInfinity;
                m_meterData[i].RangeMax = double.PositiveInfinity;
            }

            // Configure the EOF values
            ResetEOFSensor();

            // The scan and drift positions both start at the origin; MeterScanXLoc and
            // MeterDriftXLoc report these fields.
            m_scanPosition.X = 0.0;
            m_scanPosition.Y = 0.0;

            m_driftPosition.X = 0.0;
            m_driftPosition.Y = 0.0;

            // AC mode board doesn't have z piezo
            if( Hardware.HasZPiezo )
            {
                // The timer is only set up here when the hardware has a Z piezo, but IsEngaging
                // still calls StopPiezoSaverTimer on every system.
                InitPiezoSaverTimer();
            }

            // Runs after all the defaults above are assigned, so any value it restores replaces
            // the default.
            RegistryRestoreState();

            EnableControls += new EnableControlsHandler(AFM_EnableControls);
            DisableControls += new DisableControlsHandler(AFM_DisableControls);

            // Defers the rest of the setup to the director's FinalizeInit event, which fires after
            // this constructor has returned.
            rtDirector.FinalizeInit += new FinalizeInitHandler(rtDirector_FinalizeInit);
        }

        /// <summary>
        /// Stores the API in ZI and hands the same object to the scanner in a single expression.
        /// </summary>
        public void LoadHardware(ZurichAPI zi)
        {
            ZIScanner.LoadHardware(ZI = zi);
        }

        /// <summary>
        /// Takes the cutoff and slope from the IR6455 configuration on every call, so a changed
        /// configuration takes effect the next time this runs.
        /// </summary>
        public void ConfigureLowPassFilters()
        {
            Controller.ConfigureLowPassFilters(ConfigFile<ConfigFileIR6455>.Config.LowPass.Cutoff, ConfigFile<ConfigFileIR6455>.Config.LowPass.Slope);
        }

        #endregion

        #region Member Properties

        // The following properties provide access to objects accessible via RTM's parent object.

        public HardwareInterfaceAFM Controller { get; private set; }

        public ConfigFileVideo VideoConfig => ConfigFile<ConfigFileVideo>.Config;
        private nanoTA6711SerialPort TA6711 { get; set; }
        private Ir6455Usb IR6455 { get; set; }
        private ZurichAPI ZI { get; set; }
        private ZurichScanner ZIScanner { get; set; }
        private CompoundChannelDescrambler Descrambler { get; set; }
        private CoordinatorAFMMode AFMModeValidator { get; set; }

        /// <summary>
        /// The getter always asks Controller; no copy of the mode is kept in this class.
        /// </summary>
        public AFMMode AFMMode
        {
            get
            {
                return Controller.AFMMode;
            }
            set
            {
                // Captured before the write so the change test below compares the old mode with
                // the new one.
                AFMMode afmModeOld = Controller.AFMMode;

                Controller.AFMMode = value;

                // Example: assigning Tapping while already in Tapping only writes the controller;
                // nothing is notified or saved unless TmpDoForceAFMModeUpdate was set beforehand.
                if( afmModeOld != value || TmpDoForceAFMModeUpdate )
                {
                    AFMModeUpdatedNotify(value);

                    // Save the AFM mode for the next application load
                    try
                    {
                        ConfigFile<ConfigFileHardware>.Config.AFMMode = value;
                        ConfigFile<ConfigFileHardware>.Serialize();
                    }
                    catch( Exception )
                    {
                        // A save failure only warns; the mode stays applied on the controller and
                        // listeners have already been notified.
                        Program.ShowWarningMessage("Failed to serialize AFM mode", "Configuration Error");
                    }

                    // Cleared after the try block, so a forced update happens once even when
                    // saving fails.
                    TmpDoForceAFMModeUpdate = false;
                }
            }
        }

        /// <summary>
        /// Seven modes count as modulating; every other mode, including any added later, reports
        /// false.
        /// </summary>
        public bool IsModulatingMode
        {
            get
            {
                switch( AFMMode )
                {
                    case AFMMode.Tapping:
                    case AFMMode.TapAFMIR:
                    case AFMMode.ForceMod:
                    case AFMMode.SurfaceSenseAFMIR:
                    case AFMMode.AuxMod:
                    case AFMMode.LCR:
                    case AFMMode.FFC:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsTappingMode
        {
            get
            {
                // Read once into a local so both comparisons test the same value rather than
                // querying Controller twice.
                AFMMode afm = AFMMode;
                return ( afm == AFMMode.Tapping ) || ( afm == AFMMode.TapAFMIR );
            }
        }

        /// <summary>
        /// Channel name used as the feedback input in tapping modes; ContactFeedbackInput below is
        /// used for all other modes.
        /// </summary>
        public string ACFeedbackInput => "amplitude1";

        public string ContactFeedbackInput => "deflection";

        public DataChannel FeedbackInputChannel
        {
            get
            {
                string name = IsTappingMode ? ACFeedbackInput : ContactFeedbackInput;
                // The lookup ignores case, so the name matches however the channel is spelled in
                // the data-channel configuration.
                return ConfigFile<ConfigFileDataChannels>.Config.GetChannel(name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public ConfigFileEngage EngageSettings => ConfigFile<ConfigFileEngage>.Config;

        private ConfigFileStage m_stageConfig = new ConfigFileStage();

        /// <summary>
        /// On AFM3D systems AFM.config is deserialized on every read. If it loads, the result
        /// depends only on the automation and XYZ stage flags and ignores HasMotorStage. If it
        /// throws, the error is swallowed and the motor-stage flag decides.
        /// </summary>
        public bool HasStage
        {
            get
            {
                if( Hardware.System == SystemConfig.AFM3D )
                {
                    try
                    {
                        ConfigFileAFMAutomation config = ConfigFileAFMAutomation.Deserialize(Program.FilePath("AFM.config"));
                        return config.AutomationEnabled && config.ImageMapping.XYZStage;
                    }
                    catch
                    {
                    }
                }
                return Hardware.HasMotorStage;
            }
        }

        private StagePosition m_stagePosition = new StagePosition();

        public StagePosition StagePosition { get { return m_stagePosition; } }

        public ConfigFileStage StageConfig { get { return m_stageConfig; } }

        public StagePositioner Stage { get { return m_stage; } }

        public bool HasHeadStage => HeadStage != null;

        public StagePositioner HeadStage { get { return m_headStage; } }

        public bool HasOpticalFocus => OpticalFocus != null;

        public StageAxis OpticalFocus { get; private set; }

        public bool SynchronizeOpticalFocusToSample { get; set; }

        // This structure stores the waypoints, but it is up to the RealtimeManager to manage the list
        public List<Waypoint> Waypoints
        {
            get
            {
                return waypoints;
            }
            set
            {
                // Storage is written only when the whole list is assigned; adding to or removing
                // from the returned list does not write it.
                waypoints = value;
                WriteWaypointsToStorage();
            }
        }

        // This structure stores a list of scan thumbnail panels.
        private List<ControlPanelScanThumbnail> inputList = new List<ControlPanelScanThumbnail>();
        public List<ControlPanelScanThumbnail> Inputs => inputList;

        #endregion


        #region AFM Requests

        // This dictionary holds cached image data for a given label
        private Dictionary<string, AFMImageCache> cachedImageData = new Dictionary<string, AFMImageCache>();
        private object cachedImageLock = new object();
        private List<AFMChannelView> cachedViews = new List<AFMChannelView>();
        private List<AFMChannelSettings> cachedSettings = new List<AFMChannelSettings>();
        private PlotFactory2D plotFactory = new PlotFactory2D();
        /// <summary>
        /// Plane fitting is the default fit for captured AFM images.
        /// </summary>
        private AFMCaptureFit m_afmDefaultCaptureFit = AFMCaptureFit.PLANEFIT;

        private ScanPosition m_scanPosition = new ScanPosition();
        /// <summary>
        /// Starts stopped; IsSuspended compares against this state.
        /// </summary>
        private ScannerState m_scanState = ScannerState.SCANNER_STOPPED;
        private double m_scanRate = 1.0;
        private double m_scanSpeed = 1.0;
        private double m_xMin;
        private double m_yMin;
        /// <summary>
        /// Extents default to 0..1, so before any scan is configured the image centre works out to
        /// 0.5 on each axis.
        /// </summary>
        private double m_xMax = 1.0;
        private double m_yMax = 1.0;
        private double m_scanAngle;
        private Point m_scanResolution = new Point(0, 0);
        private FeedbackConfiguration m_feedbackConfig = new FeedbackConfiguration();

        private double m_setpoint;
        private double m_igain;
        private double m_pgain;
        private double m_freeAirDeflection;

        /// <summary>
        /// Nanoscope controllers report 0.0 here because they manage their own rate; other
        /// controllers return the stored rate.
        /// </summary>
        public double ScanRate
        {
            get
            {
                if( Controller is HardwareInterfaceAFMNanoscope )
                    return 0.0;
                return m_scanRate;
            }
        }


        public int ScanResolutionX => m_scanResolution.X;

        public int ScanResolutionY => m_scanResolution.Y;


        /// <summary>
        /// For Nanoscope controllers the angle is read live from the controller, and the stored
        /// m_scanAngle is ignored.
        /// </summary>
        public double ScanAngle
        {
            get
            {
                if( Controller is HardwareInterfaceAFMNanoscope )
                    return ((HardwareInterfaceAFMNanoscope)Controller).ScanAngle;
                return m_scanAngle;
            }
        }

        /// <summary>
        /// Assumes each line period at the scan rate covers both trace and retrace, so one pass
        /// takes half the period. Example: 1 line/s and 256 pixels gives 0.5 / 256 ≈ 1.95 ms per
        /// pixel. It uses m_scanRate directly, even on a Nanoscope, and a zero rate or resolution
        /// yields infinity.
        /// </summary>
        public double PixelDurationSec
        {
            get
            {
                double scanRateLinesPerSec = m_scanRate;
                int pixelsPerLine = m_scanResolution.X;
                return ( 1.0 / 2.0 ) / ( scanRateLinesPerSec * pixelsPerLine );
            }
        }

		public ScannerState ScanState => m_scanState;

        public bool CanInterleave => Controller.CanInterleave;

        public InterleaveMode InterleaveMode
        {
            get
            {
                return Controller.InterleaveMode;
            }
            set
            {
                // Applies to any mode other than KPFM, even when the mode is not changing, and
                // zeroes the controller's sample bias whenever it is non-zero.
                if( !InterleaveMode.KPFM.Equals(value) && Controller is IKPFMProvider)
                {
                    IKPFMProvider _kpfmController = (Controller as IKPFMProvider);
                    if ( _kpfmController != null && _kpfmController.SampleBias != 0.0 )
                        _kpfmController.SampleBias = 0.0;
                }

                if( ZIScanner.IsActive )
                {
                    bool useInterleave = ( InterleaveMode.None != value );
                    // A restart is only done when the controller mode or the scanner's interleave
                    // flag actually differs, which avoids interrupting a running scan for a no-op
                    // assignment.
                    if( ( Controller.InterleaveMode != value ) || ( ZIScanner.Interleaved != useInterleave ) )
                    {
						bool wasScanning = IsScanning;

                        // Visit the Controller
                        Controller.ScanStop();
                        // Both scanners are stopped before either one changes, with the controller
                        // first and the Zurich scanner second.
                        Controller.InterleaveMode = value;

                        // Visit the ZIScanner
                        ZIScanner.Interleaved = useInterleave;
                        ZIScanner.ScanStop();
                        // Copying the controller's line index keeps the Zurich scanner aligned on
                        // the same line when the scan resumes.
                        ZIScanner.LineIndex = Controller.LineIndex;
                        ZIScanner.ScanReset();

                        if( wasScanning )
						{
							// Descrambler data gathered before the switch is discarded before
							// restarting. The Zurich scanner is started before the controller,
							// which is the reverse of the stop order.
							Descrambler.ClearData();
                            ZIScanner.ScanStart();
                            Controller.ScanStart();
                        }
                    }
                }
                else
                {
                    Controller.InterleaveMode = value;
                }

                // Listeners are notified on every assignment, including when nothing changed.
                InterleaveModeChangedNotify(value);
            }
        }

        /// <summary>
        /// The controller works in piezo volts; this converts between those volts and a height in
        /// both directions.
        /// </summary>
        public double LiftHeight
        {
            get
            {
                return PiezoVoltageToHeight(Controller.LiftHeight);
            }
            set
            {
                Controller.LiftHeight = HeightToPiezoVoltage(value);
            }
        }

        /// <summary>
        /// The getter returns the cached value, not a reading from Controller, so it reflects only
        /// what was last assigned through this property. IGain and PGain below follow the same
        /// pattern.
        /// </summary>
        public double Setpoint
        {
            get
            {
                return m_setpoint;
            }
            set
            {
                m_setpoint = value;
                Controller.Setpoint = value;
            }
        }

        public double IGain
        {
            get
            {
                return m_igain;
            }
            set
            {
                m_igain = value;
                Controller.IGain = value;
            }
        }

        public double PGain
        {
            get
            {
                return m_pgain;
            }
            set
            {
                m_pgain = value;
                Controller.PGain = value;
            }
        }

        /// <summary>
        /// Unlike Setpoint and the gains, this value stays local and is never sent to Controller.
        /// </summary>
        public double FreeAirDeflection
        {
            get
            {
                return m_freeAirDeflection;
            }
            set
            {
                m_freeAirDeflection = value;
            }
        }

        private bool m_scanning;
        /// <summary>
        /// Only the engaging flag is volatile; m_scanning and m_engaged are plain fields.
        /// </summary>
        private volatile bool m_engaging;
        private bool m_engaged;

        // Fast to check if this a scan in progress
        public bool IsScanning => m_scanning;

        public bool IsEngaged
        {
            get
            {
                return m_engaged;
            }
            set
            {
                m_engaged = value;
            }
        }

        // Store the thread object performing the scan
        private Thread m_scanThread;

        public bool IsEngaging
        {
            get
            {
                return m_engaging;
            }
            set
            {
                if (value)
                {
                    // Starting an engage stops the piezo saver timer first; ending one does not
                    // restart it here.
                    StopPiezoSaverTimer();
                }
                m_engaging = value;

                // The only way we can await the completion of the engage process in StageStonys is to read the engaging state.
                // I'll just set that member variable here, rather than try to inject the informaton through two different
                // layers of abstractions.
                if( ( Stage != null ) && ( Stage.AxisZ != null ) )
                {
                    Stage.AxisZ.IsEngaging = value;
                }
            }
        }

        public bool IsSuspended
        {
            get
            {
                return ScannerState.SCANNER_SUSPENDED == ScanState;
            }
        }

        public bool IsInterleaved
        {
            get
            {
                return InterleaveMode.None != InterleaveMode;
            }
        }

        // Parameters relevant to certain AFM modes
        public double ACDriveFrequency
        {
            get;
            private set;
        }

        public double ACDriveAmplitude
        {
            get;
            private set;
        }

        public double FocusPosition
        {
            get;
            private set;
        }

        #endregion  // AFM Requests


        #region Locations

        /// <summary>
        /// The scan offset is included only when a scan stage exists. The motor stage is left out
        /// when it is missing, disabled in the hardware or the same object the stage scanner
        /// drives, so that stage is not counted twice. Example: stage x 100.0 and scan X 2.3456
        /// give 102.346 after rounding to three decimals.
        /// </summary>
        public Location GetAbsoluteProbeLocation()
        {
            ScanPosition scanPosition;
            if( Hardware != null && Hardware.HasScanStage && Controller != null )
                scanPosition = Controller.Position;
            else
                scanPosition = new ScanPosition(0.0, 0.0);

            // ReferenceEquals tests whether the two are the same object, not whether their
            // positions are equal.
            bool ignoreStage = ( Controller == null ) || ( Stage == null ) || !Hardware.HasMotorStage
                || ( Controller is HardwareInterfaceAFMStageScanner stageScanner && ReferenceEquals(Stage.StageXY, stageScanner.Stage) );

            StagePosition stagePosition;
            if( ignoreStage )
            {
                stagePosition = new StagePosition();
                stagePosition.x = 0.0;
                stagePosition.y = 0.0;
            }
            else
            {
                stagePosition = SampleRegistrationForwardTransform(Stage.GetPosition());
            }

            return new Location
            {
                X = Convert.ToSingle(Math.Round(stagePosition.x + scanPosition.X, 3)),
                Y = Convert.ToSingle(Math.Round(stagePosition.y + scanPosition.Y, 3))
            };
        }

        /// <summary>
        /// Adds the midpoint of the configured scan extents to the registered stage position.
        /// Example: xMin 0 and xMax 10 with the stage at 50 gives X = 55.
        /// </summary>
        public Location GetAbsoluteAFMImageCenterLocation()
        {
            bool ignoreStage = !Hardware.HasMotorStage
                || ( Controller is HardwareInterfaceAFMStageScanner stageScanner && ReferenceEquals(Stage.StageXY, stageScanner.Stage) );

            StagePosition stagePosition;
            if( ignoreStage )
            {
                stagePosition = new StagePosition();
                stagePosition.x = 0.0;
                stagePosition.y = 0.0;
            }
            else
            {
                stagePosition = SampleRegistrationForwardTransform(Stage.GetPosition());
            }

            return new Location
            {
                X = Convert.ToSingle(Math.Round(stagePosition.x + 0.5 * ( m_xMin + m_xMax ), 3)),
                Y = Convert.ToSingle(Math.Round(stagePosition.y + 0.5 * ( m_yMin + m_yMax ), 3))
            };
        }

        /// <summary>
        /// Same stage handling as the centre, but it adds the minimum extents, which gives the
        /// image's lower-left corner in stage coordinates.
        /// </summary>
        public Location GetAbsoluteAFMImageCornerLocation()
        {
            bool ignoreStage = !Hardware.HasMotorStage
                || ( Controller is HardwareInterfaceAFMStageScanner stageScanner && ReferenceEquals(Stage.StageXY, stageScanner.Stage) );

            StagePosition stagePosition;
            if( ignoreStage )
            {
                stagePosition = new StagePosition();
                stagePosition.x = 0.0;
                stagePosition.y = 0.0;
            }
            else
            {
                stagePosition = SampleRegistrationForwardTransform(Stage.GetPosition());
            }

            return new Location
            {
                X = Convert.ToSingle(Math.Round(stagePosition.x + m_xMin, 3)),
                Y = Convert.ToSingle(Math.Round(stagePosition.y + m_yMin, 3))
            };
        }

        /// <summary>
        /// Moves back from the probe by the crosshair's distance from the camera image corner in
        /// micrometres. Example: probe at 120 with a 40 µm crosshair width offset gives a corner X
        /// of 80.
        /// </summary>
        public Location GetAbsoluteCameraImageCornerLocation()
        {
            VideoCtrl videoCtrl = Program.TheMainForm.VideoCtrl;
            Location probeLocation = GetAbsoluteProbeLocation();
            SizeF crosshairOffset = videoCtrl.GetCrosshairDistanceFromCornerUm();

            return new Location
            {
                X = Convert.ToSingle(Math.Round((double)( probeLocation.X - crosshairOffset.Width ), 3)),
                Y = Convert.ToSingle(Math.Round((double)( probeLocation.Y - crosshairOffset.Height ), 3))
            };
        }

        #endregion


        #region Misc

        private const int INVALID_LINE = -10000;
        private Dictionary<DataChannel, int> lastLine = new Dictionary<DataChannel, int>();
        private object m_lineLock = new object();

        #endregion


        #region Meters

        /// <summary>
        /// Fixes the number of meter slots; every meter array below is sized from it.
        /// </summary>
        private const int MaxAFMMeterInputs = 4;
        private DataValue[] m_meterData = new DataValue[MaxAFMMeterInputs];
        private object[] m_meterChannels = new object[MaxAFMMeterInputs];    // DataChannels or Ir6455Channels are stored here
        private Color[] m_meterColors = new Color[MaxAFMMeterInputs];
        private Thread m_meterThread;
        private Thread m_stageMeterThread;
        private bool m_runMeter;
        private volatile bool m_closeMeter;

        /// <summary>
        /// No bounds check is done, so a channel outside 0..3 throws IndexOutOfRangeException.
        /// </summary>
        public DataValue MeterValue( int channel )
        {
            return m_meterData[ channel ];
        }

        /// <summary>
        /// Returns the live array, so changes a caller makes to an element change the colours
        /// stored here.
        /// </summary>
        public Color[] MeterColor { get { return m_meterColors; } }

        /// <summary>
        /// Rounded to three decimals for display; the stored position keeps full precision.
        /// </summary>
        public double MeterScanXLoc => Math.Round(m_scanPosition.X, 3);

        public double MeterScanYLoc => Math.Round(m_scanPosition.Y, 3);


        private ScanPosition m_driftPosition = new ScanPosition();
        public double MeterDriftXLoc => m_driftPosition.X;

        public double MeterDriftYLoc => m_driftPosition.Y;

        public bool EnableDriftCorrection
        {
            get
            {
                return Controller.DriftCorrectionEnabled;
            }
            set
            {
                Controller.DriftCorrectionEnabled = value;
            }
        }

        /// <summary>
        /// Reports zero whenever drift correction is off, even though the last stored velocity is
        /// kept and reappears once correction is turned back on.
        /// </summary>
        public double DriftVelocityX
        {
            get
            {
                if(!EnableDriftCorrection)
                    return 0.0;

                return m_DriftVelocityX;
            }
        }

        public double DriftVelocityY
        {
            get
            {
                if(!EnableDriftCorrection)
                    return 0.0;

                return m_DriftVelocityY;
            }
        }
        private double m_DriftVelocityX;
        private double m_DriftVelocityY;
        #endregion


        #region CAFM
        public bool CAFMEnabled
        {
            set
            {
                Controller.CAFMEnabled = value;
            }
        }

        public double CAFMBias
        {
            set
            {
                Controller.CAFMBias = value;
            }
        }

        /// <summary>
        /// Sets the sample scalar before forwarding the gain. LOW uses 1.0 and HIGH uses the
        /// configured high-gain scalar. Any other value throws before Controller is touched.
        /// </summary>
        public HardwareInterfaceAFM.CAFM_GAIN CAFMGain
        {
            set
            {
                switch( value )
                {
                    case HardwareInterfaceAFM.CAFM_GAIN.LOW:
                        CAFMSampleScalar = 1.0;
                        break;

                    case HardwareInterfaceAFM.CAFM_GAIN.HIGH:
                        CAFMSampleScalar = ConfigFile<ConfigFileIR6455>.Config.CAFMHighGainScalar;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("CAFM Gain");
                }

                Controller.CAFMGain = value;
            }
        }

        /// <summary>
        /// Starts at 1.0 in the constructor, which matches the LOW gain value.
        /// </summary>
        public double CAFMSampleScalar { get; private set; }

        #endregion // CAFM


        #region EnvironChamber

        public bool HasEnvChamberOption => ConfigFile<ConfigFileHardware>.Config.HasEnvironChamber;

        public EnvironChamber EnvChamberState { get; private set; }

        /// <summary>
        /// Same as the full overload with moveStage set to true.
        /// </summary>
        public void SetEnvironChamberState(EnvironChamber state, WaitHandle cxEvent, Action<EnvironChamber, Exception> callback)
        {
            SetEnvironChamberState(state, true, cxEvent, callback);
        }

        /// <summary>
        /// When callback is null the work runs on the calling thread. Otherwise it is queued, runs
        /// this method again with no callback, and reports the final state and any exception to the
        /// callback. The state is assigned before any work, so it stays changed even if the work
        /// fails or is cancelled. All exceptions leave wrapped in an outer exception.
        /// </summary>
        public void SetEnvironChamberState(EnvironChamber state, bool moveStage, WaitHandle cxEvent, Action<EnvironChamber, Exception> callback)
        {
            try
            {
                if (!HasEnvChamberOption)
                    throw new Exception("RTM cannot set environmental chamber state on a system that has no such hardware.");

                EnvChamberState = state;
                // With no event supplied, a new unsignalled event is used, so the operation can
                // never be cancelled.
                cxEvent = cxEvent ?? new ManualResetEvent(false);

                if (callback == null)
                {
                    try
                    {
                        // A zero timeout tests the event without blocking; if it is already
                        // signalled, all hardware and configuration work is skipped.
                        if (!cxEvent.WaitOne(0))
                        {
                            // Installed selects the chamber's own tables and ranges; any other
                            // state restores the default calibration files and the ranges from
                            // StageConfig.
                            bool isEnvironChamberConfig = (EnvironChamber.Installed.Equals(state));

                            // But first...! The environ. chamber changes the hardware configuration, too.
                            EnvironChamberConfig ecConfig = ConfigFile<ConfigFileHardware>.Config.ECConfig;
                            if (ecConfig == null)
                                throw new Exception("Environ. chamber configuration not found.");

                            // A calibration table is reloaded only when the chamber configuration
                            // names a path for it, and this applies both when installing and when
                            // removing the chamber.
                            if (!string.IsNullOrWhiteSpace(ecConfig.mirrorTablePath))
                            {
                                string ecMirrorTablePath = isEnvironChamberConfig ? Program.FilePath(ecConfig.mirrorTablePath) : Program.FilePath("MirrorCalibration.tbl");
                                rtDirector.NanoIR.IRLaser.LaserCtrl.LoadMirrorCalibration(ecMirrorTablePath);
                            }

                            if (!string.IsNullOrWhiteSpace(ecConfig.focusTablePath))
                            {
                                string ecFocusTablePath = isEnvironChamberConfig ? Program.FilePath(ecConfig.focusTablePath) : Program.FilePath("FocusCalibration.tbl");
                                rtDirector.NanoIR.IRLaser.LaserCtrl.LoadFocusCalibration(ecFocusTablePath);
                            }

                            // Stage configuration
                            if (ecConfig.sampleStage != null && rtDirector.AFM.HasStage)
                            {
                                double axisMin, axisMax, rangeOffset;

                                // An axis is reconfigured only when the chamber gives settings for
                                // it, the axis has axis info, and the axis is enabled; the Y and Z
                                // blocks below repeat the same steps.
                                if (ecConfig.sampleStage.x != null && rtDirector.AFM.Stage.AxisX.AxisInfo != null && !rtDirector.AFM.Stage.AxisX.IsDisabled)
                                {
                                    axisMin = isEnvironChamberConfig ? ecConfig.sampleStage.x.RangeMinUm : StageConfig.X.Info.RangeMin;
                                    axisMax = isEnvironChamberConfig ? ecConfig.sampleStage.x.RangeMaxUm : StageConfig.X.Info.RangeMax;
                                    rangeOffset = isEnvironChamberConfig ? ecConfig.sampleStage.x.RangeOffsetUm : StageConfig.X.Info.RangeOffset;

                                    rtDirector.AFM.Stage.AxisX.SetRange(axisMin, axisMax);
                                    rtDirector.AFM.Stage.AxisX.SetRangeOffset(rangeOffset);

                                    if (moveStage)
                                    {
                                        // When installing and a load position exists, the axis
                                        // goes there. Otherwise it is only moved if it lies
                                        // outside the new range, and then to the nearest end.
                                        // Example: range 0..25000 with the axis at 30000 moves it
                                        // to 25000. Min and Max make this work even if the limits
                                        // are given in reverse order.
                                        if (isEnvironChamberConfig && ecConfig.sampleStage.x.HasLoadPos)
                                        {
                                            rtDirector.AFM.Stage.AxisX.MoveAbsolute(ecConfig.sampleStage.x.LoadPosUm);
                                        }
                                        else
                                        {
                                            double currentPos = rtDirector.AFM.Stage.AxisX.GetPosition();
                                            if (currentPos < Math.Min(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisX.MoveAbsolute(Math.Min(axisMin, axisMax));
                                            if (currentPos > Math.Max(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisX.MoveAbsolute(Math.Max(axisMin, axisMax));
                                        }
                                    }
                                }
                                if (ecConfig.sampleStage.y != null && rtDirector.AFM.Stage.AxisY.AxisInfo != null && !rtDirector.AFM.Stage.AxisY.IsDisabled)
                                {
                                    axisMin = isEnvironChamberConfig ? ecConfig.sampleStage.y.RangeMinUm : StageConfig.Y.Info.RangeMin;
                                    axisMax = isEnvironChamberConfig ? ecConfig.sampleStage.y.RangeMaxUm : StageConfig.Y.Info.RangeMax;
                                    rangeOffset = isEnvironChamberConfig ? ecConfig.sampleStage.y.RangeOffsetUm : StageConfig.Y.Info.RangeOffset;

                                    rtDirector.AFM.Stage.AxisY.SetRange(axisMin, axisMax);
                                    rtDirector.AFM.Stage.AxisY.SetRangeOffset(rangeOffset);

                                    if (moveStage)
                                    {
                                        if (isEnvironChamberConfig && ecConfig.sampleStage.y.HasLoadPos)
                                        {
                                            rtDirector.AFM.Stage.AxisY.MoveAbsolute(ecConfig.sampleStage.y.LoadPosUm);
                                        }
                                        else
                                        {
                                            double currentPos = rtDirector.AFM.Stage.AxisY.GetPosition();
                                            if (currentPos < Math.Min(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisY.MoveAbsolute(Math.Min(axisMin, axisMax));
                                            if (currentPos > Math.Max(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisY.MoveAbsolute(Math.Max(axisMin, axisMax));
                                        }
                                    }
                                }
                                if (ecConfig.sampleStage.z != null && rtDirector.AFM.Stage.AxisZ.AxisInfo != null && !rtDirector.AFM.Stage.AxisZ.IsDisabled)
                                {
                                    axisMin = isEnvironChamberConfig ? ecConfig.sampleStage.z.RangeMinUm : StageConfig.Z.Info.RangeMin;
                                    axisMax = isEnvironChamberConfig ? ecConfig.sampleStage.z.RangeMaxUm : StageConfig.Z.Info.RangeMax;
                                    rangeOffset = isEnvironChamberConfig ? ecConfig.sampleStage.z.RangeOffsetUm : StageConfig.Z.Info.RangeOffset;

                                    rtDirector.AFM.Stage.AxisZ.SetRange(axisMin, axisMax);
                                    rtDirector.AFM.Stage.AxisZ.SetRangeOffset(rangeOffset);

                                    if (moveStage)
                                    {
                                        if (isEnvironChamberConfig && ecConfig.sampleStage.z.HasLoadPos)
                                        {
                                            rtDirector.AFM.Stage.AxisZ.MoveAbsolute(ecConfig.sampleStage.z.LoadPosUm);
                                        }
                                        else
                                        {
                                            double currentPos = rtDirector.AFM.Stage.AxisZ.GetPosition();
                                            if (currentPos < Math.Min(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisZ.MoveAbsolute(Math.Min(axisMin, axisMax));
                                            if (currentPos > Math.Max(axisMin, axisMax))
                                                rtDirector.AFM.Stage.AxisZ.MoveAbsolute(Math.Max(axisMin, axisMax));
                                        }
                                    }
                                }

                                // Polls every 50 ms until the stage stops. A cancellation only
                                // ends the wait, and the configuration below is still written.
                                if (moveStage)
                                    while (rtDirector.AFM.Stage.IsMoving())
                                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                                            break;
                            }

                            // Finally, we can update the configuration file.
                            switch (EnvChamberState)
                            {
                                case EnvironChamber.None:
                                    ConfigFile<ConfigFileHardware>.Config.EnvChamberInstalled = false;
                                    break;
                                case EnvironChamber.Installed:
                                    ConfigFile<ConfigFileHardware>.Config.EnvChamberInstalled = true;
                                    break;
                            }
                            ConfigFile<ConfigFileHardware>.Serialize();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    // The worker calls this method with a null callback, so the work runs
                    // synchronously on the pool thread.
                    if (!ThreadPool.QueueUserWorkItem(delegate (object _)
                    {
                        Exception exception = null;
                        try
                        {
                            SetEnvironChamberState(state, moveStage, cxEvent, null);
                        }
                        catch (Exception ex)
                        {
                            exception = ex;
                        }
                        finally
                        {
                            // Runs in finally, so the callback fires whether the work succeeds or
                            // fails, and it receives the state that was assigned at the start.
                            callback(EnvChamberState, exception);
                        }
                    }))
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the synchronous failures and a failure to queue the work end up inside this
                // wrapper exception.
                throw new Exception("'AFM.SetEnvironChamberState' error.", ex);
            }
        }

        #endregion


        #region Lockin2

        /// <summary>
        /// Only the IR6455 controller supports a second lock-in; on any other controller the
        /// property below throws for both reads and writes.
        /// </summary>
        public bool IsLockin2Supported => Controller is HardwareInterfaceAFM6455;

        public Lorvovia.Ir6455Usb.FrequencyMode Lockin2FrequencyMode
        {
            get
            {
                if(Controller is HardwareInterfaceAFM6455 _cast)
                    return _cast.Lockin2FreqMode;
                else
                    throw new Exception("Lockin2 is not supported");
            }
            set
            {
                if (Controller is HardwareInterfaceAFM6455 _cast)
                    _cast.Lockin2FreqMode = value;
                else
                    throw new Exception("Lockin2 is not supported");
            }
        }

        #endregion


        #region SampleRegistration

        public bool HasSampleRegOption => ConfigFile<ConfigFileHardware>.Config.HasSampleRegistration;

        public SampleRegistration SampleRegistrationState { get; private set; }

        /// <summary>
        /// Throws when the feature is not enabled in the hardware configuration, leaving the
        /// current state unchanged.
        /// </summary>
        public void SetSampleRegistrationState(SampleRegistration state)
        {
            if( !HasSampleRegOption )
                throw new Exception("Cannot set sample registration state when the feature is disabled.");

            SampleRegistrationState = state;
        }

        /// <summary>
        /// When registration is on, the offset is subtracted and the result is rotated by minus
        /// theta. Example: offset (10, 0), theta π/2 and a position of (10, 5) give dx 0 and dy 5,
        /// which maps to (5, 0). The result starts from a StagePosition built from the input, and
        /// only x and y are replaced.
        /// </summary>
        public StagePosition SampleRegistrationForwardTransform(StagePosition pos_um)
        {
            switch( SampleRegistrationState )
            {
                case SampleRegistration.Off:
                    return pos_um;

                case SampleRegistration.On:
                {
                    SampleRegistrationConfig regConfig = ConfigFile<ConfigFileHardware>.Config.SampleRegConfig;
                    // Turning registration on without a stored configuration makes every location
                    // query throw.
                    if( regConfig == null )
                        throw new ArgumentNullException("SampleRegConfig");

                    double dx = pos_um.x - regConfig.offsetX_um;
                    double dy = pos_um.y - regConfig.offsetY_um;
                    double cosTheta = Math.Cos(-regConfig.theta_rad);
                    double sinTheta = Math.Sin(-regConfig.theta_rad);

                    return new StagePosition(pos_um)
                    {
                        x = dx * cosTheta - dy * sinTheta,
                        y = dx * sinTheta + dy * cosTheta
                    };
                }

                default:
                    throw new Exception(string.Format("Unrecognized 'SampleRegistrationState' value, '{0}'.", SampleRegistrationState.ToString()));
            }
        }

        #endregion


        #region AFMMode Utility Methods

        /// <summary>
        /// Each ability flag is read from the current configuration on every access, so
        /// configuration changes show up without a restart.
        /// </summary>
        public bool HasTappingAbility => ConfigFile<ConfigFileIR6455>.Config.ACDriveTapping != ConfigFileIR6455.AC_DRIVE.DISABLED;

        public bool HasTapAFMIRAbility => ( rtDirector.HardwareConfig.HasAFMIR && ConfigFile<ConfigFileNanoIR>.Config.Enable.TappingAFMIRMode );

        public bool HasLCRAbility => ConfigFile<ConfigFileIR6455>.Config.ACDriveLCR != ConfigFileIR6455.AC_DRIVE.DISABLED;

        public bool HasForceModAbility => ConfigFile<ConfigFileIR6455>.Config.ACDriveForceMod != ConfigFileIR6455.AC_DRIVE.DISABLED;

        /// <summary>
        /// Requires force-mod ability, and then runs the licence check with a new licence object on
        /// every read.
        /// </summary>
        public bool HasSurfaceSensitivityAFMIRAbility => HasForceModAbility && (new LicenceControlClass()).IsLicenced_SurfSense();

        public bool HasAuxAbility => ConfigFile<ConfigFileIR6455>.Config.ACDriveAux != ConfigFileIR6455.AC_DRIVE.DISABLED;

        public bool HasConductiveAbility => ConfigFile<ConfigFileIR6455>.Config.EnableConductiveAFM;

        /// <summary>
        /// A missing KPFM settings block counts as not able, so no null dereference happens here.
        /// </summary>
        public bool HasKPFMAbility => ConfigFile<ConfigFileIR6455>.Config.KPFMSettings != null
                && ConfigFile<ConfigFileIR6455>.Config.KPFMSettings.Enabled;

        #endregion
    }
}
