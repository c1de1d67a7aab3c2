using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Lorvovia.Metric;

namespace Lorvovia.Stage
{
    /// <summary>
    /// An class for a range of equally spaced values.
    /// </summary>
    public class SampledRange : IEquatable<SampledRange>, System.ICloneable
    {
        /// <summary>
        /// Gets or sets the units for this range.
        /// </summary>
        /// <value>
        /// The units.
        /// </value>
        public string Units { get; set; }

        /// <summary>
        /// Gets or sets the start of this range.
        /// </summary>
        /// <value>
        /// The start.
        /// </value>
        public double Start { get; set; }

        /// <summary>
        /// Gets or sets the increment amount.
        /// </summary>
        /// <value>
        /// The increment.
        /// </value>
        public double Increment { get; set; }

        /// <summary>
        /// Gets or sets the number of points.
        /// </summary>
        /// <value>
        /// The number points.
        /// </value>
        public int NumPoints { get; set; }

        /// <summary>
        /// Gets the end of this range.
        /// </summary>
        /// <value>
        /// The end.
        /// </value>
        public double End
        {
            get
            {
                // With NumPoints 0 this gives Start minus Increment, so End lies before Start.
                return this.Start + (this.Increment * (this.NumPoints - 1));
            }
        }

        /// <summary>
        /// Gets the largest value in this range.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public double Max
        {
            get
            {
                // A negative Increment puts End below Start, so Max and Min compare both ends
                // rather than trusting their order.
                return Math.Max(this.Start, this.End);
            }
        }

        /// <summary>
        /// Gets the smallest value in this range.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public double Min
        {
            get
            {
                return Math.Min(this.Start, this.End);
            }
        }

        /// <summary>
        /// Gets the data unit for this range.
        /// </summary>
        /// <value>
        /// The data unit.
        /// </value>
        public DataUnit DataUnit
        {
            get
            {
                // A new DataUnit is built from Units on every read.
                return new Lorvovia.Metric.DataUnit(this.Units);
            }
        }

        /// <summary>
        /// Gets the starting value as a DataValue.
        /// </summary>
        /// <value>
        /// The DV start.
        /// </value>
        public DataValue DVStart
        {
            get
            {
                // Start 2.5 with Units "mm" gives the text "2.5 mm".
                return new DataValue(string.Format("{0} {1}", this.Start, this.Units));
            }
        }

        /// <summary>
        /// Gets the ending value as a DataValue.
        /// </summary>
        /// <value>
        /// The DV end.
        /// </value>
        public DataValue DVEnd
        {
            get
            {
                return new DataValue(string.Format("{0} {1}", this.End, this.Units));
            }
        }

        /// <summary>
        /// Gets the range span as a DataValue.
        /// </summary>
        /// <value>
        /// The DV span.
        /// </value>
        public DataValue DVSpan
        {
            get
            {
                // The absolute value keeps the span non-negative for a negative Increment;
                // Increment -0.5 with NumPoints 5 gives 2.
                return new DataValue(string.Format("{0} {1}", System.Math.Abs(this.Increment * (this.NumPoints - 1)), this.Units));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampledRange"/> class.
        /// </summary>
        public SampledRange()
        {
            // Units starts empty rather than null, so the DataValue text always has a units part.
            this.Units = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampledRange"/> class.
        /// </summary>
        /// <param name="obj">The object.</param>
        public SampledRange(SampledRange obj)
        {
            this.Copy(obj);
        }

        /// <summary>
        /// Determines whether this range contains the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [contains] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(double value)
        {
            // This tests the closed interval between the ends, not whether value falls on a sample
            // point. Start 0, Increment 0.5, NumPoints 3 contains 0.3. NaN is never contained.
            var range_end = this.End;
            var range_min = Math.Min(this.Start, range_end);
            var range_max = Math.Max(this.Start, range_end);

            return (range_min <= value) && (value <= range_max);
        }

        /// <summary>
        /// As an enumerable.
        /// </summary>
        /// <returns>The IEnumerable.</returns>
        public IEnumerable<double> AsEnumerable()
        {
            // Nothing is yielded when NumPoints is zero or negative. NumPoints, Start and
            // Increment are read again at each step, so changing them mid-enumeration changes the
            // later values.
            for (int i = 0; i < this.NumPoints; ++i)
            {
                // Each point is computed from its index rather than summed, so rounding error does
                // not build up along the range.
                yield return (this.Start + (i * this.Increment));
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="SampledRange" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The right hand side object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="SampledRange" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(SampledRange obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // A null Units equals only another null Units.
            if (!string.Equals(this.Units, obj.Units))
            {
                return false;
            }
            // double.Equals treats NaN as equal to NaN, unlike the == operator.
            if (!this.Start.Equals(obj.Start))
            {
                return false;
            }
            if (!this.Increment.Equals(obj.Increment))
            {
                return false;
            }

            return this.NumPoints.Equals(obj.NumPoints);
        }

        /// <summary>
        /// Copies from.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void Copy(SampledRange obj)
        {
            // obj must not be null.
            this.Units = obj.Units;
            this.Start = obj.Start;
            this.Increment = obj.Increment;
            this.NumPoints = obj.NumPoints;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            return new SampledRange(this);
        }
    }
}
