namespace AnalysisStudio.Video
{
    public enum Zoom
    {
        In,
        Out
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
