/*
 * Checks ZurichAPI against a ZIServer on loopback: node listing, setting and reading back values,
 * zicfg and XML settings files, demodulator streaming and a failed connection. xUnit builds a
 * fresh class instance per test, so each test gets its own server on a free port and its own
 * connected client. Dispose closes the client before the server. Node paths are accepted in any
 * case and come back in lower case.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Lorvovia.Zurich;
using Xunit;

namespace AnalysisStudio.Tests.Zurich
{
    // Each test drives ZurichAPI against the lock-in stand-in (stubs/ziAPI ZIServer) on 127.0.0.1.
    public class ZurichAPITests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which the constructor reads back through
        /// server.Port.
        /// </summary>
        readonly ZIServer server = new ZIServer(0);
        readonly ZurichAPI zi;

        public ZurichAPITests() { zi = new ZurichAPI("127.0.0.1", (ushort)server.Port); }

        public void Dispose() { zi.Dispose(); server.Dispose(); }

        [Fact]
        public void Connect_ListsTheDeviceAndItsDemodulators()
        {
            Assert.True(zi.IsConnected);
            Assert.Contains(ZIServer.Device, zi.ListNodes("/", ZurichAPI.ListFlags.None));
            // The wildcard path matches each of the six demodulators of the single device.
            Assert.Equal(6, zi.ListNodes("/*/DEMODS", ZurichAPI.ListFlags.none).Count);
            // With Absolute and LeavesOnly set, the listing holds full lower-case leaf paths such
            // as the sample node.
            Assert.Contains("/dev1234/demods/0/sample", zi.ListNodes("/dev1234/demods/0", ZurichAPI.ListFlags.Absolute | ZurichAPI.ListFlags.LeavesOnly));
            Assert.Equal("HF2LI", zi.GetString("/DEV1234/FEATURES/DEVTYPE"));
        }

        [Fact]
        public void SetValue_IsReadBack_AndAMissingNodeIsAnError()
        {
            // Paths written here in upper case are read back in lower case. The integer harmonic
            // comes back as the double 3.0 through GetValueD.
            zi.SetValueD("/DEV1234/DEMODS/1/TIMECONSTANT", 0.125, true);
            zi.SetValueI("/DEV1234/DEMODS/1/HARMONIC", 3);
            Assert.Equal(0.125, zi.GetValueD("/dev1234/demods/1/timeconstant"));
            Assert.Equal(3.0, zi.GetValueD("/dev1234/demods/1/harmonic"));
            // A missing node throws a plain Exception whose inner exception carries the "not
            // found" message.
            var ex = Assert.Throws<Exception>(() => zi.GetValueD("/dev1234/demods/9/rate"));
            Assert.Contains("not found", ex.InnerException.Message);
        }

        [Fact]
        public void LoadSettingsFile_SetsEveryDeviceFromZicfgAndXml()
        {
            // Uses a fresh directory under the temp path, removed in the finally block even when
            // an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                string zicfg = Path.Combine(dir, "a.zicfg"), xml = Path.Combine(dir, "b.xml");
                // The zicfg form skips "#" lines and takes a tab-separated relative path and
                // value, applied under the device. The XML form nests the path, with ch3 standing
                // for index 3.
                File.WriteAllText(zicfg, "# comment\ndemods/2/rate\t250\n");
                File.WriteAllText(xml, "<settings><deviceSettings><nodes><demods><ch3><order>2</order></ch3></demods></nodes></deviceSettings></settings>");
                zi.LoadSettingsFile(zicfg, true);
                zi.LoadSettingsFile(xml, false);
                Assert.Equal(250.0, zi.GetValueD("/dev1234/demods/2/rate"));
                Assert.Equal(2L, zi.GetValueI("/dev1234/demods/3/order"));
                // A space instead of a tab makes the line unreadable, so the load throws.
                File.WriteAllText(zicfg, "demods/2/rate 250\n");
                Assert.Throws<Exception>(() => zi.LoadSettingsFile(zicfg, false));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void LoadSettingsFile_ReadsDecimalPointsUnderACommaCulture()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The thread culture is saved here and restored in finally, so later tests on the same
            // thread keep their culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // German culture uses a comma as the decimal separator. The values only read back
                // as 0.125 and 0.5 if loading parses them independently of the culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                string zicfg = Path.Combine(dir, "a.zicfg"), xml = Path.Combine(dir, "b.xml");
                File.WriteAllText(zicfg, "demods/1/timeconstant\t0.125\n");
                File.WriteAllText(xml, "<settings><deviceSettings><nodes><demods><ch2><timeconstant>0.5</timeconstant></ch2></demods></nodes></deviceSettings></settings>");
                zi.LoadSettingsFile(zicfg, false);
                zi.LoadSettingsFile(xml, false);
                Assert.Equal(0.125, zi.GetValueD("/dev1234/demods/1/timeconstant"));
                Assert.Equal(0.5, zi.GetValueD("/dev1234/demods/2/timeconstant"));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; Directory.Delete(dir, true); }
        }

        [Fact]
        public void SubscribedDemodulator_StreamsSamplesWhenPolled()
        {
            // The sample frequency is the oscillator frequency times the harmonic: 5000 × 2 =
            // 10000.
            zi.SetValueD("/dev1234/oscs/0/freq", 5000.0);
            zi.SetValueI("/dev1234/demods/0/harmonic", 2);
            zi.Subscribe("/DEV1234/DEMODS/0/SAMPLE");
            DataEvent ev = zi.PollData(2000);
            Assert.Equal(DataEvent.DataType.Demod, ev.Type);
            Assert.Equal("/dev1234/demods/0/sample", ev.Path);
            Assert.True(ev.Count > 0 && ev.DemodSample.Length == ev.Count);
            Assert.Equal(10000.0, ev.DemodSample[0].Frequency);
            // GetLastDemodSample returns the very object last delivered in the event, not an equal
            // copy.
            Assert.Same(ev.DemodSample.Last(), zi.GetLastDemodSample("/DEV1234/DEMODS/0/SAMPLE"));
            zi.Unsubscribe("/DEV1234/DEMODS/0/SAMPLE");
            // Draining removes events queued before the unsubscribe, so the final 50 ms poll sees
            // no data and returns an Unknown event.
            zi.DrainDataQueue(5, TimeSpan.FromMilliseconds(50));
            Assert.Equal(DataEvent.DataType.Unknown, zi.PollData(50).Type);
        }

        [Fact]
        public void Connect_ToNoServer_FailsAndLeavesItDisconnected()
        {
            // Binding port 0 and stopping at once yields a port with nothing listening, so the
            // connect attempt fails.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var ex = Assert.Throws<Exception>(() => new ZurichAPI("127.0.0.1", (ushort)port));
            Assert.Contains("Unable to connect", ex.InnerException.Message);
            // The test's own client is then disconnected, and calls made after that throw rather
            // than return an empty result.
            zi.Disconnect();
            Assert.False(zi.IsConnected);
            Assert.Throws<Exception>(() => zi.ListNodes("/", ZurichAPI.ListFlags.None));
        }
    }
}
