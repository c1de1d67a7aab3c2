/*
 * Adds two extension helpers: one returns a scaled copy of a DataValue, and the other maps a
 * TrackBar position to a fraction on a 1-2-5 step ladder whose top value is 1.
 */
using Lorvovia.Metric;
using AnalysisStudio.Mirage;
using System;
using System.Drawing.Text;
using System.Linq;
using System.Media;
using System.Numerics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Markup;
using uEye;
using Xceed.Wpf.Toolkit;

namespace AnalysisStudio.Mirage
{
    public static class LocalExtensions
    {
        /// <summary>
        /// Works on the clone, so dv itself is never assigned to; only Value is multiplied.
        /// </summary>
        public static DataValue ScaleBy(this DataValue dv, double scalar)
        {
            DataValue result = dv.Clone();
            result.Value = dv.Value * scalar;
            return result;
        }

        public static double GetScalar(this TrackBar trk)
        {
            int numVals = 1 + (trk.Maximum - trk.Minimum) / trk.SmallChange;

            // Each step doubles, then snaps to 1, 2 or 5 times a power of ten, giving 1, 2, 5, 10,
            // 20, 50; for example, step 2 goes 1, 2, 4, and 4 snaps to 5.
            var denseSeq = Enumerable.Range(0, numVals).Select(t => {
                double result = 1;
                for (int i = 1; i <= t; i++)
                {
                    result *= 2;
                    double mult = 1;
                    while (mult * 10 < result) mult *= 10;
                    double res2 = result / mult;
                    if (res2 > 2.5 && res2 < 7.5)
                        res2 = 5.0;
                    else if (res2 >= 7.5)
                        res2 = 10.0;

                    result = Math.Round(res2 * mult);
                }
                return result;
            });

            // Dividing by the largest step makes the last position 1; with four positions the
            // values are 0.1, 0.2, 0.5 and 1.
            var normSeq = denseSeq.Select(t => t / denseSeq.Last());

            // The index is clamped, so an out-of-range Value still picks the first or last step.
            return normSeq.ElementAt(Math.Max(0, Math.Min(numVals - 1, (trk.Value - trk.Minimum) / trk.SmallChange)));

        }

    }
}
