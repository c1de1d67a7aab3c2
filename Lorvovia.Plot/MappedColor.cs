/*
 * Holds a double intensity paired with an int value in a small internal struct.
 */
namespace Lorvovia.Plot
{
    struct MappedColor {
        public double intensity;
        public int value;
    }
}
