/*
 * Rescales a double between two metric prefixes for data-box bindings, taking the prefixes from a
 * converter parameter written as two tokens separated by '|'. Convert reads the first token as the
 * source prefix and the second as the target. ConvertBack reads the same tokens the other way
 * round, so one parameter string serves both directions and a round trip returns the original
 * value. A missing or empty parameter leaves both prefixes at None. A single token sets only one
 * prefix, and tokens after the second are ignored.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Linq;
using Lorvovia.Metric;

namespace AnalysisStudio.Converters
{
    public class DataBoxValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Prefix fromPrefix = Prefix.None;
            Prefix toPrefix = Prefix.None;
            string prefixes = parameter as string;
            if (!string.IsNullOrEmpty(prefixes))
            {
                // Split always yields at least one token, so the first prefix is always looked up
                // once the parameter is non-empty.
                string[] tokens = prefixes.Split(new char[] { '|' });
                if (tokens.Count() > 0)
                {
                    fromPrefix = DataUnit.GetPrefix(tokens[0]);
                    if (tokens.Count() > 1)
                    {
                        toPrefix = DataUnit.GetPrefix(tokens[1]);
                    }
                }
            }
            return DataValue.Convert((double)value, fromPrefix, toPrefix);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Prefix fromPrefix = Prefix.None;
            Prefix toPrefix = Prefix.None;
            string prefixes = parameter as string;
            if (!string.IsNullOrEmpty(prefixes))
            {
                string[] tokens = prefixes.Split(new char[] { '|' });
                if (tokens.Count() > 0)
                {
                    // The roles are reversed here: the first token is the target prefix, undoing
                    // what Convert did with the same parameter.
                    toPrefix = DataUnit.GetPrefix(tokens[0]);
                    if (tokens.Count() > 1)
                    {
                        fromPrefix = DataUnit.GetPrefix(tokens[1]);
                    }
                }
            }
            return DataValue.Convert((double)value, fromPrefix, toPrefix);
        }
    }
}
