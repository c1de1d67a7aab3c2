// The display label of an enum value, as the AFM status enums name theirs (no copy was found).
using System;

namespace Lorvovia.Data
{
    /// <summary>
    /// Fields only, such as enum members; at most one label per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LabelAttribute : Attribute
    {
        public LabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }
    }
}
