// A probe location in scanner coordinates, as the AFM managers and documents use it (no copy was found);
// single precision, as the controller's array points and the image positions take it.
namespace AnalysisStudio.AFM
{
    public class Location
    {
        public Location() { }

        /// <summary>
        /// Doubles are narrowed to float here, so coordinates keep only about seven significant
        /// digits.
        /// </summary>
        public Location(double x, double y)
        {
            X = (float)x;
            Y = (float)y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public override string ToString() { return string.Format("({0}, {1})", X, Y); }
    }
}
