/*
 * Checks that a height map exports exactly the data it holds. ExportToCSV writes one line per row
 * with the chosen separator, and ToGSF writes an ASCII header of key=value lines, pads it with NUL
 * bytes to a 4-byte boundary, then writes one 4-byte float per sample in base SI units. Map()
 * builds the same 3 × 2 map in nanometres for both tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Xunit;

namespace AnalysisStudio.Tests.Plot
{
    public class HeightMapExportTests
    {
        private static PlotObjectHeightMap Map()
        {
            // The map is 3 columns by 2 rows with steps 0.5 and 0.25 and offsets 1 and 2; the
            // header checks below show these X and Y values read as micrometres.
            PlotObjectHeightMap map = new PlotFactory2D().CreateHeightMap(3, 2, 0.5f, 0.25f, 1f, 2f);
            map.WriteDataBuffer(new float[] { 1.5f, -2f, 3f, 4.25f, 0f, 7f });
            map.Label = "Height";
            map.Units = Lorvovia.Metric.Metric.METERS;
            map.UnitPrefix = Prefix.NANO;
            return map;
        }

        [Fact]
        public void ExportToCSV_WritesOneLinePerRowReadBackAsTheData()
        {
            var map = Map();
            var writer = new StringWriter();
            map.ExportToCSV(writer, ';');

            string[] lines = writer.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            // All values are parsed with the invariant culture. Flattening the lines in order must
            // reproduce Data, so rows are written first row first.
            float[] back = lines.SelectMany(l => l.Split(';')).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(map.Data, back);
        }

        [Fact]
        public void ToGSF_WritesAGwyddionSimpleFieldReadBackInBaseUnits()
        {
            var map = Map();
            var stream = new MemoryStream();
            map.ToGSF(stream);
            byte[] bytes = stream.ToArray();

            // The header ends at the first NUL byte.
            int headerLength = Array.IndexOf(bytes, (byte)0);
            var header = Encoding.ASCII.GetString(bytes, 0, headerLength).Split('\n').Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            Assert.StartsWith("Gwyddion Simple Field 1.0\n", Encoding.ASCII.GetString(bytes, 0, headerLength));
            Assert.Equal("3", header["XRes"]);
            Assert.Equal("2", header["YRes"]);
            Assert.Equal(1e-6, double.Parse(header["XReal"], CultureInfo.InvariantCulture), 12);     // 2 steps of 0.5 µm
            Assert.Equal(2e-6, double.Parse(header["YOffset"], CultureInfo.InvariantCulture), 12);
            Assert.Equal("Height", header["Title"]);

            // If the header is 150 bytes, 150 % 4 = 2, so the data starts at 152. If it is 148
            // bytes, the data still moves to 152, so at least one NUL always follows the header.
            int dataStart = headerLength + 4 - headerLength % 4;                                       // NUL padding to a multiple of 4
            // Nothing follows the six 4-byte floats.
            Assert.Equal(dataStart + 6 * 4, bytes.Length);
            for (int i = 0; i < 6; i++)
                Assert.Equal(map.Data[i] * 1e-9, BitConverter.ToSingle(bytes, dataStart + 4 * i), 12); // nm written as m
        }
    }
}
