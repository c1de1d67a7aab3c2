using System.Drawing;
using Lorvovia.Plot2D;
using Xunit;
using Interpolation = Lorvovia.Plot2D.PlotObjectHeightMap2DInterpolated.InterpolationType;

namespace AnalysisStudio.Tests.Plot2D
{
    public class HeightMapInterpolatedTests
    {
        /// <summary>
        /// Point 7 lies at X 1.75, so t = 0.75 past sample 1 (value 0) toward sample 2 (value 1).
        /// Catmull-Rom gives 0.5(0.75 + 3 x 0.5625 - 2 x 0.421875) = 0.796875.
        /// </summary>
        [Theory]
        [InlineData(Interpolation.None, 0)]            // the sample below
        [InlineData(Interpolation.Nearest, 1)]         // the nearer sample
        [InlineData(Interpolation.Cubic, 0.75)]
        [InlineData(Interpolation.Bicubic, 0.796875)]  // Catmull-Rom
        [InlineData(Interpolation.Cosine, 0.853553)]   // (1 - cos(0.75 pi)) / 2
        public void EachInterpolationGivesItsValueBetweenSamples(Interpolation type, double expected)
        {
            // 4 x 2 samples (each row 0 0 1 1) shown on 13 x 3 points: X steps of 1/4 sample
            PlotObjectHeightMap2DInterpolated map = new PlotFactory2D().CreateHeightMapInterpolated(4, 2, 13, 3, 1f, 1f, 0f, 0f);
            map.InterpolationMode = type;
            map.WriteDataBuffer(new float[] { 0, 0, 1, 1, 0, 0, 1, 1 });

            // The output is the 13 x 3 = 39 point grid, not the 8 raw samples.
            Assert.Equal(13 * 3, map.InterpolatedData.Length);
            for (int row = 0; row < 3; row++)
            {
                // 13 points span X 0 to 3 in steps of 0.25, so point 7 is at 7 x 0.25 = 1.75.
                Assert.Equal(expected, map.InterpolatedData[row * 13 + 7], 5);   // X = 1.75
                Assert.Equal(1, map.InterpolatedData[row * 13 + 8], 5);          // X = 2, on a sample
            }

            var colors = new Color[13 * 3];                                       // the colours drawn are the interpolated grid's
            colors[7] = Color.Red;
            // The colour buffer has one entry per interpolated point (39), and index 7 reads back
            // as set.
            map.UpdateColorBuffer(colors);
            Assert.Equal(Color.Red.ToArgb(), map.GetColor(7).ToArgb());
        }
    }
}
