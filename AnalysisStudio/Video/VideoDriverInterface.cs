/*
 * Zoomed and Normal alias In and Out; Stop is the default FocusAction.
 */
namespace AnalysisStudio.Video
{
    public enum Zoom
    {
        In,
        Out,
        Zoomed = In,
        Normal = Out
    }

    public enum FocusAction
    {
        Stop,
        UpFast,
        Up,
        Down,
        DownFast
    }
}
