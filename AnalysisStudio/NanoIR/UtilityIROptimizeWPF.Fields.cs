/*
 * Gathers what the IR optimize window's parts read and write in common: the laser and optimize
 * interfaces it calls, wait handles that signal between threads, buffers of scan and focus-capture
 * results, and the backing values of its bound properties. Fields without an initializer hold
 * null, false or zero until other code assigns them. The collections, timer, stopwatch and wait
 * handles are created with the instance, and the readonly ones are never replaced.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    // The state of the IR optimize window that its pieces share: the piece declaring it was not found.
    // Backing fields take the types of the properties that wrap them.
    public partial class UtilityIROptimizeWPF
    {
        private DirectorOfRealtimeManagement m_rtDirector;
        private ILaserControl irLaserControl;
        private IOptimizeProvider optimizeControl;
        private OptimizeConfig m_config;
        private bool m_loaded;
        private bool m_hasOptimized;
        private bool m_ignoreClosingCheck;
        private bool m_isFromChannelChange;
        private bool m_stepIsNegativeWay;

        /// <summary>
        /// Manual reset: once set, every waiter and every later check sees it until Reset is
        /// called, so a cancel that several loops must all notice stays visible to each of them.
        /// </summary>
        private readonly ManualResetEvent m_cancelEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent localHSCaptureKillEvent = new ManualResetEvent(false);
        /// <summary>
        /// Auto reset: each Set releases one waiting thread and then clears itself, so two Sets
        /// before any wait count as one; these suit one-shot notices.
        /// </summary>
        private readonly AutoResetEvent m_completeEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent m_clearGraphEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent m_ProgressBarEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent m_1DGraphEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent m_2DMapEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent m_focusCaptureVisibleEvent = new AutoResetEvent(false);
        private Thread localHSCaptureThread;
        private AsyncUpdateWorker updateWorker;
        private AsyncUpdateWorker laserTuneAsync;
        private DispatcherOperation m_1Ddispatcher;
        /// <summary>
        /// DispatcherTimer binds to the dispatcher of the thread that constructs it; as a field
        /// initializer that is the thread creating the window, so its Tick runs there.
        /// </summary>
        private readonly DispatcherTimer m_eventTimer = new DispatcherTimer();
        private readonly Stopwatch m_watch = new Stopwatch();

        private double[] m_rxData;
        private int m_pointNum;
        private double m_timeDiff;
        private double m_wavenumber;
        private double m_lastPolarization;
        private double m_lastAttenuation;
        /// <summary>
        /// Created empty and keyed by string; the indexer throws for a key not yet added, so
        /// unknown keys need TryGetValue or ContainsKey.
        /// </summary>
        private Dictionary<string, List<IRLaserOffset>> m_polarizerFocusOffsets = new Dictionary<string, List<IRLaserOffset>>();
        private Dictionary<string, string> thresholdValues = new Dictionary<string, string>();
        private List<LaserStageTicks> m_laserList = new List<LaserStageTicks>();
        private readonly Lorvovia.Plot2D.PlotFactory2D m_plotFactory = new Lorvovia.Plot2D.PlotFactory2D();
        private Lorvovia.Plot.PlotObjectHeightMap m_heightMap;

        /// <summary>
        /// Six separate lists, each created empty; their lengths are not linked, so code reading
        /// them at one shared index relies on its writers adding to each in step.
        /// </summary>
        private List<double> m_focusCaptureOmegaX = new List<double>();
        private List<double> m_focusCaptureOmegaY = new List<double>();
        private List<double> m_focusCaptureMaximum = new List<double>();
        private List<double> m_focusCaptureESquareWidth = new List<double>();
        private List<double> m_focusCaptureXCentroid = new List<double>();
        private List<double> m_focusCaptureYCentroid = new List<double>();
        private double focusCaptureXStart;
        private double focusCaptureXIncrement;
        private ControlTAGraphWPF.PlotSpecifier ringPlotSpec;
        private ControlTAGraphWPF.PlotSpecifier fcWidth;
        private ControlTAGraphWPF.PlotSpecifier fcXWidth;
        private ControlTAGraphWPF.PlotSpecifier fcYWidth;
        private ControlTAGraphWPF.PlotSpecifier fcPeak;
        private ControlTAGraphWPF.PlotSpecifier[] fcPlotSpecs;

        /// <summary>
        /// These start at their type defaults: null for references, zero for numbers, false for
        /// flags and the zero member for enums, which for Visibility is Visible.
        /// </summary>
        private CompoundAttenuator2.FilterPosition _selectedProbePower;
        private ConfigFileMirage.MirageDetectorConfig.GainDescriptor _selectedDetectorGain;
        private double _powerValue;
        private double _polarizationValue;
        private double _timeConstant;
        private double _thresholdValue;
        private Lorvovia.Metric.Prefix _thresholdPrefix;
        private double _settleTime;
        private PatternListView _selectedPattern;
        private FCChannelListView _selectedFocusCaptureChannel1;
        private FCChannelListView _selectedFocusCaptureChannel2;
        private FCChannelListView _selectedFocusCaptureChannel3;
        private FCChannelListView _selectedFocusCaptureChannel4;
        private FocusCaptureListView _selectedFocusCapture;
        private ManagerRealTimeActuators.DiscretePower _selectedDiscretePower;
        private ManagerRealTimeActuators.DiscretePolarization _selectedDiscretePolarization;
        private string _scanStopBtnLabel;
        private Brush _scanBackgroundColor;
        private string _progressBarLabel;
        /// <summary>
        /// Created empty so a binding attached before loading shows no items rather than a null
        /// source; ObservableCollection reports each Add and Remove, but assigning a new instance
        /// to the field reports nothing by itself.
        /// </summary>
        private ObservableCollection<PatternListView> _patternCollection = new ObservableCollection<PatternListView>();
        private double _map2DHeight;
        private bool _keepLaserOn;
        private bool _isLaserCW;
        private bool _isChartVisible;
        private Visibility _focusCaptureVisibility;
        private double _focusCaptureStart;
        private Lorvovia.Metric.Prefix _focusCapturePositionPrefix;
        private Lorvovia.Metric.Metric _focusCapturePositionMetric;
        private int _focusCaptureNum;
        private double _focusCaptureEnd;
        private ObservableCollection<FocusCaptureListView> _focusCaptureCollection = new ObservableCollection<FocusCaptureListView>();
        private ObservableCollection<FCChannelListView> _focusCaptureChannelCollection = new ObservableCollection<FCChannelListView>();
        private bool _focusCaptureAutoFit;
        private bool _enableControls;
        private ObservableCollection<CompoundAttenuator2.FilterPosition> _discreteProbePowerCollection = new ObservableCollection<CompoundAttenuator2.FilterPosition>();
        private ObservableCollection<ManagerRealTimeActuators.DiscretePower> _discretePowerCollection = new ObservableCollection<ManagerRealTimeActuators.DiscretePower>();
        private ObservableCollection<ManagerRealTimeActuators.DiscretePolarization> _discretePolarizationCollection = new ObservableCollection<ManagerRealTimeActuators.DiscretePolarization>();
        private ObservableCollection<ConfigFileMirage.MirageDetectorConfig.GainDescriptor> _discreteDetectorGainCollection = new ObservableCollection<ConfigFileMirage.MirageDetectorConfig.GainDescriptor>();
        private bool _contextMenuEnabled;
        private ChannelListView _channel1Selection;
        private ChannelListView _channel2Selection;
        private ChannelListView _channel3Selection;
        private ChannelListView _channel4Selection;
        private ObservableCollection<ChannelListView> _availableChannels = new ObservableCollection<ChannelListView>();

        // the scan: points per line of the square pattern, the channel optimized and where the beam points
        private const int StandardCoverages = 128;
        /// <summary>
        /// Get-only, so one instance lasts as long as the window and bindings to it never point at
        /// a stale list; its contents change only through its own methods.
        /// </summary>
        public ObservableCollection<ChannelListView> ChannelCollection { get; } = new ObservableCollection<ChannelListView>();
        public bool Interpolation { get; set; } = true;
        /// <summary>
        /// These auto-properties raise no change event of their own, so a value assigned from code
        /// after a binding has read it is not pushed to the view.
        /// </summary>
        public double IRFocusTextBox { get; set; }
        public double IRFocusStepSizeTextBox { get; set; }
        public string IRFocusLabel { get; set; }
    }
}
