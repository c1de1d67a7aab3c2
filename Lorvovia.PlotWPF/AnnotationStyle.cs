/*
 * Lists two styles, Rounded and Square, that an annotation can take.
 */
namespace Lorvovia.PlotWPF
{
    public enum AnnotationStyle { Rounded, Square }
}
