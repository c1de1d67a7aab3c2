/*
 * Carries scan-line timing: the trace rate, the retrace rate, both in hertz, and whether a retrace
 * pass is made. It supports copy, clone, exact value equality and a text form.
 */
using System;

namespace Lorvovia.Stage
{
    public class StageScanTiming : ICloneable, IEquatable<StageScanTiming>
    {
        public StageScanTiming() { }

        public StageScanTiming(StageScanTiming other)
        {
            HasRetrace = other.HasRetrace;
            RateTraceHz = other.RateTraceHz;
            RateRetraceHz = other.RateRetraceHz;
        }

        public object Clone() => new StageScanTiming(this);

        /// <summary>
        /// Explicit interface implementation: it is reachable only through
        /// IEquatable&lt;StageScanTiming&gt; or through the object Equals override below.
        /// </summary>
        bool IEquatable<StageScanTiming>.Equals(StageScanTiming other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Both rates are compared even when HasRetrace is false, so two timings that differ
            // only in an inactive retrace rate are still unequal.
            return HasRetrace.Equals(other.HasRetrace)
                && RateTraceHz.Equals(other.RateTraceHz)
                && RateRetraceHz.Equals(other.RateRetraceHz);
        }

        public override bool Equals(object obj) => ((IEquatable<StageScanTiming>)this).Equals(obj as StageScanTiming);

        public override int GetHashCode()
        {
            unchecked
            {
                // Overflow is fine, just wrap
                int hash = (int)2166136261;

                // Hashes the same three fields that equality compares, in the order HasRetrace,
                // trace rate, retrace rate.
                hash = (hash * 16777619) ^ HasRetrace.GetHashCode();
                hash = (hash * 16777619) ^ RateTraceHz.GetHashCode();
                hash = (hash * 16777619) ^ RateRetraceHz.GetHashCode();

                return hash;
            }
        }

        public override string ToString()
        {
            return $"[{RateTraceHz} Hz, {RateRetraceHz} Hz, {(HasRetrace ? "Do Retrace" : "No Retrace")}";
        }

        public float RateTraceHz;
        public float RateRetraceHz;
        public bool HasRetrace;
    }
}
