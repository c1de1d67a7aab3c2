/*
 * Declares the delegate types raised around engaging, withdrawing, image sequences, capture
 * requests and scanning, plus two provider contracts. IArrayProvider2 is set up once with a
 * pattern, two sampled ranges, a move time and trigger settings. It can then be armed, moved by
 * location or by index, and stopped, while exposing its current point and motion state.
 * IKPFMProvider exposes KPFM loop settings as read-write doubles. Only signatures appear here, so
 * the code that raises or implements them decides when each fires.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AnalysisStudio.AFM;
using AnalysisStudio.Hardware;
using API.Mountains.Version1;
using Lorvovia.Plot;
using WeifenLuo.WinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

namespace AnalysisStudio.AFM
{
    public delegate void EngageBeginHandler();
    public delegate void EngageCompleteHandler();
    public delegate void EngageSettingsChangedHandler();
    public delegate void EngagedHandler();
    public delegate void WithdrawnHandler();
    public delegate void RequestWithdrawHandler();

    public delegate void ImageSequenceCanceledHandler();
    public delegate void ImageSequenceRunningHandler(bool isRunning);
    public delegate void StartImageSequenceHandler();

    public delegate void ReferencePointChangedHandler(PlotVertex point);
    public delegate void RequestAFMCaptureHandler(bool useLastWholeFrame);
    public delegate void RequestAFMEOFCaptureHandler();
    public delegate void RequestScanStartHandler(bool reset);

    public delegate void ScanFrameCompleteHandler();
    public delegate void ScanPaintHandler();
    public delegate void ScanPreStartHandler();
    /// <summary>
    /// The data channel name travels with each received line, so one handler can tell apart lines
    /// from several channels.
    /// </summary>
    public delegate void ScanRxLineHandler(string dataChannel, ScanLine line);

    public delegate void StageInitializedHandler();

    internal interface IArrayProvider2
    {
        /// <summary>
        /// The optional arguments default to one trigger, a first index of 1, Z feedback On while
        /// moving and Off at rest, so a call giving only the required arguments gets exactly these
        /// settings.
        /// </summary>
        void Setup(AnalysisStudio.NanoIR.Pattern pattern, AnalysisStudio.Hyperspectral.SampledRange x, AnalysisStudio.Hyperspectral.SampledRange y, double moveDurationSec, TriggerIn trigSource, TTLEdge trigDir, int trigCount = 1, int firstIndex = 1, ZFBState zFBMove = ZFBState.On, ZFBState zFBRest = ZFBState.Off);
        /// <summary>
        /// The flag defaults to true, so a bare Arm() passes true.
        /// </summary>
        void Arm(bool bArm = true);
        void Clear();
        void MoveTo(Location pt);
        void MoveTo(int index);
        void Stop();
        bool IsMoving { get; }
        int CurPointNum { get; }
        Location CurPoint { get; }
        IEnumerable<AnalysisStudio.NanoIR.Pattern> SupportedPatterns { get; }
    }

    public interface IKPFMProvider
    {
        double Frequency { get; set; }
        double DriveStrength { get; set; }
        double Setpoint { get; set; }
        double IGain { get; set; }
        double PGain { get; set; }
        double SampleBias { get; set; }
        double PhaseOffset { get; set; }
    }
}
