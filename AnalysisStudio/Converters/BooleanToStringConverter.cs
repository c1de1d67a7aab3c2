/*
 * Specializes BooleanConverter<string>, passing "True" and then "False" to its base constructor.
 */
using System.Windows;
using System.Windows.Markup;

namespace AnalysisStudio.Converters
{
    public sealed class BooleanToStringConverter : BooleanConverter<string>
    {
        public BooleanToStringConverter() :
            base("True", "False") { }
    }
}
