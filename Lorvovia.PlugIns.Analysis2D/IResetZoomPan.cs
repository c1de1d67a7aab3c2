namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// A plug-in whose views can be put back to their full extent.
    /// </summary>
    public interface IResetZoomPan
    {
        /// <summary>
        /// Returns every view of the plug-in to its full, unzoomed extent.
        /// </summary>
        void ResetZoomPan();
    }
}
