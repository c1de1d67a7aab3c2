using System.Collections.Generic;

namespace Lorvovia.Stage
{
    // An XY stage whose two axes share one controller (built by the X axis' IXYStageFactory).
    public interface IXYStage
    {
        string Status { get; }
        bool IsMoving { get; }
        void Initialize();
        void Stop();
        void MoveVelocity(double x_umPerSec, double y_umPerSec);
        void MoveRelative(double x_um, double y_um);
        void MoveAbsolute(double x_um, double y_um);
    }

    public interface IXYStageFactory
    {
        /// <summary>
        /// Both axes are passed in; the X axis' factory builds the shared-controller stage.
        /// </summary>
        IXYStage ConstructXYStage(StageAxis xAxis, StageAxis yAxis);
    }

    // A stage that rasters the sample itself.
    public interface IScanController : IXYStage
    {
        StageScanTiming Timing { get; }
        StageRange Range { get; }
        StageRange RangeLimit { get; }
        StagePosition Position { get; }
        int ResolutionX { get; }
        int ResolutionY { get; }
        int LineIndex { get; }
        bool IsScanning { get; }
        void Start();
        /// <summary>
        /// This hides IXYStage.Stop, so which body runs depends on the static type the caller
        /// holds. Implementers should keep the two consistent.
        /// </summary>
        new void Stop();
        void Up();
        void Down();
        void FrameUp();
        void FrameDown();
        /// <summary>
        /// A null speed leaves the choice of speed to the implementation.
        /// </summary>
        void Move(double x, double y, double? speed);
        void SetRate(StageScanTiming timing);
        /// <summary>
        /// Timing, range and both resolutions are applied together in one call.
        /// </summary>
        void Update(StageScanTiming timing, StageRange range, int resolutionX, int resolutionY);
    }

    public enum ArrayPattern { Raster, Serpentine, Disc }

    public enum TTLEdge { Rising, Falling }

    // A stage that steps through an array of points, pulsing a TTL trigger at each.
    public interface IArrayController
    {
        IEnumerable<ArrayPattern> SupportedPatterns { get; }
        bool IsMoving { get; }
        int CurPointNum { get; }
        /// <summary>
        /// firstIndex is the point the array starts from. trigger and trigEdge select the TTL line
        /// and the edge pulsed at each point.
        /// </summary>
        void Setup(ArrayPattern pattern, SampledRange xRange, SampledRange yRange, double moveVelocity, int trigger,
            TTLEdge trigEdge, int firstIndex);
        void Arm(bool bArm);
        void Clear();
        void MoveTo(double x_um, double y_um);
        void MoveTo(int index);
        void Stop();
    }
}
