using System;
using System.Windows.Media;

namespace Lorvovia.PlotWPF
{
    public interface IAxis
    {
        Lorvovia.Data.RangeD Range { get; set; }

        Lorvovia.Data.RangeD DisplayRange { get; set; }

        /// <summary>
        /// Read-only here, so callers can only observe this range, never assign it.
        /// </summary>
        Lorvovia.Data.RangeD UnscaledRange { get; }

        /// <summary>
        /// The units for this axis.
        /// </summary>
        string AxisUnits { get; set; }

        /// <summary>
        /// The label for this axis.
        /// </summary>
        string AxisLabel { get; set; }

        SolidColorBrush AxisColor { get; set; }

        bool Active { get; set; }

        void Zoom(Lorvovia.Data.RangeD range);
        void ResetZoom();

        /// <summary>
        /// Untyped, so callers must cast it back to whatever they stored.
        /// </summary>
        object Reference { get; set; }
    }
}
