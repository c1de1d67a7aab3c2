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
            var d = new PlugInData1D(Enumerable.Range(0, n).Select(i => f(start + i / resolution)).ToArray(), start, resolution) { Name = name };
            return d;
        }

        static T Run<T>(T plugIn, params PlugInData[] input) where T : PlugIn
        {
            plugIn.Input = new PlugInDataCollection(input);
            plugIn.Do();
            return plugIn;
        }

        static double[] Y(PlugIn p, int i = 0) { return ((PlugInData1D)p.Output[i]).Data; }
        static double V(PlugIn p, int i = 0) { return ((PlugInDataValue)p.Output[i]).Value; }

        [Fact]
        public void IRChannelChain_FindsTheRingFrequency_AndRoundTripsThroughXml()
        {
            // a 32.3 Hz ring sampled at 256 Hz: Gaussian window -> FFT -> Gaussian peak find
            var ring = Curve(256, t => Math.Cos(2 * Math.PI * 32.3 * t / 256));
            ring.SampleRate = 256;
            var chain = new PlugInDataChain { ID = "ringfreq", Label = "Frequency" };
            chain.AddPlugIn(new PlugInGaussianWindow { Omega = 0.15 });
            chain.AddPlugIn(new PlugInFFT());
            chain.AddPlugIn(new PlugInGaussianPeakFind { SearchLocation = 30, SearchWidth = 10 });

            Assert.Equal(32.3, ((PlugInDataValue)chain.Do(new PlugInDataCollection { ring })[0]).Value, 1);

            chain.ClearIOData();
            var serializer = new XmlSerializer(typeof(PlugInDataChain), chain.PlugIns.Select(p => p.GetType()).ToArray());
            var text = new StringWriter();
            serializer.Serialize(text, chain);
            var loaded = (PlugInDataChain)serializer.Deserialize(new StringReader(text.ToString()));
            var copy = loaded.Duplicate();
            Assert.Equal(new[] { 0.15, 30 }, new[] { ((PlugInGaussianWindow)copy.PlugIns[0]).Omega, ((PlugInGaussianPeakFind)copy.PlugIns[2]).SearchLocation });
            Assert.Equal(32.3, ((PlugInDataValue)copy.Do(new PlugInDataCollection { ring })[0]).Value, 1);
        }
    }
}
