using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace AnalysisStudio.Converters
{
    public class BoolToHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //This is the extended version.  We could have the true/false things just call this with Star or Collapsed to make sure there is only one definition, but it's easier to look at this way.
            if (value is NanoIR.UtilityIROptimizeWPF.GridHeight)
            {
                // Star and Star2 both give a single star. An unrecognised GridHeight is treated as
                // Auto.
                switch ((NanoIR.UtilityIROptimizeWPF.GridHeight)value)
                {
                    case NanoIR.UtilityIROptimizeWPF.GridHeight.Star: return new GridLength(1, GridUnitType.Star);
                    case NanoIR.UtilityIROptimizeWPF.GridHeight.Star2: return new GridLength(1, GridUnitType.Star);
                    // Collapsed is zero pixels, so the row takes no space.
                    case NanoIR.UtilityIROptimizeWPF.GridHeight.Collapsed: return new GridLength(0);
                    case NanoIR.UtilityIROptimizeWPF.GridHeight.Auto:
                    default: return new GridLength(1, GridUnitType.Auto);
                }
            }
            // Only an explicit false gives Auto. True, null or any other non-bool value gets the
            // two-star height.
            if (value as bool? == false)
            {
                return new GridLength(1, GridUnitType.Auto); //Auto means it will only take as much space as the contents require to display.
            }
            else
            {
                return new GridLength(2, GridUnitType.Star); //Star means it will take its weighted fraction of available space.
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a height cannot be turned back into a bool.
            throw new NotSupportedException();
        }
    }
}
