/*
 * Declares nested interfaces that expose control panels by capability tier, plus AFM enums,
 * delegates and the fast-engage contract. INanoTAControls is the base. IVestaControls adds the AFM
 * panel, and IAFMPlusControls adds the scan, drift, sweep, force, NuDMA, direct-output and LCR
 * panels. INanoIRControls then adds the IR panels and ISNOMControls the SNOM panel. An object
 * typed as a higher tier therefore also offers every lower tier's panels. IMirageControls stands
 * outside this chain.
 */
using System.Linq;
using AnalysisStudio.Actuators;
using AnalysisStudio.AFM;
using Lorvovia.Plot;

namespace AnalysisStudio
{
    /// <summary>
    /// C# merges repeated base interfaces, so naming INanoTAControls both directly and through
    /// IVestaControls yields one set of its members; the same holds for the repeats on
    /// INanoIRControls and ISNOMControls.
    /// </summary>
    internal interface IAFMPlusControls : IVestaControls, INanoTAControls
    {
        AnalysisStudio.AFM.ControlPanelScan AFMScanControls { get; }
        AnalysisStudio.AFM.ControlPanelDriftCorrection AFMDriftControls { get; }
        AnalysisStudio.Sweep.ControlPanelSweep SweepControls { get; }
        AnalysisStudio.Force.ControlPanelForceCurves ForceControls { get; }
        AnalysisStudio.NuDMA.ControlPanelNuDMA NuDMAControls { get; }
        AnalysisStudio.AFM.ControlPanelDirectOutput DirectOutControls { get; }
        AnalysisStudio.LCR.ControlPanelLCR LCRControls { get; }
    }

    internal interface IVestaControls : INanoTAControls
    {
        AnalysisStudio.AFM.ControlPanelAFM AFMControls { get; }
    }

    internal interface INanoTAControls
    {
        AnalysisStudio.NanoTA.ControlPanelNanoTARamp TAControls { get; }
        AnalysisStudio.NanoTA.ControlPanelNanoTAMeter TAMeter { get; }
    }

    internal interface INanoIRControls : IAFMPlusControls, IVestaControls, INanoTAControls
    {
        AnalysisStudio.NanoIR.ControlPanelIR IRControls { get; }
        AnalysisStudio.NanoIR.ControlPanelFocus IRFocusControls { get; }
    }

    internal interface ISNOMControls : INanoIRControls, IAFMPlusControls, IVestaControls, INanoTAControls
    {
        AnalysisStudio.SNOM.ControlPanelSNOM SNOMControls { get; }
    }

    internal interface IMirageControls
    {
        AnalysisStudio.Mirage.ControlPanelMirage MirageControls { get; }
    }
}

namespace AnalysisStudio.AFM
{
    public enum AFMMoveState
    {
        [Lorvovia.Data.Label("Move Complete")]
        MoveComplete = 0,
        [Lorvovia.Data.Label("Moving")]
        Moving = 1
    }

    public delegate void AFMModeUpdatedHandler(AFMMode mode);

    public delegate void ACDriveAmplitudeChangedHandler(double amp);
    public delegate void ACDriveFrequencyChangedHandler(double freq);
    
    public delegate void SetpointUpdatedHandler(double setpoint);
    
    public delegate void ScanboxChangedHandler(PlotVertex start, PlotVertex end);
    public enum ScannerState
    {
        SCANNER_RUNNING,
        SCANNER_STOPPED,
        SCANNER_MOVE,
        SCANNER_SUSPENDED,
        SCANNER_ERROR,
        SCANNER_FIFOFULL,
        Scope,      // scope mode: the scanner repeats one line
    }

    public delegate void ScanResetHandler();
    public delegate void ScanUpdateHandler(double scanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle);
    public delegate void ScanStartHandler();

    public delegate void ScanStopHandler();


   
    public enum InterleaveMode
    {
        None,
        [Lorvovia.Data.Label("Lifting")]
        Lift,
        [Lorvovia.Data.Label("Channel 3 DAC")]
        ChannelDAC,
        [Lorvovia.Data.Label("Ref. Block")]
        RefBlock,
        KPFM,
    }
    
 
    /// <summary>
    /// These enumerators are used to determine which edge of the TTL signal to trigger on.
    /// </summary>
    public enum TTLEdge
    {
        /// <summary>
        /// Both equals Falling | Rising (1 | 2 = 3), although the enum has no Flags attribute.
        /// </summary>
        Falling = 1,
        Rising = 2,
        Both = 3
    }
    
    /// <summary>
    /// These enumerators are used to determine which input source to trigger from.  
    /// </summary>
    public enum TriggerIn
    {

        /// <summary>
        /// Each TTL member's value matches the digit in its name (TTL3 is 3), and Soft sits at -1,
        /// outside that range.
        /// </summary>
        Soft = -1,
        TTL0 = 0,
        TTL1 = 1,
        TTL2 = 2,
        TTL3 = 3,
        TTL4 = 4,
    }


    /// <summary>
    /// The values rise as the speed falls, so a higher number means a slower mode.
    /// </summary>
    public enum VelocityMode
    {
        Fast = 0,
        Medium = 1,
        Slow = 2
    }
    
    /// <summary>
    /// Stop is 0, so default(StageAction) and an uninitialised field of this type mean Stop;
    /// FocusAction below does the same.
    /// </summary>
    public enum StageAction
    {
        Stop = 0,
        Up = 1,
        Down = 2,
        Left = 3,
        Right = 4
    }
    
    public enum FocusAction
    {
        Stop = 0,
        UpFast = 1,
        UpSlow = 2,
        DnSlow = 3,
        DnFast = 4
    }
    
    public enum ZFBState
    {
        Off,
        On,
        Suspend // held off while moving, back on at rest
    }

    public interface IFastEngageProvider
    {
        /// <summary>
        /// No callback or wait handle is taken, so the outcome is read from FastEngageStatus, and
        /// FastEngageCancel ends the run.
        /// </summary>
        void FastEngageStart(string strId, double actuatorVelocity, string triggerChannel, double triggerSampleRate, double triggerThresholdDelta, double minSum, double backlashAdjust, double backlashVelocity);
        void FastEngageCancel();
        EngageStatus FastEngageStatus { get;}
    }

    /// <summary>
    /// Done is 0, so default(EngageStatus) reads as Done, not NotDone; values 2 to 4 are the ways
    /// an engage ends without success.
    /// </summary>
    public enum EngageStatus
    {
        [Lorvovia.Data.Label("Done")]
        Done = 0,
        [Lorvovia.Data.Label("Not Done")]
        NotDone = 1,
        [Lorvovia.Data.Label("Canceled")]
        Canceled = 2,
        [Lorvovia.Data.Label("SUM Lost")]
        SumLost = 3,
        [Lorvovia.Data.Label("Z Limit Reached")]
        ZLimit = 4
    }
}
