using System.Windows;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.PlotWPF
{
    public class CoordinatesTranslatorTests
    {
        [Theory]
        [InlineData(0, 10, 110)]     // Y up: the plot's Y minimum is the bottom pixel row
        [InlineData(10, 0, 10)]      // inverted Y range: the Y minimum is the top pixel row
        public void TranslatesPlotToPixelsAndBack(double yMin, double yMax, double yPixelOfY0)
        {
            // X -5 to 15 over 200 px from pixel 20 is 10 px per unit. The Y range of 10 over 100
            // px from pixel 10 is also 10 px per unit.
            var translator = new CoordinatesTranslator(new RangeD { Min = -5, Max = 15 }, new RangeD { Min = yMin, Max = yMax }, new Rect(20, 10, 200, 100));

            Point px = translator.CoordinatesToPixels(new Point(5, 0));
            // 20 + (5 + 5) x 10 = 120.
            Assert.Equal(120, px.X, 9);
            // Y 0 is the range minimum in the first case, so it sits at the bottom (10 + 100 =
            // 110). In the inverted case it is the maximum, so it sits at the top (10).
            Assert.Equal(yPixelOfY0, px.Y, 9);

            Point back = translator.PixelsToCoordinates(translator.CoordinatesToPixels(new Point(-2.5, 7.5)));
            Assert.Equal(-2.5, back.X, 9);
            Assert.Equal(7.5, back.Y, 9);
            // 5 units are 50 px on either axis.
            Assert.Equal(50, translator.ConvertNumberOfCoordsToNumPixels(5, false), 9);
            Assert.Equal(5, translator.ConvertNumberOfPixelsToNumCoords(50, true), 9);
        }
    }
}
