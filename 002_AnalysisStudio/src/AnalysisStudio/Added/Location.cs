// A probe location in scanner coordinates, as the AFM managers and documents use it (no copy was found).
namespace AnalysisStudio.AFM
{
    public class Location
    {
        public Location() { }

        public Location(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public override string ToString() { return string.Format("({0}, {1})", X, Y); }
    }
}
