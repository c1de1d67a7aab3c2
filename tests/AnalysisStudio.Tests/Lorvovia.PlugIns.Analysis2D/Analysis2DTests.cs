/*
 * Runs each 2D analysis plug-in the way the menu does: set Input, call ShowDialog, act in the
 * dialog, press OK, then compare the outputs with hand-computed values. ShowDialog blocks the test
 * thread, so Dialog() uses a WinForms timer that polls for the new modal form every 50 ms and then
 * runs the callback. Exceptions thrown in the callback are rethrown once the dialog closes, so
 * assertions made inside it still fail the test. Map() builds square maps indexed as
 * data[column][row]. Lumps and Bump make a bumpy surface for the correlation tests, and some tests
 * reach controls by type or non-public members by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Xunit;

namespace AnalysisStudio.Tests.Analysis2D
{
    // The 2D plug-ins as the Analysis menu runs them: ShowDialog, the user acts in the dialog, then OK.
    public class Analysis2DTests
    {
        // z = f(column, row) on a 0..(n-1) um square map
        static PlugInData2D Map(int n, Func<int, int, double> f, string name = "a", string z = "V")
        {
            // The outer array holds the columns and the inner arrays hold the rows, so data[c][r]
            // = f(c, r).
            var data = Enumerable.Range(0, n).Select(c => Enumerable.Range(0, n).Select(r => f(c, r)).ToArray()).ToArray();
            return new PlugInData2D(data, "um", 0, n - 1, "um", 0, n - 1, z) { Name = name };
        }

        // Shows the plug-in's dialog, runs act on it once it is up, then presses OK.
        static DialogResult Dialog(PlugIn plugIn, Action<Form> act = null, params PlugInData[] input)
        {
            plugIn.Input = new PlugInDataCollection(input);
            Exception error = null;
            // This snapshot of open forms lets the poll pick only the dialog that this call opens.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The result is null until the dialog is visible and modal, and the timer keeps
                // polling until then.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !before.Contains(f));
                if (form == null) return;
                // The timer is stopped first so the callback runs only once.
                timer.Stop();
                // The exception is stored instead of escaping into the message loop.
                try { act?.Invoke(form); } catch (Exception ex) { error = ex; }
                // Setting DialogResult closes the modal dialog with OK, even when the callback
                // failed.
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
            DialogResult result = plugIn.ShowDialog(null);
            timer.Dispose();
            // ExceptionDispatchInfo rethrows the stored exception with its original stack trace.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        static double[][] Z(PlugIn p, int i = 0) { return ((PlugInData2D)p.Output[i]).Data; }

        /// <summary>
        /// Returns every descendant depth first, without c itself.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        // a lumpy surface, and the same surface moved by (dx, dy) pixels
        static double Lumps(int c, int r) { return Bump(c - 8, r - 9, 6) + 0.7 * Bump(c - 15, r - 6, 4) - 0.5 * Bump(c - 11, r - 15, 10); }
        /// <summary>
        /// A Gaussian bump with its peak of 1 at the origin; for example, x = 2, y = 0 and w = 4
        /// give e⁻¹.
        /// </summary>
        static double Bump(int x, int y, double w) { return Math.Exp(-(x * x + y * y) / w); }

        [Fact]
        public void PlaneFit_RemovesTheTilt_FittedOutsideTheMaskedRectangle()
        {
            // a tilted plane with a 5-high block on columns/rows 2..4; the block is masked out of the fit
            var plugIn = new PlugInPlaneFit();
            Dialog(plugIn, f => ((FormPlugInModify2D)f).m_ctrlHeightMap.m_map_AreaSelected(new PlotVertex(1.5f, 3.5f, 0), new PlotVertex(4.5f, 6.5f, 0)),
                Map(10, (c, r) => 0.5 * c + 0.25 * r + (c >= 2 && c <= 4 && r >= 3 && r <= 5 ? 5 : 0)));
            var z = Z(plugIn);
            // z[8][1] was 0.5·8 + 0.25·1 = 4.25 and must become 0, so the fit recovers the plane
            // exactly. The block keeps its height of 5 above it.
            Assert.Equal(0, z[8][1], 4);
            Assert.Equal(0, z[0][9], 4);
            Assert.Equal(5, z[3][4], 4);
        }
    
        [Fact]
        public void Smooth2D_AveragesOverThreeByThree_AsOftenAsTheIntensitySays()
        {
            var plugIn = new PlugInSmooth2D();
            ((ControlIntensity)plugIn.View).Intensity = 2;
            // Two passes of a 3 × 3 mean over a spike of 81: the first pass spreads 9 over the 3 ×
            // 3 around it. In the second, (4,4) averages nine 9s to 9, (5,4) sees six of them (54
            // / 9 = 6), (6,4) sees three (3) and (6,6) sees one (1).
            Dialog(plugIn, null, Map(9, (c, r) => c == 4 && r == 4 ? 81 : 0));
            var z = Z(plugIn);
            Assert.Equal(new double[] { 9, 6, 3, 1 }, new[] { z[4][4], z[5][4], z[6][4], z[6][6] }.Select(v => Math.Round(v, 9)));
        }

        [Fact]
        public void Mirror_FlipsTheRowsVertically()
        {
            var plugIn = new PlugInMirror();
            // Column 3 holds 30..34 by row; a vertical mirror reverses the rows, giving 34..30.
            Dialog(plugIn, f => ((ControlMirror)plugIn.View).MirrorAction = PlugInMirror.MirrorAction.Vertical, Map(5, (c, r) => 10 * c + r));
            Assert.Equal(new double[] { 34, 33, 32, 31, 30 }, Z(plugIn)[3]);
        }

        [Fact]
        public void ImageArithmetic_RatioSubtractAmplitudePhase_AndTheRatioShiftedByTheCorrelation()
        {
            // With A = 3 and B = 4 everywhere: the ratio is 0.75, the difference is -1, the
            // amplitude is √(9 + 16) = 5 and the phase is atan2(4, 3) in degrees.
            var expected = new Dictionary<PlugInImageArithmetic.ImageType, double> {
                { PlugInImageArithmetic.ImageType.Ratio, 0.75 }, { PlugInImageArithmetic.ImageType.Subtract, -1 },
                { PlugInImageArithmetic.ImageType.Amplitude, 5 }, { PlugInImageArithmetic.ImageType.Phase, Math.Atan2(4, 3) * 180 / Math.PI } };
            foreach (var op in expected)
            {
                var plugIn = new PlugInImageArithmetic(op.Key);
                Dialog(plugIn, null, Map(6, (c, r) => 3), Map(6, (c, r) => 4));
                Assert.Equal(op.Value, Z(plugIn)[2][3], 9);
            }

            // X and Y scanned with a drift of (3, 2) px, which the correlation of their two height maps finds
            Func<int, int, double> bShifted = (c, r) => Lumps(c + 3, r + 2);
            var ratio = new PlugInImageArithmetic(PlugInImageArithmetic.ImageType.Ratio);
            // The four inputs are two signal maps followed by the two height maps. The second
            // signal is shifted by the same drift as the second height map, so once the shift
            // found by correlation is undone, the ratio at (10, 10) is exactly 1.
            Dialog(ratio, null, Map(24, (c, r) => 5 + Lumps(c, r)), Map(24, (c, r) => 5 + bShifted(c, r)), Map(24, Lumps), Map(24, bShifted));
            Assert.Equal(1, Z(ratio)[10][10], 9);
        }

        [Fact]
        public void ColorMix_OverlaysEachMapInItsColour()
        {
            var plugIn = new PlugInColorMix();
            Color[] colors = null;
            // The colours are read from the preview map while the dialog is still open.
            Dialog(plugIn, f => colors = ((FormPlugInPreview2D)f).Map.HeightMaps[0].GetColors().ToArray(), Map(9, (c, r) => c, "red"), Map(9, (c, r) => r, "green"));
            // Index 9·3 + 6 is row 3, column 6. The red map there holds 6 of 0..8 and gives
            // 255·6/8 = 191; the green map holds 3 and gives 95.
            Color pixel = colors[9 * 3 + 6];
            Assert.Equal(new[] { 255 * 6 / 8, 255 * 3 / 8, 0 }, new[] { pixel.R, pixel.G, pixel.B }.Select(v => (int)v));
        }

        [Fact]
        public void ColorMix_TakesTheColourRange_FromTheMapsNonBlankPixels()
        {
            var plugIn = new PlugInColorMix();
            ControlRGBColorBar bar = null;
            // The NaN sample is left out, so the range is that of the red map's columns, 0..8.
            Dialog(plugIn, f => bar = All(f).OfType<ControlRGBColorBar>().First(), Map(9, (c, r) => c == 4 && r == 4 ? double.NaN : c, "red"), Map(9, (c, r) => r, "green"));
            Assert.Equal(new[] { 0.0, 8.0 }, new[] { bar.Min, bar.Max });
        }

        [Fact]
        public void Histogram_CountsInTheChosenBinsAndRange_AndExportsCSV()
        {
            var plugIn = new PlugInHistogram();
            var csv = new List<string>();
            Dialog(plugIn, f =>
            {
                var parameters = (ControlHistogramParameters)plugIn.View;
                var graph = All(f).OfType<ControlDataHistogram>().Single();
                // The first NumericUpDown sets 10 bins. Each value 0..9 appears 10 times, so every
                // bin counts 10.
                All(parameters).OfType<NumericUpDown>().First().Value = 10;
                var text = new StringWriter();
                graph.ExportToCSV(text, ',');
                csv.Add(text.ToString());
                parameters.Automatic = false;
                // The maximum is the last TextBox that is not the inner edit box of a
                // NumericUpDown.
                var max = All(parameters).OfType<TextBox>().Where(t => !(t.Parent is NumericUpDown)).Last();
                max.Text = "4.5"; // typed without units: in the map's mV that the box shows
                // OnValidated is invoked directly, as leaving the box would, so the typed maximum
                // takes effect.
                typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(max, new object[] { EventArgs.Empty });
                text = new StringWriter();
                graph.ExportToCSV(text, ',');
                csv.Add(text.ToString());
            }, Map(10, (c, r) => c, z: "mV"));
            // The second CSV column holds each bin's count.
            var counts = csv.Select(t => t.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => double.Parse(l.Split(',')[1])).ToArray()).ToArray();
            Assert.Equal(Enumerable.Repeat(10.0, 10), counts[0]);
            // Over 0..4.5 in bins of 0.45, the values 0, 1, 2, 3 and 4 land in bins 0, 2, 4, 6 and
            // 8. The values 5..9 fall outside the range.
            Assert.Equal(new double[] { 10, 0, 10, 0, 10, 0, 10, 0, 10, 0 }, counts[1]);
        }

        [Fact]
        public void Profiles_PlotTheMapAlongTheDrawnLine()
        {
            var plugIn = new PlugInProfiles();
            double[] profile = null;
            Dialog(plugIn, f =>
            {
                var map = ((FormHistogram)f).m_hMapView.m_map;
                // The private selection line is set directly, and FireLineSelected then reports it
                // as if the user had drawn it.
                var line = (PlotObjectLine)typeof(PlotImageMap2D).GetField("m_selectLine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
                line.Point1 = new PlotVertex(1, 5, 0);
                line.Point2 = new PlotVertex(8, 5, 0);
                map.FireLineSelected();
                profile = All(f).OfType<ControlTAGraph>().Single().Plots[0].GetYData();
            }, Map(10, (c, r) => 2 * c));
            // the profile runs across the whole map along the line
            Assert.Equal(Enumerable.Range(0, 10).Select(c => 2.0 * c), profile);
        }

        // two scans of a drifting sample, ten minutes apart, as the AFM array utility takes them from the plot
        static PlugInData2D Scan(Func<int, int, double> f, int minutes)
        {
            // A 24 × 24 map with a step of 0.5. A per-row tilt of 0.1·c and a curvature of 0.3·r²
            // are added, and Flatten_Line removes them line by line.
            var map = new PlotFactory2D().CreateHeightMap(24, 24, 0.5f, 0.5f, 0, 0);
            // The two scans are the given number of minutes apart.
            map.TimeStamp = new DateTime(2026, 1, 1).AddMinutes(minutes);
            for (int r = 0; r < 24; r++)
                for (int c = 0; c < 24; c++)
                    map.Data[r * 24 + c] = (float)(f(c, r) + 0.1 * c + 0.3 * r * r);
            return PlugInFlatten.Flatten_Line(new PlugInData2D(map, false));
        }

        [Fact]
        public void CrossCorrelate_FindsTheDrift_BetweenAMapAndItsShiftedCopy()
        {
            var plugIn = new PlugInCrossCorrelate();
            // The second scan is the same surface shifted by (3, -4) samples, taken ten minutes
            // later.
            plugIn.Input = new PlugInDataCollection(new PlugInData[] { Scan(Lumps, 0), Scan((c, r) => Lumps(c + 3, r - 4), 10) });
            plugIn.Do();
            Assert.Equal(new[] { 3.0, -4.0 }, new[] { plugIn.OffsetXPx, plugIn.OffsetYPx });

            var drift = new ControlCalcDrift();
            drift.SetCorrelateData(plugIn);
            // A shift of √(3² + 4²) = 5 samples of 0.5 is 2.5 micro units over the 10 minutes
            // between the two time stamps, which gives 0.25.
            Assert.Equal(2.5 / 10, DataValue.Convert(drift.Velocity.Value, Prefix.micro), 9);
            // The bearing is the direction of the offset, in degrees.
            Assert.Equal(Math.Atan2(plugIn.OffsetY, plugIn.OffsetX) * 180 / Math.PI, drift.Bearing.Value, 9);
        }

        [Fact]
        public void CrossCorrelate_FindsTheShift_OfAnInvertedContrastCopy_OfAPositiveMap()
        {
            var plugIn = new PlugInCrossCorrelate();
            // The second map has inverted contrast (1 - Lumps), and the same shift must still be
            // found.
            plugIn.Input = new PlugInDataCollection(new PlugInData[] { Map(24, (c, r) => 1 + Lumps(c, r)), Map(24, (c, r) => 1 - Lumps(c + 3, r - 4)) });
            plugIn.Do();
            Assert.Equal(new[] { 3.0, -4.0 }, new[] { plugIn.OffsetXPx, plugIn.OffsetYPx });
        }

        [Fact]
        public void RegisterImage_ShiftsBOntoA_ByTheOffsetsGiven()
        {
            var plugIn = new PlugInRegisterImage();
            Dialog(plugIn, f =>
            {
                var parameters = (ControlRegisterImage)plugIn.View;
                parameters.OffsetXValue = 2;
                parameters.OffsetYValue = -1;
            }, Map(16, Lumps), Map(16, (c, r) => Lumps(c + 2, r + 1)));
            // Once B is moved by the given offsets, A - B is the same everywhere.
            Assert.Single(Z(plugIn).SelectMany(col => col).Distinct());
        }

        [Fact]
        public void RegisterImage_OutputsTheHeightDifferenceInTheMapsUnit_AndLeavesTheInputs()
        {
            var plugIn = new PlugInRegisterImage();
            PlugInData2D a = Map(16, (c, r) => 3 + Lumps(c, r), z: "nm"), b = Map(16, (c, r) => Lumps(c + 2, r + 1), z: "nm");
            Dialog(plugIn, f =>
            {
                ((ControlRegisterImage)plugIn.View).OffsetXValue = 2;
                ((ControlRegisterImage)plugIn.View).OffsetYValue = -1;
            }, a, b);
            // A - B is the added 3 in the maps' unit, and A's data is left unchanged by the run.
            Assert.Equal(3, Z(plugIn)[8][8], 5);
            Assert.Equal(3 + Lumps(8, 8), a.Data[8][8], 12);
        }

        [Fact]
        public void Flatten_SubtractsALineFromEachScanLine()
        {
            var plugIn = new PlugInFlatten();
            // For a fixed row, each value is linear in the column, so subtracting a line from each
            // row leaves zeros.
            Dialog(plugIn, null, Map(8, (c, r) => 3 * r + (r + 1) * 0.5 * c));
            Assert.All(Z(plugIn).SelectMany(col => col), v => Assert.Equal(0, v, 9));
        }

        [Fact]
        public void Flatten_OfAMirroredBitmapMap_FlattensTheMirroredData()
        {
            // a grey-level image (as a video capture gives it), mirrored vertically, then each scan line flattened
            var bitmap = new Bitmap(5, 5);
            for (int c = 0; c < 5; c++)
                for (int r = 0; r < 5; r++)
                    bitmap.SetPixel(c, r, Color.FromArgb((c - 2) * (c - 2) * r, (c - 2) * (c - 2) * r, (c - 2) * (c - 2) * r));
            var mirror = new PlugInMirror();
            Dialog(mirror, f => ((ControlMirror)mirror.View).MirrorAction = PlugInMirror.MirrorAction.Vertical, new PlugInData2DBitmap(bitmap, "um", 0, 4, "um", 0, 4, ""));
            var flat = PlugInFlatten.Flatten_Line((PlugInData2D)mirror.Output[0]);
            // After mirroring, row r holds the original row 4 - r, whose values across the columns
            // are k·(4, 1, 0, 1, 4) with k = 4 - r. If grey levels are read as values, the best
            // line is flat at 2k, leaving 2k in column 0: 8, 6, 4, 2, 0.
            Assert.Equal(new double[] { 8, 6, 4, 2, 0 }, flat.Data[0].Select(v => Math.Round(v, 9)));
        }

        [Fact]
        public void Resolution_ResamplesOverTheSameArea()
        {
            var plugIn = new PlugInResolution();
            Dialog(plugIn, f =>
            {
                var parameters = (ControlResolution)plugIn.View;
                parameters.X = 9;
                parameters.Y = 3;
                parameters.Mode = ControlResolution.InterpolationMode.Cubic;
            }, Map(5, (c, r) => c * c + r));
            var output = (PlugInData2D)plugIn.Output[0];
            // The output is 9 × 3 and MaxX is still 4, so the map covers the same area.
            Assert.Equal(new[] { 9, 3, 4 }, new[] { output.Columns, output.Rows, (int)output.MaxX });
            // Nine columns over 0..4 give an X step of 0.5 and three rows give a Y step of 2. So
            // [3][0] is x = 1.5, y = 0 → 2.25; [4][1] is (2, 2) → 6; and [8][2] is (4, 4) → 20.
            Assert.Equal(new double[] { 2.25, 6, 20 }, new[] { output.Data[3][0], output.Data[4][1], output.Data[8][2] }.Select(v => Math.Round(v, 9)));
        }
    }
}
