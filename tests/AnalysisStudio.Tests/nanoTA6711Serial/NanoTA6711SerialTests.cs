/*
 * Drives nanoTA6711SerialPort against a TA6711 device on a serial port. The tests cover
 * connecting, reading the version, loading and starting a ramp, reading channel data and sampling
 * a channel, then disconnecting. Each test creates its own device and disposes the driver before
 * the device.
 */
using System;
using System.Linq;
using nanoTA6711Serial;
using SerialDevices;
using Xunit;

namespace AnalysisStudio.Tests.NanoTA6711
{
    public class NanoTA6711SerialTests
    {
        [Fact]
        public void NanoTA6711_LoadsAHeatingRampRunsItAndReadsDataBack()
        {
            using (var device = new TA6711())
            {
                var ta = new nanoTA6711SerialPort();
                Assert.True(ta.SetComPort(device.PortName));
                // GetLastError supplies the failure message if Connect returns false.
                Assert.True(ta.Connect(), ta.GetLastError());
                Assert.Equal("1.2.5", ta.Version());
                Assert.True(ta.SetWaveform(Enumerable.Range(0, 512).Select(i => (ushort)(i * 100)).ToArray()));
                Assert.True(ta.SetRampResolution(512) && ta.SetRampTime(1000)); // a point per waveform word
                Assert.True(ta.StartRamp(false));
                Assert.Equal(RampState.RUNNING, ta.GetRampState());
                // With 512 ramp points for 512 waveform words, point n holds word n. Points 10 to
                // 12 therefore read 1000, 1100 and 1200 (n × 100).
                Assert.Equal(new ushort[] { 1000, 1100, 1200 }, ta.GetChannelData(1, 10, 3));
                // After channel 2 is switched to Vs and its signal is set to 12345, sampling
                // channel 2 returns that value.
                Assert.True(ta.SetChannel2("Vs") && ta.SetDataSignal("Vs", 12345));
                Assert.Equal(12345, ta.SampleChannel(2));
                Assert.True(ta.Disconnect());
                ta.Dispose();
            }
        }

        [Fact]
        public void NanoTA6711_ReadsALargeDataBlockAfterASmallOne()
        {
            using (var device = new TA6711())
            {
                var ta = new nanoTA6711SerialPort();
                Assert.True(ta.SetComPort(device.PortName));
                Assert.True(ta.Connect(), ta.GetLastError());
                // The small read comes first, so the large one must grow beyond a buffer already
                // in use. The null-conditional turns a null result into a failed comparison rather
                // than an exception.
                Assert.Equal(3, ta.GetChannelData(1, 0, 3).Length);
                Assert.Equal(300000, ta.GetChannelData(1, 0, 300000)?.Length);   // 600 KB, more than the 500 KB the driver starts with
                Assert.True(ta.Disconnect());
                ta.Dispose();
            }
        }
    }
}
