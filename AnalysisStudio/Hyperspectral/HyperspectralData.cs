/*
 * Holds hyperspectral acquisition data in memory and converts it to and from the AXD serialization
 * types. SampledRange describes one evenly spaced axis by its start, increment and point count,
 * and derives its end, bounds, span and sample values from these. HyperspectraRange groups three
 * such axes for X, Y and wavenumber. HyperspectraData is one spectrum at one tip location on one
 * channel. Its coaverage count lets AddCoavg merge further spectra into a running weighted mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Metric;

using AnalysisStudio.AFM;

namespace AnalysisStudio.Hyperspectral
{
    public class SampledRange : IEquatable<SampledRange>, ICloneable
    {
        public string Units { get; set; }
        public double Start { get; set; }
        public double Increment { get; set; }
        public int NumPoints { get; set; }

        /// <summary>
        /// Position of the last sample. For Start 1000, Increment -2 and NumPoints 3 it is 996;
        /// with NumPoints 0 it evaluates to Start minus Increment.
        /// </summary>
        public double End
        {
            get
            { 
                // Start(1) + n * Inc, where n=[0,NumPoints-1]
                return this.Start + this.Increment * (this.NumPoints - 1);
            }
        }

        /// <summary>
        /// Max and Min order Start and End, so a negative increment still gives Min ≤ Max: 996 and
        /// 1000 in the example above.
        /// </summary>
        public double Max
        {
            get { return Math.Max(this.Start, this.End); }
        }

        public double Min
        {
            get { return Math.Min(this.Start, this.End); }

        }
        public DataUnit DataUnit
        {
            get { return new DataUnit(this.Units); }
        }

        /// <summary>
        /// DVStart, DVEnd and DVSpan build a number, a space and Units for DataValue to parse; the
        /// number is formatted with the current culture.
        /// </summary>
        public DataValue DVStart
        {
            get { return new DataValue(string.Format("{0} {1}", this.Start, this.Units)); }
        }

        public DataValue DVEnd
        {
            get { return new DataValue(string.Format("{0} {1}", this.End, this.Units)); }
        }

        /// <summary>
        /// Absolute distance from the first to the last sample, so a descending range has a
        /// positive span: 4 in the example above.
        /// </summary>
        public DataValue DVSpan
        {
            get { return new DataValue(string.Format("{0} {1}", Math.Abs(this.Increment * (this.NumPoints - 1)), this.Units)); }
        }

        public SampledRange()
        {
            Units = string.Empty;
        }

        public SampledRange(SampledRange obj) : this()
        {
            this.Copy(obj);
        }

        /// <summary>
        /// obj must not be null, because FromAXD reads its fields directly.
        /// </summary>
        public SampledRange(AXDSampledRange obj)
            : this()
        {
            this.FromAXD(obj);
        }

        /// <summary>
        /// Inclusive test that does not depend on direction. With the example range, 996, 998 and
        /// 1000 are inside and 995.9 is not; values between samples also count as inside.
        /// </summary>
        public bool Contains(double value)
        {
            double end = this.End;
            double min = Math.Min(val1: this.Start, val2: end);
            double max = Math.Max(val1: this.Start, val2: end);
            return min <= value && value <= max; // within limits (inclusive)
        }
        
        public AXDSampledRange ToAXD()
        {
            return new AXDSampledRange { Units = this.Units, Start = this.Start, Increment = this.Increment, NumPoints = this.NumPoints };
        }

        public void FromAXD(AXDSampledRange obj)
        {
            this.Units = obj.Units;
            this.Start = obj.Start;
            this.Increment = obj.Increment;
            this.NumPoints = obj.NumPoints;
        }

        /// <summary>
        /// Lazily yields Start + i·Increment for i from 0 to NumPoints-1, and nothing for zero or
        /// negative NumPoints. Each value is computed from Start rather than accumulated, so
        /// rounding error does not build up.
        /// </summary>
        public IEnumerable<double> AsEnumerable()
        {
            for (int i = 0; i < this.NumPoints; i++)
            {
                yield return (this.Start + i * this.Increment);
            }
        }

        #region Implementation of IEquatable<SampledRange>
        /// <summary>
        /// Exact equality of all four values, with the same rules as AXDSampledRange.Equals.
        /// </summary>
        public bool Equals(SampledRange obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return string.Equals(Units, obj.Units) && Start.Equals(obj.Start) && Increment.Equals(obj.Increment) && NumPoints.Equals(obj.NumPoints);
        }
        #endregion

        public void Copy(SampledRange obj)
        {
            this.Units = obj.Units;
            this.Start = obj.Start;
            this.Increment = obj.Increment;
            this.NumPoints = obj.NumPoints;
        }

        public object Clone()
        {
            return new SampledRange(this);
        }
    }

    /// <summary>
    /// The X, Y and wavenumber axes; any of the three fields may be null.
    /// </summary>
    public class HyperspectraRange : ICloneable
    {
        #region Fields
        public SampledRange xRange;
        public SampledRange yRange;
        public SampledRange wnRange;
        #endregion

        public HyperspectraRange() { }

        public HyperspectraRange(HyperspectraRange obj)
            : this()
        {
            this.Copy(obj);
        }

        public HyperspectraRange(AXDHyperspectraRange obj)
            : this()
        {
            this.FromAXD(obj);
        }

        /// <summary>
        /// Null axes are written as empty ranges, so the AXD form always has all three.
        /// </summary>
        public AXDHyperspectraRange ToAXD()
        {
            return new AXDHyperspectraRange
            {
                xRange = (this.xRange ?? new SampledRange()).ToAXD(),
                yRange = (this.yRange ?? new SampledRange()).ToAXD(),
                wnRange = (this.wnRange ?? new SampledRange()).ToAXD()
            };
        }

        /// <summary>
        /// Unlike ToAXD and Copy, this does not replace nulls, so each AXD sub-range must be
        /// present.
        /// </summary>
        public void FromAXD(AXDHyperspectraRange obj)
        {
            this.xRange = new SampledRange(obj.xRange);
            this.yRange = new SampledRange(obj.yRange);
            this.wnRange = new SampledRange(obj.wnRange);
        }

        public void Copy(HyperspectraRange obj)
        {
            this.xRange = (SampledRange)((obj.xRange ?? new SampledRange()).Clone());
            this.yRange = (SampledRange)((obj.yRange ?? new SampledRange()).Clone());
            this.wnRange = (SampledRange)((obj.wnRange ?? new SampledRange()).Clone());
        }

        public object Clone()
        {
            return new HyperspectraRange(this);
        }
    }

    public class HyperspectraData : ICloneable
    {
        #region Fields
        /// <summary>
        /// Tip location in um from origin
        /// </summary>
        public AFM.Location Location;

        /// <summary>
        /// Acquired data channnel description
        /// </summary>
        public DataChannel Channel;

        /// <summary>
        /// Just the data array with data transformation applied
        /// </summary>
        public float[] Data;

        public int Index;

        /// <summary>
        /// Number of spectra averaged into Data; AddCoavg uses it as this spectrum's weight.
        /// </summary>
        public int Coaverages;
        #endregion

        /// <summary>
        /// Defaults: location at the origin, disabled channel, empty data, zero index and zero
        /// coaverages, so IsEmpty is true.
        /// </summary>
        public HyperspectraData()
        {
            Location = new Location(0f, 0f);
            Channel = DataChannel.DisabledChannel;
            Data = new float[0];
            Index = 0;
            Coaverages = 0;
        }

        public HyperspectraData(HyperspectraData obj)
            : this()
        {
            this.Copy(obj);
        }

        public HyperspectraData(AXDHyperspectraData obj, IEnumerable<Lorvovia.Data.DataChannel> channelCache)
            : this()
        {
            this.FromAXD(obj, channelCache);
        }

        #region Properties
        public int Length
        {
            get
            {
                if (this.Data == null) return 0;
                return this.Data.Length;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return this.Data == null || this.Data.Length.Equals(0);
            }
        }
        #endregion

        /// <summary>
        /// If this spectrum is empty, it becomes a deep copy of obj. Otherwise each sample becomes
        /// the mean weighted by the coaverage counts, up to the shorter length, and samples beyond
        /// that keep their values. Example: Data[i]=1 with 2 coaverages merged with 4 with 1
        /// coaverage gives (1·2+4·1)/3=2, and Coaverages becomes 3. If both counts are 0, the
        /// division yields NaN.
        /// </summary>
        public void AddCoavg(HyperspectraData obj)
        {
            if (this.IsEmpty)
            {
                this.Copy(obj);
                return;
            }
            int fullLength = Math.Min(Length, obj.Length);
            int coaverages = this.Coaverages + obj.Coaverages;
            for (int i = 0; i < fullLength; i++)
            {
                Data[i] = Convert.ToSingle((Convert.ToDouble(Data[i])*this.Coaverages + obj.Data[i]*obj.Coaverages)/coaverages);
            }
            this.Coaverages = coaverages;
        }

        #region AXD
        /// <summary>
        /// Coordinates become text in the current culture, and the samples are Base64-encoded
        /// through AXDHyperspectraData.Data. A null location or channel leaves the matching text
        /// null.
        /// </summary>
        public AXDHyperspectraData ToAXD()
        {
            return new AXDHyperspectraData
            {
                xCoor = this.Location == null ? null : this.Location.X.ToString(),
                yCoor = this.Location == null ? null : this.Location.Y.ToString(),
                dataSignal = this.Channel == null ? null : this.Channel.DataSignal,
                Data = this.Data
            };
        }

        /// <summary>
        /// A missing coordinate gives a null Location. The channel is matched by name, ignoring
        /// case, in channelCache; if none matches, a new DataChannel is built from the stored name.
        /// Index and Coaverages are not read from the file.
        /// </summary>
        public void FromAXD(AXDHyperspectraData obj, IEnumerable<DataChannel> channelCache)
        {
            this.Location = obj.xCoor == null || obj.yCoor == null ? null : new Location(double.Parse(obj.xCoor), double.Parse(obj.yCoor));
            this.Channel = channelCache.FirstOrDefault(i => string.Equals(obj.dataSignal, i.DataSignal, StringComparison.InvariantCultureIgnoreCase));
            if (this.Channel == null)
            {
                this.Channel = new DataChannel(obj.dataSignal);
            }
            this.Data = obj.Data;
        }
        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Deep copy: the location and sample array are new objects and the channel is cloned.
        /// obj.Channel and obj.Data must not be null.
        /// </summary>
        public void Copy(HyperspectraData obj)
        {
            this.Location = obj.Location == null ? null : new Location(obj.Location.X, obj.Location.Y);
            this.Channel = obj.Channel.Clone() as DataChannel;
            this.Data = obj.Data.ToArray();
            this.Index = obj.Index;
            this.Coaverages = obj.Coaverages;
        }

        public object Clone()
        {
            return new HyperspectraData(this);
        }
        #endregion
    }
}
