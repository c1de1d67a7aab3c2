/*
 * Lists a fixed set of four pulse widths, each paired with a byte code, plus a two-value edge
 * polarity. It picks the listed width nearest a requested duration by turning each display text
 * into microseconds through DataValue and comparing distances.
 */
using Lorvovia.Metric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.Stage.Thorlabs
{
    public static class Pulse
    {
        public class Width
        {
            public Width(string displayName, byte number)
            {
                DisplayName = displayName;
                Number = number;
            }
            /// <summary>
            /// Code for this width; Widths assigns 0 through 3 in ascending duration order.
            /// </summary>
            public byte Number;

            public string DisplayName = string.Empty;

            /// <summary>
            /// Builds a fresh DataValue from the display text on each access, with 0 and positive
            /// infinity as the other two arguments; GetNearestPulseWidth converts that to
            /// microseconds.
            /// </summary>
            public DataValue Value => new DataValue(DisplayName, 0, double.PositiveInfinity);

            public override string ToString() => DisplayName ?? "<blank>";
        }

        public enum Edge : int
        {
            High = 0,
            Low = 1
        }

        public static Width[] Widths
        {
            get {
                // A new array is built on every access, so a caller that changes it affects no one
                // else.
                return new Width[] {
                    new Width("100 ns", 0),
                    new Width("1 µs", 1),
                    new Width("10 µs", 2),
                    new Width("100 µs", 3)
                };
            }
        }

        /// <summary>
        /// Keys the widths by their value in microseconds and returns the one at the smallest
        /// absolute distance. If the conversions yield 0.1, 1, 10 and 100, a request for 5 gives
        /// distances 4.9, 4, 5 and 95, so 1 µs is chosen. Two widths that convert to the same value
        /// would make ToDictionary throw.
        /// </summary>
        public static Width GetNearestPulseWidth(double pulseWidth_us)
        {
            // pick the available width closest to the requested one
            Dictionary<double, Width> lookup = Widths.ToDictionary(
                    item => item.Value.ConvertValue(Prefix.Micro), item => item
                );
            double closest = lookup.Keys.OrderBy(item => Math.Abs(item - pulseWidth_us)).First();
            return lookup[closest];
        }

    }

}
