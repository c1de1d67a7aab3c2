/*
 * Fit choices for lines and captures; None is zero in both.
 */
namespace Lorvovia.Data
{
    public enum LineFitType
    {
        None,
        Offset,
        Line,
        LineCombined
    }

    public enum CaptureFitType
    {
        None,
        Offset,
        Plane,
        Line
    }
}
