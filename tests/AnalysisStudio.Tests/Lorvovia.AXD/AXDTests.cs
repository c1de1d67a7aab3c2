/*
 * Checks that the AXD document types survive XmlSerializer. A nested group holding a waveform with
 * its cursors, and a height map, are written to a string and read back equal. Samples given as
 * comma-separated text are parsed on read but written back as Base64.
 */
using System.IO;
using System.Xml.Serialization;
using Lorvovia.AXD;
using Xunit;

namespace AnalysisStudio.Tests.AXD
{
    public class AXDTests
    {
        /// <summary>
        /// Serializes to an in-memory string and deserializes with the same serializer, so any
        /// member that does not round-trip shows up as a changed value.
        /// </summary>
        static T RoundTrip<T>(T obj)
        {
            var xs = new XmlSerializer(typeof(T));
            var sw = new StringWriter();
            xs.Serialize(sw, obj);
            return (T)xs.Deserialize(new StringReader(sw.ToString()));
        }

        [Fact]
        public void GroupOfWaveformsAndHeightMap_ReadBackEqual()
        {
            var wave = new Waveform { Name = "Deflection", Samples = new[] { 0.5, -1.25, 3.0 }, Start = 10 };
            wave.Cursors.Add(new Cursor { Name = "peak", Visible = true, X = 2.5, Y = -1 });
            var inner = new Group { Name = "Spectra" };
            inner.Waveforms.Add(wave);
            var root = new Group { Name = "Root", Expanded = false };
            root.Groups.Add(inner);

            var back = RoundTrip(root);
            Assert.False(back.Expanded);
            var w = back.Groups[0].Waveforms[0];
            Assert.Equal(new[] { 0.5, -1.25, 3.0 }, w.Samples);
            Assert.Equal(10, w.Start);
            Assert.Equal("peak", w.Cursors[0].Name);
            Assert.Equal(2.5, w.Cursors[0].X);

            var map = new HeightMap { Label = "Height", Samples = new[] { 1f, 2f, 3f, 4f } };
            map.Resolution.X = 2; map.Resolution.Y = 2;
            var m = RoundTrip(map);
            Assert.Equal(map.Samples, m.Samples);
            // With a 2 x 2 resolution and four samples, the map read back must report 2 rows.
            Assert.Equal(2, m.Rows);
            Assert.Equal("Height", m.Label);
        }

        [Fact]
        public void CsvSamples_AreReadButWrittenBackAsBase64()
        {
            var xs = new XmlSerializer(typeof(HeightMap));
            // The CSV text mixes spaces and a newline between values, and all three still parse to
            // floats.
            var map = (HeightMap)xs.Deserialize(new StringReader("<HeightMap><SampleCSV>1.5, 2,\n-3</SampleCSV></HeightMap>"));
            Assert.Equal(new[] { 1.5f, 2f, -3f }, map.Samples);
            var wave = (Waveform)new XmlSerializer(typeof(Waveform)).Deserialize(new StringReader("<Waveform><SampleCSV>1e-3,4</SampleCSV></Waveform>"));
            Assert.Equal(new[] { 0.001, 4 }, wave.Samples);

            // Writing the map parsed from CSV must emit SampleBase64 and no SampleCSV element.
            var sw = new StringWriter();
            xs.Serialize(sw, map);
            Assert.DoesNotContain("SampleCSV", sw.ToString());
            Assert.Contains("<SampleBase64>", sw.ToString());
        }
    }
}
