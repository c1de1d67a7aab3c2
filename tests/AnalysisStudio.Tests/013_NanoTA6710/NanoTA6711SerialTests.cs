using System;
using System.IO.Ports;
using System.Linq;
using nanoTA6711Serial;
using Xunit;

namespace AnalysisStudio.Tests.NanoTA6711
{
    public class NanoTA6711SerialTests
    {
        // Stand-in nanoTA 6711 controller, in the format of the driver's CmdParser emulator: it echoes the command
        // line, answers, and ends with "OK". The driver's WriteLine adds a LF after each command's CRLF.
        readonly ushort[] wave = new ushort[512];
        int rampState = (int)RampState.STOPPED;
        void Answer(string line, SerialPort port)
        {
            var a = line.Split(' ');
            port.Write(line + "\r\n");
            switch (a[0])
            {
                case "ver": port.Write("nanoTA6711 controller\r\nFirmware Version:2.15 Jun 1 2012\r\nOK\r\n"); break;
                case "waveform":
                    var buf = new byte[1 + 1024];
                    for (int n = 0; n < buf.Length; ) n += port.Read(buf, n, buf.Length - n);
                    Buffer.BlockCopy(buf, 1, wave, 0, 1024);
                    port.Write("OK\r\n");
                    break;
                case "rampStart": rampState = (int)RampState.RUNNING; port.Write("OK\r\n"); break;
                case "grs": port.Write(rampState + "\r\nOK\r\n"); break;
                case "readChannel": port.Write("12345\r\nOK\r\n"); break;
                case "gcd":
                    int start = int.Parse(a[2]), size = int.Parse(a[3]);
                    var data = new byte[size * 2];
                    Buffer.BlockCopy(wave, start * 2, data, 0, data.Length);
                    port.Write(data, 0, data.Length);
                    port.Write("OK\r\n");
                    break;
                default: port.Write("OK\r\n"); break;
            }
        }

        [Fact]
        public void NanoTA6711_LoadsAHeatingRampRunsItAndReadsDataBack()
        {
            using (var device = new PtyDevice(Answer))
            {
                var ta = new nanoTA6711SerialPort();
                Assert.True(ta.SetComPort(device.PortName));
                Assert.True(ta.Connect(), ta.GetLastError());
                Assert.Equal("2.15", ta.Version());
                Assert.True(ta.SetWaveform(Enumerable.Range(0, 512).Select(i => (ushort)(i * 100)).ToArray()));
                Assert.True(ta.SetRampTime(20));
                Assert.True(ta.StartRamp(false));
                Assert.Equal(RampState.RUNNING, ta.GetRampState());
                Assert.Equal(new ushort[] { 1000, 1100, 1200 }, ta.GetChannelData(1, 10, 3));
                Assert.Equal(12345, ta.SampleChannel(2));
                Assert.True(ta.Disconnect());
                ta.Dispose();
            }
        }
    }
}
