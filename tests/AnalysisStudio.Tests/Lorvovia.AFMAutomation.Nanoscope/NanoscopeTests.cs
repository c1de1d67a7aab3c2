/*
 * Drives the Nanoscope object end to end: it confirms an instrument is present, sets gains,
 * setpoint, scan size and X offset, captures, and checks the channel labels and that the height
 * image carries the scan size and offset.
 */
using System.Linq;
using Lorvovia.AFMAutomation.Nanoscope;
using Xunit;

namespace AnalysisStudio.Tests.AFMAutomation
{
    public class NanoscopeTests
    {
        [Fact]
        public void SetsFeedbackAndScanSize_ThenCapturesTheChannelsThatAreOn()
        {
            var afm = new Nanoscope();
            Assert.True(Nanoscope.HasNanoscope);
            afm.IGain = 2.5; afm.PGain = 4; afm.Setpoint = 0.3; afm.ScanSize = 20;
            Assert.Equal(new[] { 2.5, 4, 0.3, 20 }, new[] { afm.IGain, afm.PGain, afm.Setpoint, afm.ScanSize });
            afm.XOffset = 1.5;

            var images = afm.AFMCapture();

            Assert.Equal(new[] { "Height", "Amplitude" }, images.Select(i => i.Label));
            var height = images[0];
            Assert.Equal(64 * 64, height.Data.Length);
            Assert.Equal(20, height.Width);
            Assert.Equal(20, height.Height);
            Assert.Equal(1.5, height.XOffset);
            // Row-major lookup: row 2, column 3 must hold 1032.
            Assert.Equal(1000 + 10 * 3 + 2, height.Data[2 * height.Columns + 3]);
        }
    }
}
