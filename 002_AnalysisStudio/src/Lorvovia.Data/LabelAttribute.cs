using System;

namespace Lorvovia.Data
{
    // The text shown for an enum member: [Label("Plane Fit")].
    [AttributeUsage(AttributeTargets.Field)]
    public class LabelAttribute : Attribute
    {
        public LabelAttribute(string label) { Label = label; }

        public string Label { get; private set; }
    }
}
