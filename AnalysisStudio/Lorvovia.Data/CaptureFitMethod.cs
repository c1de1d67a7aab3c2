/*
 * Pairs a CaptureFitType value with a display label; the type is fixed after construction and
 * ToString returns the label.
 */
using System;

namespace Lorvovia.Data
{
    public class CaptureFitMethod
    {
        private string label;

        public CaptureFitMethod(CaptureFitType type, string label)
        {
            Type = type;
            this.label = label;
        }

        public CaptureFitType Type { get; private set; }

        override public string ToString()
        {
            return label;
        }
    }
}
