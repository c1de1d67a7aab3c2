/*
 * Checks the SVD routines. sinfit3 and sinfit4 fit the amplitude, frequency, phase and offset of a
 * sampled sine in place through raw pointers. The IIR filter must keep its output bounded for a
 * band-pass at its centre frequency and for a full-scale short step.
 */
using System;
using System.Linq;
using Xunit;

namespace AnalysisStudio.Tests.SineFit
{
    public class SineFitTests
    {
        [Fact]
        public unsafe void Sinfit3And4_FitASampledSineFromRoughGuesses()
        {
            // y = 2.5 sin(3x + 0.7) + 1.2 with a little deterministic noise
            var x = Enumerable.Range(0, 200).Select(i => i * 0.05).ToArray();
            var y = x.Select((t, i) => 2.5 * Math.Sin(3.0 * t + 0.7) + 1.2 + 0.01 * Math.Sin(17.0 * i)).ToArray();

            // Each array holds five coefficients, and the first four are compared in the order
            // amplitude, frequency, phase, offset. sinfit4 starts from 2.9 and must reach 3.0 as
            // well.
            var c3 = new double[] { 1.0, 3.0, -2.0, 0.0, 0.0 };   // frequency known
            var c4 = new double[] { 2.0, 2.9, 0.0, 1.0, 0.0 };    // guesses as PlugInSineFitting makes them
            // fixed pins the managed arrays so that the pointers stay valid for the duration of
            // both calls.
            fixed (double* p3 = c3, p4 = c4, px = x, py = y)
            {
                SVD.SVD.sinfit3(p3, x.Length, px, py);
                SVD.SVD.sinfit4(p4, x.Length, px, py);
            }
            // Rounding to two places tolerates the 0.01 noise term.
            Assert.Equal(new[] { 2.5, 3.0, 0.7, 1.2 }, c3.Take(4).Select(v => Math.Round(v, 2)));
            Assert.Equal(new[] { 2.5, 3.0, 0.7, 1.2 }, c4.Take(4).Select(v => Math.Round(v, 2)));
        }

        [Fact]
        public void IIRBandPass_BelowASixthOfTheSampleRate_StaysBounded()
        {
            var filter = new SVD.IIR();
            filter.Initialize(SVD.IIR.FilterType.BANDPASS, 48000.0, 1000.0, 1.0);
            // A 1 kHz sine sampled at 48 kHz sits at the 1 kHz centre, well under 8 kHz (a sixth
            // of the rate), so the peak should stay near unity.
            var y = filter.Process(Enumerable.Range(0, 2000).Select(i => Math.Sin(2 * Math.PI * 1000.0 * i / 48000.0)).ToArray());
            Assert.InRange(y.Max(v => Math.Abs(v)), 0.5, 1.5);
        }

        [Fact]
        public void IIRShortSamples_SaturatingAtFullScale_ClipToTheMaximum()
        {
            var filter = new SVD.IIR();
            filter.Initialize(SVD.IIR.FilterType.LOWPASS, 48000.0, 2000.0, 2.0);
            var step = new short[200];
            // The input steps from 0 to full scale. Any overshoot past short.MaxValue must clip
            // rather than wrap to a negative value.
            for (int i = 1; i < step.Length; i++) step[i] = short.MaxValue;
            var y = filter.Process(step);
            Assert.Equal(short.MaxValue, y.Max());
            Assert.True(y.Min() >= 0, "a clipped sample flipped sign");
        }
    }
}
