/*
 * Pairs a focus position in points with either a wavenumber or an axis position, and formats each
 * pair as one display string with values rounded to two decimals.
 */
using System;

namespace AnalysisStudio.NanoIR
{
    public class IRFocusTableItem
    {
        public double Wavenumber;
        public double FocusPosition;

        public IRFocusTableItem(double wavenum, double focusPos)
        {
            Wavenumber = wavenum;
            FocusPosition = focusPos;
        }

        public override string ToString()
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, so 1234.5 and 10 give
            // "1234.5 cm⁻¹, 10 pts".
            return String.Format("{0:0.##} cm\x207B\x00B9, ", Wavenumber)
                 + String.Format("{0:0.##} pts", FocusPosition);
        }
    }

    public class IRFocusAxisTableItem
    {
        public double AxisPosition;
        public double FocusPosition;

        public IRFocusAxisTableItem(double axisPos, double focusPos)
        {
            AxisPosition = axisPos;
            FocusPosition = focusPos;
        }

        public override string ToString()
        {
            // Same rounding as the wavenumber pair, with the axis position shown in micrometres.
            return String.Format("{0:0.##} μm, ", AxisPosition)
                 + String.Format("{0:0.##} pts", FocusPosition);
        }
    }
}
