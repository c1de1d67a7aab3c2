// Stand-in for NationalInstruments.ComplexDouble (Measurement Studio NationalInstruments.Common):
// a complex number with settable parts, its magnitude and phase.
using System;

namespace NationalInstruments
{
    public struct ComplexDouble
    {
        public ComplexDouble(double real, double imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public double Real { get; set; }

        public double Imaginary { get; set; }

        public double Magnitude { get { return Math.Sqrt(Real * Real + Imaginary * Imaginary); } }

        /// <summary> Angle in radians, -pi..pi. </summary>
        public double Phase { get { return Math.Atan2(Imaginary, Real); } }

        public override string ToString() { return string.Format("{0}{1}{2}i", Real, Imaginary < 0 ? "-" : "+", Math.Abs(Imaginary)); }
    }
}
