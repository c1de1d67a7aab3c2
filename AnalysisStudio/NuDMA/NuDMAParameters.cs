/*
 * Holds one sweep setup: a start-to-end range, point count, cycle rate, acquisition channels and
 * two trigger configurations, and derives heating rate and step size from them. Copy overwrites
 * every field from another instance, and both the copy constructor and Clone go through it.
 */
using System;
using System.Collections.Generic;

namespace AnalysisStudio.NuDMA
{
    public class NuDMAParameters : ICloneable
    {
        public string Units;
        public double Start;
        public double End;
        public bool HighPower4X;
        public int Resolution;
        public double CycleRate;
        public int PreRamps;

        public List<Lorvovia.Data.DataChannel> AcqChannels;

        public bool IsBiDirectional;
        public int NumIterations;
        public DateTime TimeStamp;

        public bool TriggerEnabled;
        public string TriggerInput;
        public string TriggerAverageTime;
        public string TriggerMinimum;
        public string TriggerPeakDelta;

        public bool Trigger2Enabled;
        public string Trigger2Input;
        public string Trigger2AverageTime;
        public string Trigger2Minimum;
        public string Trigger2PeakDelta;

        /// <summary>
        /// Span times CycleRate over Resolution; for example Start 20, End 120, CycleRate 1 and
        /// Resolution 50 give 100 × 1 / 50 = 2.
        /// </summary>
        public double HeatingRate { get { return (Math.Abs(End - Start) * CycleRate) / Resolution; } }
        /// <summary>
        /// Resolution points span both ends, so there are Resolution - 1 gaps; 100 over 11 points
        /// gives a step of 10. Below 2 points the divisor is 1, so the step is the whole span.
        /// </summary>
        public double StepSize { get { return (Math.Abs(End - Start) / (Resolution < 2 ? 1 : Resolution - 1)); } }

        public void Copy(NuDMAParameters obj)
        {
            Units = obj.Units;
            Start = obj.Start;
            End = obj.End;
            HighPower4X = obj.HighPower4X;
            Resolution = obj.Resolution;
            CycleRate = obj.CycleRate;
            PreRamps = obj.PreRamps;
            // Only the list reference is copied, so a clone and its source share one channel list.
            AcqChannels = obj.AcqChannels;
            IsBiDirectional = obj.IsBiDirectional;
            NumIterations = obj.NumIterations;
            TimeStamp = obj.TimeStamp;

            TriggerEnabled = obj.TriggerEnabled;
            TriggerInput = obj.TriggerInput;
            TriggerAverageTime = obj.TriggerAverageTime;
            TriggerMinimum = obj.TriggerMinimum;
            TriggerPeakDelta = obj.TriggerPeakDelta;

            Trigger2Enabled = obj.Trigger2Enabled;
            Trigger2Input = obj.Trigger2Input;
            Trigger2AverageTime = obj.Trigger2AverageTime;
            Trigger2Minimum = obj.Trigger2Minimum;
            Trigger2PeakDelta = obj.Trigger2PeakDelta;
        }

        public object Clone()
        {
            return new NuDMAParameters(this);
        }

        public NuDMAParameters(NuDMAParameters obj)
        {
            // A null obj throws at the first field read.
            Copy(obj);
        }

        public NuDMAParameters() { }
    }
}
