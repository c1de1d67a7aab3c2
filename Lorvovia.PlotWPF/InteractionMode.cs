namespace Lorvovia.PlotWPF
{
    /// <summary>
    /// Specifies the tool the users interactions with the graph will have
    /// </summary>
    public enum InteractionMode
    {
        /// <summary>
        /// Grab the values as the user hovers.
        /// </summary>
        POINT,

        /// <summary>
        /// Pan and zoom and mark objects.
        /// </summary>
        SELECT,

        /// <summary>
        /// Mousedown-move-mouseup to zoom on the region.
        /// </summary>
        ZOOM,

        /// <summary>
        /// Pan the display with mouse drags relative to starting point.
        /// </summary>
        PAN,

        /// <summary>
        /// Draw Straight Line Measurements over the plot
        /// </summary>
        RULER,

        /// <summary>
        /// Mark a point on the plot
        /// </summary>
        MARK,


        /// <summary>
        /// Annotate a plot
        /// </summary>
        ANNOTATE,

        // The spellings AnalysisStudio (DocHyperspectral3) uses
        Pointer = POINT, Pan = PAN, Zoom = ZOOM, Locate = MARK, Ruler = RULER
    }
}
