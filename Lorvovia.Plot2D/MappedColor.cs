/*
 * Holds a double intensity alongside an integer value as one small value type.
 */
namespace Lorvovia.Plot2D
{
    internal struct MappedColor
    {
        public double intensity;
        public int value;
    }
}
