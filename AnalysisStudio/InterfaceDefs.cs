/*
 * Declares application-wide delegates for hardware, acquisition, array, control-enable and
 * Z-feedback events, plus small enums for lock-in, relay and signal-tree settings. It also
 * declares a map parameter struct and the array-controller, realtime and registry contracts. Three
 * array-controller shapes extend one base. The first is event-driven, with notify methods, mode
 * flags and a current map vertex. The second uses BeginArray, per-index StartScan and EndArray
 * calls. The third acquires a pattern over two sampled ranges with progress reporting.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.Plot;

namespace AnalysisStudio
{
	public delegate void InitializeHardwareHandler();
	/// <summary>
	/// DeInitialize through AnalysisStudioApp window handle.
	/// ALL graphs have unloaded real time.
	/// ALL hardware and data stream references have been cleared
	/// DO NOT INVOKE from GUI functions
	/// </summary>
	public delegate void DeinitializeHardwareHandler();
	public delegate void AbortRequestHandler();

    public delegate void AcquisitionStartRequestHandler();
    public delegate void AcquisitionAbortRequestHandler();
    public delegate void AcquisitionCompleteHandler();

    public delegate void ArrayCompleteHandler();
    public delegate void ArrayNextScanRequestHandler();
    public delegate void ScanCompleteHandler();
    public delegate void ScanStartRequestHandler();
    public delegate void FinalizeInitHandler();
    public delegate void UpdateHardwareHandler();
    public delegate void UpdateACSettingsHandler();

    public delegate void EnableControlsHandler();
    /// <summary>
    /// This is the only delegate here with the sender-and-event-args shape; the others take no
    /// arguments.
    /// </summary>
    public delegate void DisableControlsHandler(object sender, DisableControlsEventArgs e);

    public delegate void EnableZFeedbackHandler();
    public delegate void DisableZFeedbackHandler();
    public delegate void UpdateZFeedbackHandler();
    public delegate void EnableZFeedbackControlsHandler();
    public delegate void DisableZFeedbackControlsHandler();


    public delegate void UpdateMapParametersHandler(MapParameters mapParams);

    /// <summary>
    /// Success is an alias of Continue, so both are 0 and compare equal, and Enum.ToString on that
    /// value may return either name.
    /// </summary>
    public enum ArrayControllerResult
    {
        Continue = 0,
        Abort = 1,
        Success = Continue,
    }

    public enum DigitalRelayState
    {
        Off = 0,
        On = 1,
    }

    /// <summary>
    /// The values agree with LOCKIN_REF only for FREQ1 and FREQ2. Legacy NFREQ1 is 2, which is
    /// TRIG2 in LOCKIN_REF, and legacy TRIG2 is 4, which LOCKIN_REF lacks, so an integer cast
    /// between the two does not keep the meaning.
    /// </summary>
    public enum LEGACY_LOCKIN_REF
    {
        FREQ1 = 0,
        FREQ2 = 1,
        NFREQ1 = 2,
        TRIG1 = 3,
        TRIG2 = 4,
    }

    public enum LOCKIN_INPUT
    {
        DEFLECTION = 0,
        LATERAL = 1,
        HSADC3 = 2,
    }

    public enum LOCKIN_REF
    {
        FREQ1 = 0,
        FREQ2 = 1,
        TRIG2 = 2,
    }

    public enum LockinTcMode
    {
        Minimum = 0,
        Manual = 1,
        Automatic = 2,
    }

    /// <summary>
    /// SCAN, SWEEP and GROUP are all 0, so a switch can hold only one case label among them, and
    /// Enum.ToString on 0 may return any of the three names.
    /// </summary>
    public enum SignalTreeNodeType
    {
        GROUP = 0,
        WAVEFORM = 1,
        SPECTRA = 2,
        SPECTRACHANNEL = 3,
        SNOMSpectra = 4,
        SNOMChannel = 5,
        OPUSSpectrum = 6,
        OPUSChannel = 7,
        CURSOR = 8,
        UNKNOWN = 9,
        // the scan (nanoTA) and sweep documents name their group nodes so
        SCAN = GROUP,
        SWEEP = GROUP,
    }

    public enum SpectraImages
    {
        Spectra = 0,
        Signal = 1,
        Cursor = 2,
        Group = 3,
    }

    /// <summary>
    /// A default MapParameters has zero width, height, columns and rows and DateTime.MinValue as
    /// its time.
    /// </summary>
    public struct MapParameters
    {
        public double Width;
        public double Height;
        public int Columns;
        public int Rows;
        public DateTime Time;
    }

    public interface IArrayController : IArrayControllerBase
    {
        void DoEnableControls();
        bool ArrayMode { get; set; }
        bool MapMode { get; set; }
        int CurrentMapVertex { get; set; }
        void ArrayCompleteNotify();
        void ScanStartRequestNotify();
        void AbortRequestNotify();
        void UpdateMapParametersNotify(MapParameters mapParams);
        event ArrayCompleteHandler ArrayComplete;
        event ArrayNextScanRequestHandler ArrayNextScanRequest;
        event ScanCompleteHandler ScanComplete;
        event AbortRequestHandler AbortRequest;
        event EnableControlsHandler EnableControls;
        event DisableControlsHandler DisableControls;
    }

    public interface IArrayController2 : IArrayControllerBase
    {
        ArrayControllerResult BeginArray();
        void EndArray();
        /// <summary>
        /// The nullable return allows null as a third outcome beside Continue and Abort; the
        /// callback defaults to null.
        /// </summary>
        ArrayControllerResult? StartScan(int index, WaitHandle cxEvent, Action<ArrayControllerResult, Exception> callback = null);
    }

    public interface IArrayControllerHyper : IArrayControllerBase
    {
        bool Enabled { get; }
        /// <summary>
        /// Progress arrives through an Action taking an int and a double, and the final result
        /// through a callback that also carries any Exception.
        /// </summary>
        ArrayControllerResult? Acquire(AnalysisStudio.Hyperspectral.SampledRange xRange, AnalysisStudio.Hyperspectral.SampledRange yRange, AnalysisStudio.NanoIR.Pattern pattern, WaitHandle cxEvent, Action<int, double> progress, Action<ArrayControllerResult, Exception> callback);
    }

    internal interface IRealtimeComponent
    {
        void LoadRTDirector(DirectorOfRealtimeManagement rtManager);
        void LoadRTEvents();
        void UnloadRTEvents();
    }

    internal interface IRegistryPersistence
    {
        void RegistrySaveState();
        void RegistryRestoreState();
    }
}
