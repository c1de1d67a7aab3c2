/*
 * Names two orientations, Left and Right, under the JawOrientation type.
 */
namespace Lorvovia.PlotWPF
{
    public enum JawOrientation { Left, Right };
}
