/*
 * Describes one scan axis for an optimization: the actuator to move, a start position, a step size
 * and a point count, from which the covered range is derived. The step may be negative, so MinPos
 * and MaxPos order the two end positions instead of assuming start is lowest. The copy constructor
 * and Clone share the same actuator reference with the source.
 */
using System;

namespace AnalysisStudio.NanoIR
{
    public class OptimizeAxisInfo : ICloneable
    {
        public OptimizeAxisInfo()
        {
        }

        public OptimizeAxisInfo(Actuators.IActuator actuator, double start, double step, int points) : this()
        {
            Actuator = actuator;
            StartPos = start;
            StepSize = step;
            Points = points;
        }

        public OptimizeAxisInfo(OptimizeAxisInfo obj) : this()
        {
            Actuator = obj.Actuator;
            StartPos = obj.StartPos;
            StepSize = obj.StepSize;
            Points = obj.Points;
        }

        public Actuators.IActuator Actuator { get; set; }

        public double StartPos { get; set; }

        public double StepSize { get; set; }

        public int Points { get; set; }

        public double MinPos
        {
            get
            {
                // The last point sits at StartPos plus (Points - 1) steps. For example, start 10,
                // step -2 and 6 points end at 0, giving MinPos 0, MaxPos 10 and CenterPos 5. With
                // 0 or 1 points the span is clamped to zero, so both limits equal StartPos.
                return Math.Min(StartPos, StartPos + Math.Max(0, Points - 1) * StepSize);
            }
        }

        public double MaxPos
        {
            get
            {
                return Math.Max(StartPos, StartPos + Math.Max(0, Points - 1) * StepSize);
            }
        }

        public double CenterPos
        {
            get
            {
                return 0.5 * (MinPos + MaxPos);
            }
        }

        public object Clone()
        {
            return new OptimizeAxisInfo(this);
        }
    }
}
