/*
 * Writes HDF5 documents to a temporary file and reopens them to check what was stored. One test
 * covers a nanoIR document with spectra and AFM measurements, their channels, attributes and
 * views. Another reads a hyperspectral cube spectrum by spectrum at a pixel. The file type is
 * detected before opening, and a non-HDF5 file is rejected. Each test gets its own file path,
 * deleted on dispose.
 */
using System;
using System.IO;
using Lorvovia.HDF5;
using Xunit;

namespace AnalysisStudio.Tests.HDF5
{
    public class HDF5Tests : IDisposable
    {
        /// <summary>
        /// A fresh GUID name per test instance keeps tests from sharing a file, since xUnit makes a
        /// new instance for each test.
        /// </summary>
        private readonly string m_path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ahdf");

        public void Dispose()
        {
            File.Delete(m_path);
        }

        [Fact]
        public void NanoIRDocument_WritesAndReadsMeasurementsChannelsAndViews()
        {
            using (var doc = new DocNanoIR())
            {
                doc.Create(m_path);
                var meas = new MeasurementSpectra("m1", 4);
                // Each object is added to its parent before any value is written to it, an order
                // kept throughout the test.
                doc.AddMeasurementSpectra(meas);
                meas.StartWaveNumber.Value = 1000.5;
                meas.Label.Value = "Spot 1";
                meas.Location.Write(1.5, -2.0, 0.25);
                meas.Attenuation.Data = new float[] { 0.5f };
                var chan = new ChannelSpectra("c1");
                meas.AddChannel(chan);
                chan.LineColor.Value = "#FFFF0000";
                chan.WriteSpectra(new double[] { 1, 2, 3, 4 });
                var afm = new MeasurementAfmImage("a1", 3, 2);
                doc.AddMeasurementAfm(afm);
                afm.Tags.Value = "Mode:Contact,Scan:Trace";
                var img = new ChannelAfmImage("height");
                afm.AddChannel(img);
                img.WriteImage(new float[] { 1, 2, 3, 4, 5, 6 });
                var view = new GroupViewSpectraSettings("v1");
                doc.AddViewSpectra(view);
                view.UseInterpolation.Value = true;
            }

            // The writing document is disposed before the type is detected and the file reopened.
            Assert.Equal(DocHDF.Type.IR, DocHDF.GetType(m_path));
            using (var doc = new DocNanoIR())
            {
                doc.Open(m_path);
                MeasurementSpectra meas = Assert.Single(doc.MeasurementsSpectra);
                Assert.Equal("MeasurementSpectra", meas.Type);
                Assert.Equal(1000.5, meas.StartWaveNumber.Value);
                Assert.Equal("Spot 1", meas.Label.Value);
                Assert.Equal(-2.0, meas.Location.yPos);
                Assert.Equal(new float[] { 0.5f }, meas.Attenuation.Data);
                // Size is the 4 given to the constructor, returned as an unsigned long.
                Assert.Equal(4ul, meas.Size);
                ChannelSpectra chan = Assert.Single(meas.Channels);
                Assert.Equal("#FFFF0000", chan.LineColor.Value);
                // The spectrum is written as doubles and read back as floats.
                Assert.Equal(new float[] { 1, 2, 3, 4 }, chan.ReadSpectra());
                MeasurementAfmImage afm = Assert.Single(doc.MeasurementsAfm);
                // The Tags string 'Mode:Contact,Scan:Trace' is read back split into key/value
                // pairs.
                Assert.Equal("Contact", afm.Tags.List["Mode"]);
                ChannelAfmImage img = Assert.Single(afm.Channels);
                Assert.Equal(3ul, img.SizeX);
                Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6 }, img.ReadImage());
                Assert.True(Assert.Single(doc.SpectraViews).UseInterpolation.Value);
                Assert.Empty(doc.AfmViews);
            }
        }

        [Fact]
        public void HyperSpectralCube_ReadsTheSpectrumAtAPixel()
        {
            using (var doc = new DocHyperSpectral())
            {
                doc.Create(m_path);
                var meas = new MeasurementHyperSpectral("cube", 3, 2, 4);
                doc.AddMeasurement(meas);
                meas.RangeWn.Write("cm-1", 900, 2, 4);
                var chan = new ChannelHyperSpectral("IR Amplitude");
                meas.AddChannel(chan);
                chan.WriteSpectra(2, 1, new float[] { 7, 8, 9, 10 });
            }

            Assert.Equal(DocHDF.Type.HyperSpectralIR, DocHDF.GetType(m_path));
            using (var doc = new DocHyperSpectral())
            {
                doc.Open(m_path);
                MeasurementHyperSpectral meas = Assert.Single(doc.Measurements);
                // Start 900 with a step of 2 over 4 points gives an end of 900 + 2 * 3 = 906.
                Assert.Equal(906, meas.RangeWn.End);
                ChannelHyperSpectral chan = Assert.Single(meas.Channels);
                // Pixel (2, 1) of the 3 by 2 cube holds the written spectrum. An unwritten pixel
                // reads as zeros, and x = 3 is outside the cube, so it gives null.
                Assert.Equal(new float[] { 7, 8, 9, 10 }, chan.ReadSpectra(2, 1));
                Assert.Equal(new float[4], chan.ReadSpectra(0, 0));
                Assert.Null(chan.ReadSpectra(3, 1));
            }
        }

        [Fact]
        public void AFileThatIsNotHDF5_IsUnknownAndDoesNotOpen()
        {
            File.WriteAllText(m_path, "not an HDF5 file");
            Assert.Equal(DocHDF.Type.Unknown, DocHDF.GetType(m_path));
            Assert.Throws<IOException>(() => new DocNanoIR().Open(m_path));
        }
    }
}
