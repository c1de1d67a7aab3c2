/*
 * Exercises the analysis plug-ins by building evenly spaced 1D curves, placing them in a plug-in's
 * Input, calling Do and reading Output back as arrays or single values. Parameters that a
 * plug-in's dialog normally sets are written into private fields through the reflection helpers
 * Set and Get, and plug-ins that read their preview or controls get a form built for them. Beyond
 * the numeric checks, one test shows each parameter control inside its dialog to check its layout.
 * Others cover sine fitting, locale parsing, and data chains that run several plug-ins in sequence
 * and survive XML serialization.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Xunit;

namespace AnalysisStudio.Tests.PlugIns
{
    public class PlugInsTests
    {
        // y[i] = f(x[i]), x = start + i / resolution
        static PlugInData1D Curve(int n, Func<double, double> f, double start = 0, double resolution = 1, string name = "a")
        {
            // Resolution is samples per x unit: Curve(21, f, 0, 2) samples x = 0, 0.5, …, 10, and
            // Curve(11, f, 1200, 0.1) samples x = 1200, 1210, …, 1300.
            var d = new PlugInData1D(Enumerable.Range(0, n).Select(i => f(start + i / resolution)).ToArray(), start, resolution) { Name = name };
            return d;
        }

        /// <summary>
        /// Input is replaced rather than appended to, so one plug-in instance can be run again on
        /// new data, as the peak-finder test does.
        /// </summary>
        static T Run<T>(T plugIn, params PlugInData[] input) where T : PlugIn
        {
            plugIn.Input = new PlugInDataCollection(input);
            plugIn.Do();
            return plugIn;
        }

        /// <summary>
        /// Y and V cast the chosen output to a curve or a single value; R rounds to 6 decimals by
        /// default, so computed doubles compare exactly under Assert.Equal.
        /// </summary>
        static double[] Y(PlugIn p, int i = 0) { return ((PlugInData1D)p.Output[i]).Data; }
        static double V(PlugIn p, int i = 0) { return ((PlugInDataValue)p.Output[i]).Value; }
        static double[] R(double[] v, int digits = 6) { return v.Select(x => Math.Round(x, digits)).ToArray(); }

        // a plug-in parameter its dialog sets
        static T Set<T>(T o, string field, object value)
        {
            // GetField does not return private fields declared on a base type, so the loop walks
            // up the base types until one declares the field; an unknown name throws
            // ArgumentException carrying that name.
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null) { f.SetValue(o, value); return o; }
            }
            throw new ArgumentException(field);
        }

        /// <summary>
        /// The same base-type walk as Set, returning the field's current value.
        /// </summary>
        static object Get(object o, string field)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            throw new ArgumentException(field);
        }

        /// <summary>
        /// A ramp 1..8 whose minimum 1, maximum 8 and mean 4.5 set the normalize and offset
        /// expectations below.
        /// </summary>
        static readonly double[] A = { 1, 2, 3, 4, 5, 6, 7, 8 };
        /// <summary>
        /// Two Gaussians of width 5, height 2 at x = 30 and height 1 at x = 70, sampled at 101
        /// points from 0 to 100 at the default resolution.
        /// </summary>
        static PlugInData1D Gauss2(int n = 101, double res = 1) =>
            Curve(n, x => 2 * Math.Exp(-Math.Pow((x - 30) / 5, 2)) + Math.Exp(-Math.Pow((x - 70) / 5, 2)), 0, res);

        /// <summary>
        /// Each operation combines curve a with curve b, and b is the constant 2.
        /// </summary>
        [Fact]
        public void Arithmetic_CombinesTwoCurvesPointByPoint()
        {
            // Local factories give every run fresh arrays, so nothing one plug-in does to its
            // input can reach the next run.
            PlugInData1D a() => new PlugInData1D((double[])A.Clone(), 0, 1) { Name = "a" };
            PlugInData1D b() => new PlugInData1D(A.Select(v => 2.0).ToArray(), 0, 1) { Name = "b" };
            Assert.Equal(A.Select(v => v + 2), Y(Run(new PlugInAdd(), a(), b())));
            Assert.Equal(A.Select(v => v - 2), Y(Run(new PlugInSubtract(), a(), b())));
            Assert.Equal(A.Select(v => v * 2), Y(Run(new PlugInMultiply(), a(), b())));
            Assert.Equal(A.Select(v => v / 2), Y(Run(new PlugInDivide(), a(), b())));
            Assert.Equal(A.Select(v => (v + 2) / 2), Y(Run(new PlugInAverage(), a(), b())));
        }

        [Fact]
        public void Arithmetic_KeepsTheOverlapBelowZero()
        {
            // Both curves start at x = −4; every output must keep start −4 and all 8 points rather
            // than being clipped at zero.
            PlugInData1D a() => new PlugInData1D((double[])A.Clone(), -4, 1) { Name = "a" };
            PlugInData1D b() => new PlugInData1D(A.Select(v => 2.0).ToArray(), -4, 1) { Name = "b" };
            foreach (var p in new PlugIn[] { new PlugInAdd(), new PlugInSubtract(), new PlugInMultiply() })
                Assert.Equal(new[] { -4.0, 8 }, new[] { ((PlugInData1D)Run(p, a(), b()).Output[0]).Start, Y(p).Length });
        }

        [Fact]
        public void GainNormalizeOffset_ScaleAndShiftEachCurve()
        {
            PlugInData1D a() => new PlugInData1D((double[])A.Clone(), 0, 1) { Name = "a" };
            Assert.Equal(A.Select(v => v * 2.5), Y(Run(Set(new PlugInGain(), "m_gain", 2.5), a())));
            Assert.Equal(R(A.Select(v => (v - 1) / 7).ToArray()), R(Y(Run(new PlugInNormalize(), a()))));
            // With xStart 2 and yStart 1 the curve is scaled so that its value at x = 2, which is
            // 3, becomes 1, hence v / 3.
            Assert.Equal(R(A.Select(v => v / 3).ToArray()), R(Y(Run(Set(Set(new PlugInNormalizeConverge(), "m_xStart", 2.0), "m_yStart", 1.0), a()))));
            Assert.Equal(A.Select(v => v - 3), Y(Run(new PlugInOffsetConstant { Offset = -3 }, a())));
            Assert.Equal(A.Select(v => v - 3), Y(Run(Set(new PlugInOffsetConverge(), "m_xStart", 2.0), a())));   // to y = 0 at x = 2
            var cascade = Run(Set(new PlugInOffsetCascade(), "m_stride", 10.0), a(), a());   // starts at x = 0, y = 0
            // The stride of 10 separates the two identical curves: the first begins at 0 and the
            // second at 10.
            Assert.Equal(new[] { 0.0, 10.0 }, new[] { Y(cascade, 0)[0], Y(cascade, 1)[0] });
        }

        [Fact]
        public void OffsetToZero_Average_CentresTheCurveOnZero()
        {
            // 4.5 is the mean of 1..8, so the result is centred on zero.
            Assert.Equal(A.Select(v => v - 4.5), Y(Run(new PlugInOffsetToZero(), new PlugInData1D((double[])A.Clone(), 0, 1))));
        }

        [Fact]
        public void Normalize_KeepsTheScaleOfACurveWithANaNPoint()
        {
            // Minimum 1 and maximum 3 are taken over the numbers only, so 2 maps to (2 − 1)/2 =
            // 0.5, and the NaN passes through in place.
            Assert.Equal(new[] { 0, double.NaN, 0.5, 1 }, Y(Run(new PlugInNormalize(), new PlugInData1D(new[] { 1, double.NaN, 2, 3 }, 0, 1))));
        }

        [Fact]
        public void Normalize_GivesZerosForAFlatCurve()
        {
            // Maximum equals minimum, so the range is zero, and the result is all zeros rather
            // than the NaN a division by it would give.
            Assert.Equal(new[] { 0.0, 0, 0, 0 }, Y(Run(new PlugInNormalize(), new PlugInData1D(new[] { 2.5, 2.5, 2.5, 2.5 }, 0, 1))));
        }

        [Fact]
        public void Filters_SmoothDifferentiateIntegrateAndPassBands()
        {
            // The spike of 3 spreads as 1 over its own index and both neighbours, as a three-point
            // average would, while the ends stay 0.
            Assert.Equal(new[] { 0.0, 1, 1, 1, 0, 0 }, R(Y(Run(new PlugInSmooth(), new PlugInData1D(new[] { 0.0, 0, 3, 0, 0, 0 }, 0, 1)))));
            var quadratic = Curve(21, x => x * x - 3 * x, 0, 2);
            // A second-order Savitzky–Golay fit reproduces a quadratic exactly, so the output
            // equals the input; x steps by 0.5 here.
            Assert.Equal(R(quadratic.Data), R(Y(Run(new PlugInSavitzkyGolay { PolynomialOrder = 2, SidePoints = 3 }, quadratic))));
            // The derivative of x² − 3x is 2x − 3; two points at each end are left out of the
            // comparison.
            Assert.Equal(R(quadratic.XData.Skip(2).Take(17).Select(x => 2 * x - 3).ToArray()), R(Y(Run(new PlugInDerivative(), quadratic)).Skip(2).Take(17).ToArray()));
            // A constant 1 at a step of 0.5 accumulates 0.5 per point.
            Assert.Equal(R(new[] { 0.5, 1, 1.5, 2, 2.5 }), R(Y(Run(new PlugInIntegral(), Curve(5, x => 1, 0, 2)))));   // NI: x[-1] = initial

            var deglitch = new PlugInDeglitch();   // with no exclusion cursors on its preview
            // A modify form built on the plug-in's own controls is attached through the private
            // field, as its dialog would be.
            Set(deglitch, "m_plugInForm", new FormPlugInModify1D(deglitch, (ControlParameters)deglitch.View));
            var spike = Y(Run(deglitch, Curve(21, x => x == 10 ? 10 : 1)));
            // The spike of 10 at index 10 is removed, and every point comes out as 1.
            Assert.Equal(Enumerable.Repeat(1.0, 21), R(spike));
            // With NumOfPoints 2 the leading NaN is dropped, moving Start to 1, the pair at
            // indices 2–3 is interpolated to 3 and 4, and the run of three at 5–7 is left as NaN.
            var gaps = Run(new PlugInDropOut { NumOfPoints = 2 }, new PlugInData1D(new[] { double.NaN, 2, double.NaN, double.NaN, 5, double.NaN, double.NaN, double.NaN, 9 }, 0, 1));
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, double.NaN, double.NaN, double.NaN, 9 }, new[] { ((PlugInData1D)gaps.Output[0]).Start }.Concat(Y(gaps)));

            // A unit step at sample 100, sampled at 1000 Hz, filtered with a 50 Hz cutoff.
            var step = Curve(400, x => x < 100 ? 0 : 1); step.SampleRate = 1000;
            var low = Run(new PlugInIIRLowPass { CutoffFrequency = 50 }, step);
            // One sample after the step, the low-pass output is still below one half.
            Assert.InRange(Y(low)[101], 0.0, 0.5);
            Assert.Equal(1, Y(low)[399], 3);
            // By the last sample the high-pass output has settled at 0, as the low-pass output has
            // at 1.
            Assert.Equal(0, Y(Run(new PlugInIIRHighPass { CutoffFrequency = 50 }, step))[399], 3);
        }

        [Fact]
        public void HighPass_RemovesAConstantOffsetFromTheFirstPoint()
        {
            var level = Curve(400, x => 5); level.SampleRate = 1000;
            // A constant input gives zero high-pass output at every sample, the first included, so
            // there is no start-up transient.
            Assert.Equal(0, Y(Run(new PlugInIIRHighPass { CutoffFrequency = 50 }, level)).Max(v => Math.Abs(v)), 6);
        }

        [Fact]
        public void Deglitch_RunsWithoutItsDialog()
        {
            // No form is attached here, unlike in the filters test.
            Assert.Equal(Enumerable.Repeat(1.0, 21), R(Y(Run(new PlugInDeglitch(), Curve(21, x => x == 10 ? 10 : 1)))));   // as in a data chain
        }

        [Fact]
        public void FftAndWindows_GiveTheSpectrumAndTheWindowShape()
        {
            // 8 cycles over 64 samples at 64 Hz put the peak at bin 8 with magnitude 32, half the
            // sample count.
            var cos = Curve(64, t => Math.Cos(2 * Math.PI * 8 * t / 64)); cos.SampleRate = 64;
            var fft = Y(Run(new PlugInFFT(), cos));
            Assert.Equal(new[] { 8, 32 }, new[] { Array.IndexOf(fft, fft.Max()), (int)Math.Round(fft.Max()) });

            var window = Y(Run(new PlugInGaussianWindow { Omega = 0.25 }, Curve(40, x => 1)));
            // Omega 0.25 over 40 points gives σ = 10, and the window is centred on index 0.
            Assert.Equal(R(Enumerable.Range(0, 40).Select(i => Math.Exp(-i * i / (2 * 10.0 * 10))).ToArray()), R(window));

            var tukey = Y(Run(new PlugInWindowFunction { WindowStart = 4, WindowWidth = 4, Epsilon = 2 }, Curve(13, x => 1)));
            // Zero up to index 2, 0.5 at indices 3 and 9, and 1 from index 4 to 8.
            Assert.Equal(new[] { 0, 0, 0, 0.5, 1, 1, 1, 1, 1, 0.5, 0, 0, 0 }, R(tukey));

            // mirror absorption: the correction peaks at 1240 cm-1 and vanishes from 1300 cm-1
            var mirror = Run(new PlugInCorrectMirrorAbsorption { PolarizationAngle = 45, ScaleFactor = 0.5 }, Curve(11, x => 2, 1200, 0.1));
            // Indices 4 and 10 are x = 1240 and x = 1300; the constant 2 gains 1 at the first and
            // is unchanged at the second.
            Assert.Equal(new[] { 3.0, 2.0 }, new[] { Y(mirror)[4], Y(mirror)[10] });
        }

        [Fact]
        public void GaussianWindow_IsCentredAtItsOffset()
        {
            var window = Y(Run(new PlugInGaussianWindow { Omega = 0.25, Offset = 10 }, Curve(40, x => 1)));
            Assert.Equal(R(Enumerable.Range(0, 40).Select(i => Math.Exp(-(i - 10) * (i - 10) / (2 * 10.0 * 10))).ToArray()), R(window));
        }

        [Fact]
        public void IRRejects_InterpolateOverPointsBelowThreshold_NaNAtTheEnds()
        {
            // Point 2, the value 9, is the outlier: both its background entry and its residual are
            // 0.
            var spectrum = new PlugInData1DIR(new double[] { 0, 1, 9, 3, 4 }, 0, 1)
            {
                background = new PlugInData1DIR.IRBackground { table = new double[] { 1, 1, 0, 1, 1 } },
                RmsResiduals = new double[] { 0, 1, 0, 1, 1 }, ResidualsUnits = ""
            };
            var background = new PlugInBackgroundThreshold();
            ((Lorvovia.Metric.DataTextBox)Get(background.View, "m_tbThreshold")).Value = 0.5;
            // Only point 2 falls below the 0.5 background threshold, and it is replaced by the
            // mean of its neighbours 1 and 3, which is 2.
            Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, Y(Run(background, spectrum)));
            var residual = new PlugInResidualThreshold();
            ((Lorvovia.Metric.DataTextBox)Get(residual.View, "m_tbThreshold")).Value = 0.5;
            // Residuals fall below 0.5 at points 0 and 2; point 2 is interpolated to 2, and point
            // 0, with no left neighbour, becomes NaN.
            Assert.Equal(new double[] { double.NaN, 1, 2, 3, 4 }, Y(Run(residual, spectrum)));
        }

        [Fact]
        public void Ftir_TurnsAnInterferogramIntoItsSpectrum()
        {
            // mirror displacement in um: a 2000 cm-1 line (optical path = 2 x) with its centre burst mid-scan
            var interferogram = Curve(512, x => Math.Cos(4 * Math.PI * 2000e-4 * (x - 64)) * Math.Exp(-Math.Pow((x - 64) / 20, 2)), 0, 4);
            // x is in micrometres at 4 samples per µm, so the 512 samples span 0 to 127.75 µm and
            // the centre burst at x = 64 is sample 256.
            interferogram.XUnits = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Micro);
            // Only the 1000–3000 cm-1 band is produced, and the peak must land near 2000.
            var ftir = Run(new PlugInFTIR { StartFrequency = 1000, EndFrequency = 3000 }, interferogram);
            var spectrum = (PlugInData1D)ftir.Output[0];
            Assert.InRange(spectrum.XData[Array.IndexOf(spectrum.Data, spectrum.Data.Max())], 1970, 2020);   // bins 19.6 cm-1 apart
            Assert.Equal("1000 cm⁻¹", ((Lorvovia.Metric.DataTextBox)Get(Get(ftir, "m_paramControl"), "m_tbStartFrequency")).Text);   // the range box reads in cm-1
        }

        [Fact]
        public void SnomSpectrum_GivesTheLineAndTheSampleToReferenceRatio()
        {
            Func<double, double> burst = x => Math.Cos(4 * Math.PI * 2000e-4 * (x - 64)) * Math.Exp(-Math.Pow((x - 64) / 20, 2));
            // The sample is exactly twice the reference, so their ratio is 2 wherever there is
            // signal.
            var sample = Curve(512, x => 2 * burst(x), 0, 4, "s");
            var reference = Curve(512, burst, 0, 4, "r");
            sample.XUnits = reference.XUnits = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Micro);
            // CenterBurstLocationInSamples 256 matches x = 64 µm at 4 samples per µm.
            var snom = new PlugInSnomSpectrum { SampleSignalId = 1, RefSignalId = 2, WavenumberStart = 1000, WavenumberEnd = 3000, CenterBurstLocationInSamples = 256 };
            snom.MakeOnlyNormalizedOutputVisible();   // as its dialog does when a reference is chosen
            Run(snom, sample, reference);
            var magnitude = (PlugInData1D)snom.Output[0];
            int peak = Array.IndexOf(magnitude.Data, magnitude.Data.Max());
            Assert.InRange(magnitude.XData[peak], 1960, 2040);   // bins 39 cm-1 apart
            // Output 4 holds the sample-to-reference ratio, which is 2 at the magnitude peak.
            Assert.Equal(2, ((PlugInData1D)snom.Output[4]).Data[peak], 6);
        }

        [Fact]
        public void SnomSpectrum_TakesSignalsInNanometres()
        {
            Func<double, double> burst = x => Math.Cos(4 * Math.PI * 2000e-4 * (x - 64)) * Math.Exp(-Math.Pow((x - 64) / 20, 2));
            // A resolution of 0.004 samples per nm is a step of 250 nm, or 0.25 µm, and burst(x /
            // 1000) converts back, so the signals equal those of the previous test.
            var sample = Curve(512, x => 2 * burst(x / 1000), 0, 0.004, "s");   // the same scan as above, x in nm
            var reference = Curve(512, x => burst(x / 1000), 0, 0.004, "r");
            sample.XUnits = reference.XUnits = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Nano);
            var snom = new PlugInSnomSpectrum { SampleSignalId = 1, RefSignalId = 2, WavenumberStart = 1000, WavenumberEnd = 3000, CenterBurstLocationInSamples = 256 };
            snom.MakeOnlyNormalizedOutputVisible();
            Run(snom, sample, reference);
            var magnitude = (PlugInData1D)snom.Output[0];
            Assert.Equal(2, ((PlugInData1D)snom.Output[4]).Data[Array.IndexOf(magnitude.Data, magnitude.Data.Max())], 6);
        }

        [Fact]
        public void Stitching_JoinsOverlappingSpectraWithTheirOffsetRemoved()
        {
            // Both pieces share the name "a"; the second covers x = 6..16 with values x + 5 and
            // overlaps the first on 6..10.
            var stitch = new PlugInStitching { Input = new PlugInDataCollection { Curve(11, x => x, 0, 1, "a"), Curve(11, x => x + 5, 6, 1, "a") } };   // one signal in two pieces
            // Input is assigned directly here instead of through Run, and InitPlugin is called
            // before Do.
            stitch.InitPlugin();
            stitch.Do();
            var quilt = (PlugInData1D)stitch.Output.Single();
            // 17 points, 0..16, each equal to its x: the second piece's offset of 5 is removed and
            // the overlap is joined into a single curve.
            Assert.Equal(Enumerable.Range(0, 17).Select(i => (double)i), R(quilt.Data));
        }

        [Fact]
        public void LineFits_SlopeOverTheSelectedRangeAndValueAtX()
        {
            // a line 3x + 1 with one high point mid-range: the end points or the least-squares fit give the slope
            var line = Curve(11, x => 3 * x + 1 + (x == 5 ? 7 : 0));
            var slope = new PlugInSlope();
            var controls = new ControlSlope(line.XUnits, line.YUnits);
            var form = new FormPlugInView1D(slope, controls);
            // The selected range x = 2..8 sets which points the slope uses.
            form.Preview.AddSelectRange(new PreviewPlugInData1DSelectRange(2, 8));
            Set(Set(slope, "m_plugInForm", form), "m_controls", controls);
            // Without fitting, the outputs are the curve's values at the range ends: 3·2 + 1 = 7
            // and 3·8 + 1 = 25.
            Assert.Equal(new[] { 7.0, 25 }, R(Y(Run(slope, line))));
            controls.FitPointsToLine = true;
            // A least-squares fit over the 7 points 2..8, with the extra 7 at the centre point 5,
            // keeps the slope at 3 and raises the line by 7/7 = 1, giving 8 and 26.
            Assert.Equal(new[] { 8.0, 26 }, R(Y(Run(slope, line))));

            // onset: where the fits over two ranges of a knee cross, with the two slopes
            var onset = new PlugInOnset();
            var onsetForm = new FormPlugInView1D(onset, (ControlParameters)onset.View);
            onsetForm.Preview.AddSelectRange(new PreviewPlugInData1DSelectRange(0, 4));
            onsetForm.Preview.AddSelectRange(new PreviewPlugInData1DSelectRange(6, 10));
            Run(Set(onset, "m_plugInForm", onsetForm), Curve(11, x => x < 5 ? x : 5 + 3 * (x - 5)));
            // y = x and y = 5 + 3(x − 5) cross at (5, 5); the output, read from a private field,
            // holds the crossing's x and y and the slopes 1 and 3.
            Assert.Equal(new[] { 5.0, 5, 1, 3 }, R(((PlugInData1D)Get(onset, "m_curOutput")).Data));

            // snap-in: the jump of a force curve between the lines fitted on either side of its steepest point
            var snapIn = Set(new PlugInSnapIn(), "ProcessParameterUpdates", false);   // no dialog to refresh
            // The curve has slope 0.5 on both sides and drops by 4 at x = 10, which is the value
            // Average must report.
            snapIn.ExclusionWidth = 2;
            snapIn.FitWidth = 4;
            Run(snapIn, Curve(21, x => 0.5 * x - (x >= 10 ? 4 : 0)));
            Assert.Equal(4, snapIn.Average, 6);

            // 3·5 + 1 = 16 at the cursor x = 5.
            Assert.Equal(16, Y(Run(Set(new PlugInIntersect(), "m_x", 5.0), Curve(11, x => 3 * x + 1)))[0], 6);
        }

        [Fact]
        public void Intersect_PutsThePointAtTheCursor()
        {
            // The output point's Start is the cursor position itself.
            Assert.Equal(5, ((PlugInData1D)Run(Set(new PlugInIntersect(), "m_x", 5.0), Curve(11, x => 3 * x + 1)).Output[0]).Start);
        }

        [Fact]
        public void PeakFinders_LocateHeightAndWidthOfPeaks()
        {
            var peaks = new PlugInPeakFind();
            // FullRange searches the whole curve; the same instance is rerun after each change of
            // settings.
            peaks.Controls.RangeMode = PlugInPeakFind.RangeMode.FullRange;
            peaks.Controls.FitWidth = 6;
            peaks.Controls.PeakSelect = PlugInPeakFind.PeakSelect.LargestY;
            // LargestY picks the height-2 peak at 30, and LargestX below picks the peak at 70.
            Assert.Equal(30, V(Run(peaks, Gauss2())), 3);
            peaks.Controls.PeakSelect = PlugInPeakFind.PeakSelect.LargestX;
            Assert.Equal(70, V(Run(peaks, Gauss2())), 3);
            peaks.Controls.RangeMode = PlugInPeakFind.RangeMode.BelowLimit;
            peaks.Controls.Limit = 50;
            peaks.Controls.PeakSelect = PlugInPeakFind.PeakSelect.SmallestY;
            // With x limited to below 50 only the peak at 30 remains, so SmallestY returns it.
            Assert.Equal(new[] { 30.0 }, R(Run(peaks, Gauss2()).PeakLocations, 2));

            // Peak to peak is the maximum of 2 minus a minimum of about 0.
            Assert.Equal(2, V(Run(new PlugInPeakToPeak(), Gauss2())), 3);

            var amplitude = new PlugInPeakFindAmplitude();
            amplitude.Controls.RangeMode = PlugInPeakFind.RangeMode.FullRange;
            amplitude.Controls.FitWidth = 2;
            // The output holds the peak's x and its height.
            Assert.Equal(new[] { 30.0, 2.0 }, R(Y(Run(amplitude, Gauss2())), 2));

            // a Lorentzian at 50 with half width 5: the half-power points are 50 +- 5 * sqrt(sqrt(2) - 1)
            var q = new PlugInQFactor();
            q.Controls.Center = 50;
            q.Controls.Width = 40;
            // The full width between the half-power points is 10 × sqrt(√2 − 1) ≈ 6.44, so the
            // expected Q is 50 / 6.44 ≈ 7.77.
            double width = 10 * Math.Sqrt(Math.Sqrt(2) - 1);
            // 1001 points at 10 per unit cover x = 0..100 in steps of 0.1.
            Assert.Equal(R(new[] { 50, 50 / width, width }, 2), R(Y(Run(q, Curve(1001, x => 1 / (1 + Math.Pow((x - 50) / 5, 2)), 0, 10))), 2));
        }

        [Fact]
        public void Mcr_SplitsMixturesIntoTheirComponents()
        {
            Func<double, double> s1 = x => Math.Exp(-Math.Pow((x - 20) / 5, 2)), s2 = x => Math.Exp(-Math.Pow((x - 40) / 5, 2));
            // Eight mixtures with weights k + 1 and 8 − k, so the two components vary in opposite
            // directions from one mixture to the next.
            var mixtures = Enumerable.Range(0, 8).Select(k => Curve(60, x => (k + 1) * s1(x) + (8 - k) * s2(x), 0, 1, "m" + k)).ToArray();
            var mcr = new PlugInMCR();
            // The form is attached here; the next test runs the plug-in without one.
            Set(mcr, "m_plugInForm", new FormPlugInModify1D(mcr, (ControlParameters)mcr.View));
            Run(mcr, mixtures);
            // Each component is located by its maximum, and sorting makes the check independent of
            // the order the components come out in.
            var found = mcr.Output.Cast<PlugInData1D>().Select(d => Array.IndexOf(d.Data, d.Data.Max())).OrderBy(i => i);
            Assert.Equal(new[] { 20, 40 }, found);
        }

        [Fact]
        public void Mcr_GivesItsComponentsWithoutTheDialog()
        {
            Func<double, double> s1 = x => Math.Exp(-Math.Pow((x - 20) / 5, 2)), s2 = x => Math.Exp(-Math.Pow((x - 40) / 5, 2));
            var mixtures = Enumerable.Range(0, 8).Select(k => Curve(60, x => (k + 1) * s1(x) + (8 - k) * s2(x), 0, 1, "m" + k)).ToArray();
            // Without a form, the plug-in still yields both components.
            Assert.Equal(2, Run(new PlugInMCR(), mixtures).Output.Count);
        }

        [Fact]
        public void Mcr_ClosureOfSpectraAndConcentrations_ClosesTheSpectraToo()
        {
            Func<double, double> s1 = x => Math.Exp(-Math.Pow((x - 20) / 5, 2)), s2 = x => Math.Exp(-Math.Pow((x - 40) / 5, 2));
            var mixtures = Enumerable.Range(0, 8).Select(k => Curve(60, x => (k + 1) * s1(x) + (8 - k) * s2(x), 0, 1, "m" + k)).ToArray();
            var mcr = new PlugInMCR();
            // The closure switches are set on the plug-in's own View controls before the run.
            var controls = (ControlMCR)mcr.View;
            controls.SpectraClosure = true;
            controls.ConcentrationsClosure = true;
            Run(mcr, mixtures);
            // spectral closure: at each point the component spectra sum to the closure constant 1
            var sums = Enumerable.Range(0, 60).Select(j => Math.Round(mcr.Output.Sum(d => ((PlugInData1D)d).Data[j]), 6));
            Assert.Equal(Enumerable.Repeat(1.0, 60), sums);
        }

        // each plug-in's parameter control in its dialog at the dialog's first size (800x600: the host row is 786 px wide)
        [Fact]
        public void ParameterControls_FitTheirDialog()
        {
            var units = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Micro);
            var plugIns = new PlugIn[] { new PlugInDivide(), new PlugInSubtract(), new PlugInBackgroundThreshold(), new PlugInCorrectMirrorAbsorption(),
                new PlugInDerivative(), new PlugInDropOut(), new PlugInPeakToPeak(), new PlugInFFT(), new PlugInFTIR(), new PlugInGain(),
                new PlugInGaussianPeakFind(), new PlugInGaussianWindow(), new PlugInIIRLowPass(), new PlugInSmooth(), new PlugInIntersect(),
                new PlugInMCR(), new PlugInNormalize(), new PlugInOffsetCascade(), new PlugInOffsetConstant(), new PlugInOffsetConverge(),
                new PlugInOffsetToZero(), new PlugInResidualThreshold(), new PlugInSavitzkyGolay(), new PlugInSlope(), new PlugInSnapIn(),
                new PlugInStepDiscontinuity(), new PlugInWindowFunction(), new PlugInAverage(), new PlugInIntersect() };
            // Faults are collected so that one failing control cannot hide the rest; all of them
            // are reported together at the end.
            var faults = new System.Collections.Generic.List<string>();
            for (int i = 0; i < plugIns.Length; i++)
            {
                var plugIn = plugIns[i];
                // The last entry, a second PlugInIntersect, is paired with a ControlMultiPeakFind.
                // The FTIR control is taken from a private field, and the slope control is built
                // with micrometre units.
                var control = (ControlParameters)(i == plugIns.Length - 1 ? new ControlMultiPeakFind()   // in a view dialog: its plug-in holds a WPF window, which Mono can't load
                    : plugIn is PlugInFTIR ? Get(plugIn, "m_paramControl") : plugIn is PlugInSlope ? new ControlSlope(units, units) : plugIn.View);
                // View plug-ins get a view form, all others a modify form.
                System.Windows.Forms.Form form = plugIn is PlugInView1D view ? new FormPlugInView1D(view, control) : (System.Windows.Forms.Form)new FormPlugInModify1D((PlugInModify1D)plugIn, control);
                try
                {
                    form.Show();
                    form.Size = new System.Drawing.Size(800, 600);   // as PlugInForm.RegistryRestoreState without a stored size
                    // DoEvents processes pending messages so that layout has run before sizes and
                    // positions are read.
                    System.Windows.Forms.Application.DoEvents();
                    var host = control.Parent;
                    Layout.AssertLaidOut(host);
                    // The control's right edge must be positive and must not pass the host's
                    // client width.
                    Assert.InRange(control.Right, 1, host.ClientSize.Width);
                }
                catch (Exception e) { faults.Add(control.GetType().Name + ": " + e.Message); }
                finally { form.Dispose(); }
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        [Fact]
        public void SineFit_RecoversTheSine()
        {
            // 200 samples 0.05 apart span about 10 units at angular frequency 3, roughly 4.75
            // periods.
            var x = Enumerable.Range(0, 200).Select(i => i * 0.05).ToArray();
            var y = x.Select(t => 2.5 * Math.Sin(3.0 * t + 0.7) + 1.2).ToArray();
            var c = PlugInSineFitting.Fit(x, y);
            // Amplitude is compared as an absolute value, because a negated amplitude with its
            // phase shifted by π describes the same sine.
            Assert.Equal(new[] { 2.5, 1.2 }, R(new[] { Math.Abs(c.Amplitude), c.Offset }, 3));
            // An RMS residual below 1e-3 shows that the whole fitted curve matches, not only its
            // amplitude and offset.
            Assert.True(PlugInSineFitting.RMSResidual(c, x, y) < 1e-3);
        }

        [Fact]
        public void SineFit_FixedFrequencyWithADot_ReadsTheSameInACommaLocale()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var units = new Lorvovia.Metric.DataUnit(Lorvovia.Metric.Metric.Length, Lorvovia.Metric.Prefix.Micro);
                var controls = new ControlSineFitting(units, units);
                ((System.Windows.Forms.CheckBox)Get(controls, "m_cbFixFreq")).Checked = true;
                ((System.Windows.Forms.TextBox)Get(controls, "m_tbFreq")).Text = "1.5";   // the key filter lets only a dot through
                // The text with a dot reads as 1.5 despite the comma decimal separator of the
                // current culture.
                Assert.Equal(1.5, controls.Frequency);
            }
            finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void SineFit_RecoversASineWithEqualZeroCrossingGaps()
        {
            var x = Enumerable.Range(0, 200).Select(i => (double)i).ToArray();   // 20 samples a period
            // 200 samples at 20 a period cover 10 full periods.
            var y = x.Select(t => 2.5 * Math.Sin(2 * Math.PI * t / 20 + 0.7) + 1.2).ToArray();
            var c = PlugInSineFitting.Fit(x, y);
            Assert.Equal(new[] { 2.5, 1.2 }, R(new[] { Math.Abs(c.Amplitude), c.Offset }, 3));
        }

        [Fact]
        public void IRChannelChain_FindsTheRingFrequency_AndRoundTripsThroughXml()
        {
            // a 32.3 Hz ring sampled at 256 Hz: Gaussian window -> FFT -> Gaussian peak find
            var ring = Curve(256, t => Math.Cos(2 * Math.PI * 32.3 * t / 256));
            // 256 samples at 256 Hz give 1 Hz bins, so 32.3 lies between bins 32 and 33 and has to
            // come from the Gaussian peak fit, which is checked to one decimal.
            ring.SampleRate = 256;
            // The plug-ins run in the order added, window, then FFT, then peak find, and the
            // chain's result is the last one's value.
            var chain = new PlugInDataChain { ID = "ringfreq", Label = "Frequency" };
            chain.AddPlugIn(new PlugInGaussianWindow { Omega = 0.15 });
            chain.AddPlugIn(new PlugInFFT());
            chain.AddPlugIn(new PlugInGaussianPeakFind { SearchLocation = 30, SearchWidth = 10 });

            Assert.Equal(32.3, ((PlugInDataValue)chain.Do(new PlugInDataCollection { ring })[0]).Value, 1);

            // Data from the run is cleared before the chain is serialized.
            chain.ClearIOData();
            // XmlSerializer needs every concrete type it may meet, so the plug-in types are passed
            // as extra types.
            var serializer = new XmlSerializer(typeof(PlugInDataChain), chain.PlugIns.Select(p => p.GetType()).ToArray());
            var text = new StringWriter();
            serializer.Serialize(text, chain);
            var loaded = (PlugInDataChain)serializer.Deserialize(new StringReader(text.ToString()));
            // The duplicate of the deserialized chain must keep both settings and give the same
            // 32.3.
            var copy = loaded.Duplicate();
            Assert.Equal(new[] { 0.15, 30 }, new[] { ((PlugInGaussianWindow)copy.PlugIns[0]).Omega, ((PlugInGaussianPeakFind)copy.PlugIns[2]).SearchLocation });
            Assert.Equal(32.3, ((PlugInDataValue)copy.Do(new PlugInDataCollection { ring })[0]).Value, 1);

            // the pieces of the amplitude and resonance chains
            var cut = Run(new PlugInCutSegment { Location = 10, Width = 4 }, Curve(20, x => x));
            // Location 10 with Width 4 gives four points from x = 8: Start 8 and the values 8 to
            // 11.
            Assert.Equal(new[] { 8.0, 8, 9, 10, 11 }, new[] { ((PlugInData1D)cut.Output[0]).Start }.Concat(Y(cut)));
            // The RMS of 3 and 4 is sqrt((9 + 16)/2) = sqrt(12.5).
            Assert.Equal(Math.Sqrt(12.5), V(Run(new PlugInRMSAmplitude(), new PlugInData1D(new[] { 3.0, 4 }))), 9);
            // A Gaussian of height 5 centred at x = 20.3, off the sample grid; the fit must still
            // report 5.
            Assert.Equal(5, V(Run(new PlugInGaussianPeakFindAmplitude { SearchLocation = 20, SearchWidth = 10 }, Curve(41, x => 5 * Math.Exp(-Math.Pow(x - 20.3, 2) / 18)))), 6);
        }

        [Fact]
        public void DataChain_DuplicateKeepsItsLabel()
        {
            // Duplicate must carry Label as well as ID.
            Assert.Equal("Frequency", new PlugInDataChain { ID = "ringfreq", Label = "Frequency" }.Duplicate().Label);
        }

        [Fact]
        public void CutSegment_StartingBeforeTheData_StartsAtTheFirstSample()
        {
            var cut = Run(new PlugInCutSegment { Location = 1, Width = 4 }, Curve(20, x => x));
            // Location 1 less half the width 4 would start at x = −1, so the segment starts at the
            // first sample instead and keeps the three points 0, 1 and 2.
            Assert.Equal(new[] { 0.0, 0, 1, 2 }, new[] { ((PlugInData1D)cut.Output[0]).Start }.Concat(Y(cut)));
        }
    }
}
