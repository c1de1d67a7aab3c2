/*
 * Maps a boolean binding source to a NationalInstruments CursorInteractionModes value and back,
 * with true meaning SelectionMode and false meaning DragMode. Each direction first checks both the
 * requested target type and the runtime type of the incoming value, and throws
 * InvalidOperationException on any mismatch, including a null value.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.Controls;

namespace AnalysisStudio.Converters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class BoolToCursorInterractionModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(CursorInteractionModes) && targetType != typeof(CursorInteractionModes?))
                throw new InvalidOperationException("The target must be a 'CursorInteractionModes' enum.");
            if (!(value is bool) && !(value is bool?))
                throw new InvalidOperationException("The source value must be a boolean.");

            var source = value as bool?;

            // The type check above has already rejected null, so the unboxed value is a real bool
            // here: true gives SelectionMode, false gives DragMode.
            return ((source ?? false) ? CursorInteractionModes.SelectionMode : CursorInteractionModes.DragMode);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool) && targetType != typeof(bool?))
                throw new InvalidOperationException("The target value must be a boolean.");
            if (!(value is CursorInteractionModes) && !(value is CursorInteractionModes?))
                throw new InvalidOperationException("The source value must be a 'CursorInteractionModes' enum.");

            var source = (CursorInteractionModes)value;
            switch (source)
            {
                case CursorInteractionModes.DragMode: return false;
                case CursorInteractionModes.SelectionMode: return true;
            }

            // Reached for any value other than the two handled modes, such as an integer cast to
            // the enum.
            throw new ArgumentOutOfRangeException("Unrecognized 'CursorInteractionModes' enum value.");
        }
    }
}
