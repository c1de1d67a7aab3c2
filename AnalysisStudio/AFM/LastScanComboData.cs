/*
 * Declares three small enums whose members carry Label attributes with display text: the line
 * segment, the fit applied to an AFM capture, and sample registration on or off.
 */
using Lorvovia.Data;
using Lorvovia.Metric;

namespace AnalysisStudio.AFM
{
    public enum LineSegment
    {
        [Label("Primary Segment")]
        Primary,
        [Label("Interleave Segment")]
        Interleave
    }

    /// <summary>
    /// The fits are numbered 0 to 3 explicitly, so a stored or cast integer keeps naming the same
    /// fit.
    /// </summary>
    public enum AFMCaptureFit
    {
        [Label("None")]
        NONE = 0,
        [Label("Offset")]
        OFFSET = 1,
        [Label("Plane Fit")]
        PLANEFIT = 2,
        [Label("Horizontal Line Fit")]
        LINEFIT = 3,
    }

    public enum SampleRegistration
    {
        [Label("Off")]
        Off,
        [Label("On")]
        On,
    }
}
