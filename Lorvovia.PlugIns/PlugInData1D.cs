/*
 * Holds one evenly spaced series of double samples with its axis, color and unit metadata, and
 * maps between sample indices and x positions. Sample i sits at x = Start + i / Resolution, so
 * Resolution is samples per x unit, and End, XData and the double indexer all follow that rule. In
 * XML the array itself is ignored and the samples travel as a Base64 string through DataBase64.
 * Copies go through CopyTo, which gives the target its own sample array, and ConvertResolution
 * resamples the series in place by linear interpolation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.Metric;
using Lorvovia.AXD;
using Lorvovia.PlugIns;
namespace Lorvovia.PlugIns
{
    // Example PlugInData1D
    //
    public class PlugInData1D : PlugInData, ICloneable
    {
        public bool DoOverrideColor { get; set; } = true;
        /// <summary>
        /// Samples per x unit: End and XData divide the index by it, and the double indexer
        /// multiplies the x offset by it.
        /// </summary>
        public double Resolution { get; set; } = 1.0;
        public double SampleRate { get; set; } = 1.0;
        public string Color { get; set; } = "Blue";
        /// <summary>
        /// Fallback color that DrawColor uses when Color is not a recognized color name.
        /// </summary>
        public int ColorARGB { get; set; } = System.Drawing.Color.Black.ToArgb();
        public DataUnit XUnits { get; set; } = new DataUnit(Lorvovia.Metric.Metric.BaseMetric, Prefix.none);
        public DataUnit YUnits { get; set; } = new DataUnit(Lorvovia.Metric.Metric.BaseMetric, Prefix.none);
        public string XLabel { get; set; } = "";

        public bool IsVisible { get; set; } = true;

        public PlugInData1D() : base()
        {
        }

        public PlugInData1D(int size) : this()
        {
            this.Data = new double[size];
        }

        public PlugInData1D(int size, double start, double resolution) : this()
        {
            this.Data = new double[size];
            this.Start = start;
            this.Resolution = resolution;
        }

        public PlugInData1D(double[] data) : this()
        {
            this.Data = data;
        }

        public PlugInData1D(double[] data, double start, double resolution) : this()
        {
            this.Data = data;
            this.Start = start;
            this.Resolution = resolution;
        }

        public PlugInData1D(PlugInData1D obj) : this()
        {
            Copy(obj);
        }

        [XmlIgnore]
        public double[] Data { get; set; }

        /// <summary>
        /// XML form of Data. A null array reads as null, and a non-null string is decoded back into
        /// a new array.
        /// </summary>
        [XmlElement("Data")]
        public string DataBase64
        {
            get
            {
                if (this.Data != null)
                    return Lorvovia.AXD.Data.SamplesToBase64(this.Data);
                else
                    return null;
            }
            set
            {
                // Data is cleared first so that a null value leaves no samples instead of keeping
                // the previous ones.
                this.Data = null;
                if (value != null)
                    this.Data = Lorvovia.AXD.Data.Base64ToSamples(value);
            }
        }
        public double Start { get; set; }

        /// <summary>
        /// x of the last sample. For example, Start 10, Resolution 2 and 5 samples give 10 + 4 / 2
        /// = 12, and an empty series gives Start.
        /// </summary>
        public double End => Start + Math.Max(Length - 1, 0) / Resolution;

        public int Length
        {
            get
            {
                if (this.Data != null)
                    return this.Data.Length;
                return 0;
            }
        }

        public System.Drawing.Color DrawColor
        {
            get
            {
                // A name such as "Blue" resolves to a known color. An unrecognized name, or the
                // hex name System.Drawing gives an unnamed color, is not a known color, so the
                // ARGB value is used instead.
                System.Drawing.Color color = System.Drawing.Color.FromName(this.Color);

                if (!color.IsKnownColor)
                    color = System.Drawing.Color.FromArgb(this.ColorARGB);

                return color;
            }
            set
            {
                // Both values are stored so that a named color round-trips by its name and an
                // unnamed one by its ARGB value.
                Color = value.Name;
                ColorARGB = value.ToArgb();
            }
        }

        public bool XAxisInverted { get; set; } = false;
        public double[] XData
        {
            get
            {
                double[] dx;
                // Any failure, such as a null Data, yields an empty array instead of an exception.
                // With Start 10 and Resolution 2 the values run 10, 10.5, 11 and so on.
                try
                {
                    dx = new double[Data.Length];
                    if (dx.Length != 0)
                        dx[0] = this.Start;
                    for (int i = 1; i < Data.Length; i++)
                    {
                        dx[i] = this.Start + i / this.Resolution;
                    }
                    return dx;
                }
                catch
                {
                    return new double[0];
                }
            }
        }

        public double[] YData
        {
            get
            {
                try
                {
                    // An unset Data reads as an empty array.
                    return this.Data ?? new double[0];
                }
                catch
                {
                    return new double[0];
                }
            }
        }

        public int DatasetIndex { get; set; }

        public void printPlugInData1D()
        {
            for (int i = 0; i < Data.Length; i++)
            {
            }
        }

        /// <summary>
        /// Raw index access: an index out of range throws just as a plain array access does.
        /// </summary>
        public double this[int index]
        {
            get { return this.Data[index]; }
            set { this.Data[index] = value; }
        }

        public double this[double x]
        {
            get
            {
                // Converts x to a sample index, truncating toward zero: with Start 10 and
                // Resolution 2, x = 11.3 gives 1.3 * 2 = 2.6, which becomes 2. Reads clamp, so an
                // index at or past the end returns the last sample and a negative index returns
                // the first.
                int ndx = (int)((x - this.Start) * this.Resolution);
                if (ndx > 0 && ndx < this.Data.Length)
                    return this.Data[ndx];
                if (ndx >= this.Data.Length)
                    return this.Data[this.Data.Length - 1];
                return this.Data[0];
            }
            set
            {
                // Writes that fall outside the sample range are ignored, not clamped.
                int ndx = (int)((x - this.Start) * this.Resolution);
                if (ndx >= 0 && ndx < this.Data.Length)
                    this.Data[ndx] = value;
            }
        }

        public override PlugInData Duplicate()
        {
            return new PlugInData1D(this);
        }

        public override object Clone()
        {
            return new PlugInData1D(this);
        }

        public void Copy(PlugInData1D obj)
        {
            // Pulls state from obj by having obj push its state into this instance.
            obj.CopyTo(this);
        }

        public void CopyTo(PlugInData1D newData)
        {
            // The PlugInData base members are copied here as well, so this method alone produces a
            // full copy.
            newData.Name = Name;
            newData.GroupLabel = GroupLabel;
            newData.DataType = DataType;
            newData.DataTypeLabel = DataTypeLabel;
            newData.XLabel = XLabel;
            newData.XUnits = XUnits;
            newData.YUnits = YUnits;
            newData.Resolution = Resolution;
            newData.SampleRate = SampleRate;
            newData.ScanRate = ScanRate;
            newData.Reference = Reference;
            newData.SrcReference = SrcReference;
            newData.DatasetIndex = DatasetIndex;
            newData.Color = Color;
            newData.ColorARGB = ColorARGB;
            newData.DoOverrideColor = DoOverrideColor;
            newData.IsVisible = IsVisible;
            newData.Start = Start;
            newData.XAxisInverted = XAxisInverted;
            // A new array is allocated and filled element by element, so the copy never shares
            // samples with its source.
            newData.Data = Data == null ? null : new double[Data.Length];
            for (int i = 0; i < Length; i++)
                newData[i] = Data[i];
        }

        /// <summary>
        /// Resamples the data at the new resolution
        /// </summary>
        /// <param name="resolution"></param>
        public void ConvertResolution(double resolution)
        {
            // Does nothing for an empty series or when the resolution is unchanged.
            if (this.Length > 0 && resolution != this.Resolution)
            {
                // The length scales with the resolution ratio: 5 samples at Resolution 1 converted
                // to 2 give Math.Round(5 * 2) = 10 samples.
                int newLength = Convert.ToInt32(Math.Round(this.Length * Math.Abs(resolution / this.Resolution)));
                double[] data = new double[newLength];
                double resMult = this.Resolution / resolution;
                // A negative ratio means the axis direction flips, so the new first x is the old
                // last x, Start + (Length - 1) / Resolution.
                double newStart = resMult > 0 ? this.Start : this.Start + (this.Length - 1) / this.Resolution;
                for (int i = 0; i < newLength; i++)
                {
                    // Position of new sample i on the old index scale. In the 1-to-2 example the
                    // step is 0.5, so new sample 3 sits at old index 1.5 and takes the midpoint of
                    // old samples 1 and 2.
                    double pos = i * Math.Abs(resMult);
                    int posi = Convert.ToInt32(Math.Floor(pos));
                    // Interpolates linearly between the two neighbouring old samples. Positions at
                    // or past the last old sample repeat it, so in the example new samples 8 and 9
                    // both take old sample 4.
                    if (posi < this.Length - 1)
                    {
                        double pi = this.Data[posi];
                        double pi1 = this.Data[posi + 1];
                        double posf = pos - posi;
                        data[i] = pi + posf * (pi1 - pi);
                    }
                    else
                        data[i] = this.Data[posi];
                }
                // When the old and new resolutions differ in sign, the samples were produced in
                // old order, so they are reversed to run from the new Start.
                if (0 > this.Resolution * resolution)
                    data = data.Reverse().ToArray();
                this.Resolution = resolution;
                this.Start = newStart;
                this.Data = data;
            }
        }
    }
}
