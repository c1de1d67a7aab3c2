/*
 * Declares the private enums and item types the UtilityArray form uses to describe an array scan.
 * The enums cover array shape, iteration mode, row or column order and raster or serpentine
 * pattern. A scan point holds X, Y and a value, and a list-view row carries a plot target.
 */
using Lorvovia.Plot;
using System;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public partial class UtilityArray : Form
    {
        private enum ArrayType
        {
            POINT,
            /// <summary>
            /// POINTS has the same value as POINT (0), so LINE stays 1 and GRID 2. Both names in
            /// one switch would be duplicate case labels and fail to compile.
            /// </summary>
            POINTS = POINT,
            LINE,
            GRID
        }

        private enum Iterate
        {
            Point,
            Array,
            Coaverage
        }

        private enum Order
        {
            Row,
            Column,
        }

        private enum Pattern
        {
            Raster,
            Serpentine,
        }

        private class ScanItem : IEquatable<ScanItem>, ICloneable
        {
            public double Value;
            public double X;
            public double Y;

            public ScanItem() { }

            public ScanItem(ScanItem obj)
                : this()
            {
                Copy(obj);
            }

            public void Copy(ScanItem obj)
            {
                Value = obj.Value;
                X = obj.X;
                Y = obj.Y;
            }

            public object Clone()
            {
                return new ScanItem(this);
            }

            /// <summary>
            /// object.Equals on boxed doubles uses Double.Equals, so two NaN values count as equal
            /// here, unlike with ==.
            /// </summary>
            public bool Equals(ScanItem obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;
                return object.Equals(Value, obj.Value) &&
                    object.Equals(X, obj.X) &&
                    object.Equals(Y, obj.Y);
            }

            public override string ToString()
            {
                return string.Format("X: {0} Y:{1} Value:{2}", X, Y, Value);
            }
        }

        private class ArrayPointListItem : ListViewItem
        {
            public PlotObjectTarget Target { get; private set; }

            public ArrayPointListItem(PlotObjectTarget target)
            {
                Target = target;
                // Shows up to four decimals. For example, X 1.23456 and Y 2 give "1.2346 μm, 2
                // μm".
                Text = string.Format("{0:0.####} μm, {1:0.####} μm", Target.X, Target.Y);
            }
        }
    }
}
