/*
 * Rescales a double between two metric prefixes for WPF bindings, with the converter parameter
 * naming them as "first|second". Convert and ConvertBack swap the two prefixes' roles, so a value
 * passed through one and then the other returns to its start.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Lorvovia.Metric.Wpf
{
  public class DataTextBoxValueConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var reqFromPrefix = Prefix.NONE;
      var reqToPrefix = Prefix.NONE;

      // The parameter should be a TO and an optional FROM prefix string, separated by a pipe string.
      var parameterString = parameter as string;

      // A null, non-string or empty parameter leaves both prefixes at NONE, so the value passes
      // through unscaled.
      if(!string.IsNullOrEmpty(parameterString))
      {
        var prefixStrings = parameterString.Split('|');

        if(prefixStrings.Count() > 0)
        {
          reqFromPrefix = DataUnit.GetPrefix(prefixStrings[0]);

          // Optional second parameter
          if(prefixStrings.Count() > 1)
            reqToPrefix = DataUnit.GetPrefix(prefixStrings[1]);
        }
      }

      // The first prefix is the target and the second the source, giving value times the second's
      // scale over the first's.
      return DataValue.Convert((double)value, reqFromPrefix, reqToPrefix);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var reqFromPrefix = Prefix.NONE;
      var reqToPrefix = Prefix.NONE;

      var parameterString = parameter as string;

      if(!string.IsNullOrEmpty(parameterString))
      {
        var prefixStrings = parameterString.Split('|');

        if(prefixStrings.Count() > 0)
        {
          reqToPrefix = DataUnit.GetPrefix(prefixStrings[0]);

          // Optional second parameter
          if(prefixStrings.Count() > 1)
            reqFromPrefix = DataUnit.GetPrefix(prefixStrings[1]);
        }
      }

      // Roles reverse here, giving value times the first prefix's scale over the second's.
      return DataValue.Convert((double)value, reqFromPrefix, reqToPrefix);
    }
  }
}
