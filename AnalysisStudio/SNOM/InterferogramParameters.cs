/*
 * Holds the settings for acquiring one interferogram sweep: the sweep range and units, the sweep
 * duration, the acquisition channels, the point count, and the position-sync options. Its three
 * value constructors derive a point count and a duration from different inputs, then all funnel
 * through Initialize so every field is set the same way. SweepIncrement, SweepVelocity and
 * DataRate are computed on each read from the stored fields and are never stored. Copy, the copy
 * constructor and Clone give a new channel array, and Equals compares the settings field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Sweep;

namespace AnalysisStudio.SNOM
{
    /// \brief This class contains all the parameters for acquisition sequence of an interferogram.
    public class InterferogramParameters : IEquatable<InterferogramParameters>, ICloneable
    {
        public double SweepStart { get; set; }
        public double SweepEnd { get; set; }
        public string SweepUnits { get; set; }
        public TimeSpan SweepTime { get; set; }
        public DataChannel[] AcquisitionChannels { get; set; }
        public int AcquisitionPointCount { get; set; }
        public bool PositionSyncEnabled { get; set; }
        public double PositionSyncDistance { get; set; }
        public bool DoOverrideNBFrequencyFit { get; set; }

        /// <summary>
        /// Signed step between adjacent points, so it is negative when SweepEnd &lt; SweepStart.
        /// For example, a range of 0 to 50 with 101 points gives 50/100 = 0.5. Fewer than two
        /// points gives 0 rather than dividing by zero or by a negative count.
        /// </summary>
        public double SweepIncrement
        {
            get
            {
                return AcquisitionPointCount < 2
                           ? 0.0
                           : (SweepEnd - SweepStart)/(AcquisitionPointCount - 1);
            }
        }

        /// <summary>
        /// Unlike SweepIncrement this is unsigned. A zero SweepTime, which is the default
        /// constructor's value, makes the double division give infinity, or NaN when the range is
        /// also zero.
        /// </summary>
        public double SweepVelocity { get { return Math.Abs(SweepEnd - SweepStart)/SweepTime.TotalSeconds; } }
        /// <summary>
        /// Counts the intervals between points, not the points themselves. For example, 101 points
        /// over 5 s gives 20 per second.
        /// </summary>
        public double DataRate { get { return (AcquisitionPointCount - 1) / SweepTime.TotalSeconds; } }


        public InterferogramParameters()
        {
            SweepTime = TimeSpan.FromSeconds(0);
            // Starts from an empty array rather than null so that Copy's Clone and Equals'
            // SequenceEqual have an array to work on.
            AcquisitionChannels = new DataChannel[0];
        }

        public InterferogramParameters(
            double sweepStart, double sweepEnd, string sweepUnits, TimeSpan sweepTime,
            IEnumerable<DataChannel> acqChannels, int acqPoints,
            bool posSyncEnabled = false, double posSyncDistance = 0.0, bool doOverrideNBFrequencyFit = false)
        {
            Initialize(
                sweepStart, sweepEnd, sweepUnits, sweepTime,
                acqChannels, acqPoints,
                posSyncEnabled, posSyncDistance, doOverrideNBFrequencyFit);
        }

        public InterferogramParameters(
            ChannelDefinition sweepChannel, double sweepStart, double sweepEnd, string sweepUnits, double sweepRate, double dataRate, IEnumerable<DataChannel> acqChannels,
            bool posSyncEnabled = false, double posSyncDistance = 0.0, bool doOverrideNBFrequencyFit = false)
        {
            // Cap sweep range so it does not exceed the axis range.
            sweepStart = Math.Max(sweepChannel.Min, sweepStart);
            // Example: an axis of 0..100 with a requested sweep of -10..50 becomes 0..50.
            sweepEnd = Math.Min(sweepChannel.Max, sweepEnd);

            // The duration comes from the clamped range divided by the rate, e.g. 50/10 gives 5 s.
            var sweepTime = TimeSpan.FromSeconds(Math.Abs((sweepEnd - sweepStart)/sweepRate));
            // One point at the start plus one per sample interval: 20/s over 5 s rounds to 100, so
            // there are 101 points.
            var acqPoints = 1 + (int)Math.Round(dataRate * sweepTime.TotalSeconds);
            if (posSyncEnabled && !posSyncDistance.Equals(0.0))
            {
                // With position sync on and a non-zero distance, the point count follows the
                // spacing instead of the data rate, and the sweep time is kept.
                acqPoints = CalculateNumPoints(sweepStart, sweepEnd, posSyncDistance);
            }
            Initialize(
                sweepStart, sweepEnd, sweepUnits, sweepTime,
                acqChannels, acqPoints,
                posSyncEnabled, posSyncDistance, doOverrideNBFrequencyFit);
        }

        public InterferogramParameters(
          SweepParameters sweepParams, IEnumerable<DataChannel> acqChannels,
          bool posSyncEnabled = false, double posSyncDistance = 0.0, bool doOverrideNBFrequencyFit = false)
        {
            // The sweep's Resolution is used directly as the point count, and its Duration as the
            // sweep time.
            var acqPoints = sweepParams.Resolution;
            if (posSyncEnabled && !posSyncDistance.Equals(0.0))
            {
                acqPoints = CalculateNumPoints(sweepParams.Start, sweepParams.End, posSyncDistance);
            }
            Initialize(
                sweepParams.Start, sweepParams.End, sweepParams.SweepChannel.Units, sweepParams.Duration,
                acqChannels, acqPoints,
                posSyncEnabled, posSyncDistance, doOverrideNBFrequencyFit);
        }


        public InterferogramParameters(InterferogramParameters obj) : this()
        {
            // The chained default constructor runs first, and Copy then overwrites every field.
            Copy(obj);
        }


        private void Initialize(
            double sweepStart, double sweepEnd, string sweepUnits, TimeSpan sweepTime,
            IEnumerable<DataChannel> acqChannels, int acqPoints,
            bool posSyncEnabled, double posSyncDistance, bool doOverrideNBFrequencyFit)
        {
            SweepStart = sweepStart;
            SweepEnd = sweepEnd;
            SweepTime = sweepTime;
            SweepUnits = sweepUnits;
            // ToArray takes a snapshot, so later changes to the caller's sequence do not reach
            // this object. A null sequence throws.
            AcquisitionChannels = acqChannels.ToArray();
            AcquisitionPointCount = acqPoints;
            PositionSyncEnabled = posSyncEnabled;
            PositionSyncDistance = posSyncDistance;
            DoOverrideNBFrequencyFit = doOverrideNBFrequencyFit;
        }


        private int CalculateNumPoints(double sweepStart, double sweepEnd, double posSyncDistance)
        {
            // Truncates instead of rounding. For example, 50/0.3 + 1 = 167.67, which gives 167
            // points.
            return (int)(Math.Abs(sweepEnd - sweepStart) / posSyncDistance + 1.0);
        }


        public void Copy(InterferogramParameters obj)
        {
            SweepStart = obj.SweepStart;
            SweepEnd = obj.SweepEnd;
            SweepUnits = obj.SweepUnits;
            SweepTime = obj.SweepTime;
            // Array.Clone gives a new array of the same elements. The elements themselves are not
            // cloned.
            AcquisitionChannels = (obj.AcquisitionChannels.Clone()) as DataChannel[];
            AcquisitionPointCount = obj.AcquisitionPointCount;
            PositionSyncEnabled = obj.PositionSyncEnabled;
            PositionSyncDistance = obj.PositionSyncDistance;
            DoOverrideNBFrequencyFit = obj.DoOverrideNBFrequencyFit;
        }


        public object Clone()
        {
            return new InterferogramParameters(this);
        }


        public bool Equals(InterferogramParameters obj)
        {
            if (null == obj)
            {
                return false;
            }
            // With no operator overload in this class, this is a reference check, which
            // short-circuits comparing an object with itself.
            if (this == obj)
            {
                return true;
            }

            return SweepStart.Equals(obj.SweepStart)
                && SweepEnd.Equals(obj.SweepEnd)
                && string.Equals(SweepUnits, obj.SweepUnits)
                && SweepTime.Equals(obj.SweepTime)
                && AcquisitionChannels.SequenceEqual(obj.AcquisitionChannels)
                && AcquisitionPointCount.Equals(obj.AcquisitionPointCount)
                && PositionSyncEnabled.Equals(obj.PositionSyncEnabled)
                && PositionSyncDistance.Equals(obj.PositionSyncDistance);
        }
    }
}
