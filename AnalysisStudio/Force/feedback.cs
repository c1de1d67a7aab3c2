/*
 * Implements a clamped proportional–integral step. Each Tick adds error × iGain to an accumulator
 * clamped to [LimitMin, LimitMax], then returns the accumulator plus error × pGain, clamped again.
 * Jump sets the accumulator directly. For example, with a setpoint of 1, an input of 0, iGain 0.5
 * and pGain 2 from zero, Tick returns 2.5.
 */
using System;

namespace AnalysisStudio.Force
{
    /// <summary>
    /// Intended to perform integration of deflection and height.
    /// </summary>
    public class feedback
    {
        public feedback()
        {
            iGain = 0.0;
            pGain = 0.0;
            LimitMin = 0.0;
            LimitMax = 10.0;
            Setpoint = 0.0;
        }

        public void Jump(double output)
        {
            m_accum = output;
        }

        public double Setpoint { get; set; }
        public double iGain { get; set; }
        public double pGain { get; set; }
        public double LimitMin { get; set; }
        public double LimitMax { get; set; }

        public double Tick(double input)
        {
            var error = Setpoint - input;
            m_accum = Limit(m_accum + error * iGain);
            return Limit(m_accum + error * pGain);
        }

        double m_accum;

        double Limit( double val )
        {
            return Math.Min(LimitMax, Math.Max(LimitMin, val));
        }
    }
}
