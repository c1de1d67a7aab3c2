/*
 * Tests the laser-controller client Proxy against a controller service hosted in-process on a free
 * loopback port, and against raw TCP listeners acting as the device end of a pipelined connection.
 * Each test instance creates its own host in the constructor, and xUnit disposes it after the
 * test. The tests cover protocol detection and fallback, calls made under a Windows Forms
 * synchronization context, tuning, alarms, network and user settings, and pipelined scans facing a
 * closed connection or a comma-decimal culture.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Block.Common;
using Block.SELDERO.Controller;
using SELDERO.LaserController;
using Xunit;

namespace AnalysisStudio.Tests.SELDERO
{
    // The Proxy against the stand-in laser controller served on this machine.
    public class SelderoProxyTests : IDisposable
    {
        /// <summary>
        /// Served at url_ for the life of one test; its Laser exposes the device state the tests
        /// assert on.
        /// </summary>
        readonly LaserControllerHost host_;
        readonly string url_;

        public SelderoProxyTests()
        {
            url_ = "http://127.0.0.1:" + FreePort() + "/";
            host_ = new LaserControllerHost(url_);
        }

        public void Dispose()
        {
            host_.Dispose();
        }

        /// <summary>
        /// Binding to port 0 makes the system assign a port, which is read back and released for
        /// the caller to use.
        /// </summary>
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        Proxy Connect()
        {
            return new Proxy(url_.Replace("http://", "").TrimEnd('/'), new Proxy.ProxySettings { SendTimeout = TimeSpan.FromSeconds(20) });
        }

        [Fact]
        public void Connect_DetectsTheProtocolAndFailsWithoutADevice()
        {
            // A fresh host has no alarms; against a port with nothing listening, the constructor
            // itself throws.
            Assert.Empty(Connect().GetAlarms());
            Assert.ThrowsAny<CommunicationException>(() => new Proxy("127.0.0.1:" + FreePort()));
        }

        [Fact]
        public void Connect_FallsBackToTheOlderProtocolTheDeviceSpeaks()
        {
            // A host running the older service: Proxy must still connect and answer.
            string url = "http://127.0.0.1:" + FreePort() + "/";
            using (new LaserControllerHost(url, new LaserController2016Service()))
                Assert.Empty(new Proxy(url.TrimEnd('/')).GetAlarms());
        }

        [Fact]
        public void Calls_MadeOnTheUIThread_Complete()
        {
            // Mono's WCF client completed a request through the caller's SynchronizationContext: the UI thread waiting for it.
            string url2016 = "http://127.0.0.1:" + FreePort() + "/";
            // An exception on the thread is stored here and asserted on the test thread, since a
            // throw there would not fail the test.
            Exception error = null;
            var ui = new System.Threading.Thread(() =>
            {
                // Every call below is made with a Windows Forms synchronization context installed
                // on this thread.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                try
                {
                    var proxy = Connect(); // 2017-04: the first commit's DeviceManagement and LaserOperation clients
                    // Five rounds of each call, each of which must complete.
                    for (int i = 0; i < 5; i++) // not every call waited on the context
                    {
                        proxy.MoveTune(1500.0, LaserOnOffTransitionType.immediate);
                        proxy.ClearAlarms(new System.Collections.Generic.HashSet<AlarmType> { AlarmType.Error_PulseParameterFault });
                        proxy.StopLasers();
                        new Proxy(url2016.TrimEnd('/')).GetAlarms(); // the 2016-05 fallback's
                    }
                }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            // The older host is running before the thread starts and is disposed only after Join.
            using (new LaserControllerHost(url2016, new LaserController2016Service()))
            {
                ui.Start();
                // Join returning false within 60 seconds means a call hung.
                Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "a call made on the UI thread never completed");
            }
            Assert.True(error == null, error?.ToString());
        }

        [Fact]
        public void MoveTuneAndSweepTune_TuneTheLaserWithinItsRange()
        {
            var proxy = Connect();
            // MoveTune returns the reached wavenumber; the host's laser records it and starts
            // firing.
            Assert.Equal(1500.0, proxy.MoveTune(1500.0, LaserOnOffTransitionType.immediate));
            Assert.Equal(1500.0, host_.Laser.WaveNumber);
            Assert.True(host_.Laser.Firing);
            // A sweep from 1200 to 1700 leaves the laser at its end, 1700.
            proxy.SweepTune(1200.0, 1700.0, 10.0);
            Assert.Equal(1700.0, host_.Laser.WaveNumber);
            // 2500 is out of range and comes back as a FaultException.
            Assert.Throws<FaultException>(() => proxy.MoveTune(2500.0));
            proxy.StopLasers();
            Assert.False(host_.Laser.Firing);
        }

        [Fact]
        public void Alarms_RaisedByAFaultAreListedThenClearedAll()
        {
            var proxy = Connect();
            // 1e-6 s is longer than the PT0.0000003S pulse-duration upper bound the factory
            // settings report, so the device rejects it and raises an alarm.
            var tooLong = new UserSettingsType { PulseDuration = new duration("PT0.000001S") };
            Assert.Throws<FaultException>(() => proxy.SetUserSettings(tooLong));
            Assert.Equal(new[] { AlarmType.Error_PulseParameterFault }, proxy.GetAlarms().ToArray());
            // ClearAlarms returns the alarms still active: none after clearing all.
            Assert.Empty(proxy.ClearAlarms(Proxy.kAllAlarms));
            Assert.Empty(proxy.GetAlarms());
        }

        [Fact]
        public void ClearAlarms_OfAChosenAlarm_ClearsThatOneOnly()
        {
            var proxy = Connect();
            Assert.Throws<FaultException>(() => proxy.SetUserSettings(new UserSettingsType { PulseDuration = new duration("PT0.000001S") }));
            // A second alarm raised straight on the host, in the device's own alarm type.
            host_.Laser.RaiseAlarm(PRIVATE_.SELDERO_v2017_04.AlarmType.Warning_UserDiskspaceLow);
            // Clearing only the fault leaves one alarm active, which is the one returned.
            Assert.Single(proxy.ClearAlarms(new System.Collections.Generic.HashSet<AlarmType> { AlarmType.Error_PulseParameterFault }));
            Assert.Equal(new[] { AlarmType.Warning_UserDiskspaceLow }, proxy.GetAlarms().ToArray());
        }

        [Fact]
        public void SetNetworkConfiguration_IsSentToTheDevice()
        {
            var proxy = Connect();
            // Initially a single interface configured by DHCP.
            var before = Assert.Single(proxy.GetNetworkConfiguration());
            Assert.Equal("eth0", Assert.IsType<NetworkInterfaceConfigurationUseDHCP>(before).ID);
            proxy.SetNetworkConfiguration(new[] { new NetworkInterfaceConfigurationStaticIPV4
                { ID = "eth0", IPAddress = "192.168.1.50", SubnetMask = "255.255.255.0", DefaultGateway = "192.168.1.1", DNSServer = "192.168.1.1" } });
            var after = Assert.IsType<NetworkInterfaceConfigurationStaticIPV4>(Assert.Single(proxy.GetNetworkConfiguration()));
            // The DNS server is sent but not compared.
            Assert.Equal(new[] { "eth0", "192.168.1.50", "255.255.255.0", "192.168.1.1" }, new[] { after.ID, after.IPAddress, after.SubnetMask, after.DefaultGateway });
        }

        // The device's end of the pipelined connection: reads the two pipelined requests, then answers (or, given null, closes).
        static string ServePipelined(TcpListener device, string reply)
        {
            using (var client = device.AcceptTcpClient())
            {
                var ns = client.GetStream();
                var received = new System.Text.StringBuilder();
                var buffer = new byte[4096];
                // n starts at 1 to enter the loop; reading stops when the peer closes (n == 0) or
                // two envelope ends are seen, which splits the text into 3 parts.
                for (int n = 1; n > 0 && received.ToString().Split(new[] { "</soapenv:Envelope>" }, StringSplitOptions.None).Length < 3; )
                    received.Append(System.Text.Encoding.ASCII.GetString(buffer, 0, n = ns.Read(buffer, 0, buffer.Length)));
                // ASCII is one byte per character, so reply.Length is the byte count; with a null
                // reply the using closes the connection unanswered.
                if (reply != null)
                    ns.Write(System.Text.Encoding.ASCII.GetBytes(reply), 0, reply.Length);
                return received.ToString();
            }
        }

        [Fact]
        public void PipelinedInterleavedScan_WhenTheDeviceClosesTheConnection_FailsInsteadOfHanging()
        {
            var device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            try
            {
                // A Proxy on the listener's port, with no settings, the 2017-04 namespace and
                // pipelining enabled.
                var proxy = new Proxy("127.0.0.1:" + ((IPEndPoint)device.LocalEndpoint).Port, null, Proxy.kNS_2017_04, new Proxy.PipeliningMode());
                // The scan runs on a task so this thread can act as the device.
                var scan = System.Threading.Tasks.Task.Run(() => proxy.InterleavedScan(new duration("PT0.01S"), 2.0));
                ServePipelined(device, null);
                // Wait rethrows the scan's failure wrapped in an AggregateException; a hang would
                // return false after 20 seconds without throwing, and the assertion would fail.
                var ex = Assert.Throws<AggregateException>(() => scan.Wait(TimeSpan.FromSeconds(20)));
                Assert.IsType<System.IO.IOException>(ex.InnerException);
            }
            finally { device.Stop(); }
        }

        [Fact]
        public void PipelinedInterleavedScan_UnderACommaCulture_SendsAndReadsDecimalPoints()
        {
            var device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as decimal separator, so culture-dependent formatting would
                // send 1,5.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var proxy = new Proxy("127.0.0.1:" + ((IPEndPoint)device.LocalEndpoint).Port, null, Proxy.kNS_2017_04, new Proxy.PipeliningMode());
                string body = "<Envelope><Body><Spectrum><Measurement waveNumber=\"1500.5\" intensity=\"0.25\"/></Spectrum></Body></Envelope>";
                // Content-Length equals body.Length because the body is ASCII.
                var served = System.Threading.Tasks.Task.Run(() => ServePipelined(device, "HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n" + body));
                var spectrum = proxy.InterleavedScan(new duration("PT0.01S"), 1.5);
                // The request must carry 1.5 with a point.
                Assert.Contains("<ixrotor:ScanResolution>1.5</ixrotor:ScanResolution>", served.Result);
                // The reply's "1500.5" must be parsed with a point, as key 1500.5.
                Assert.Equal(0.25, spectrum[1500.5]);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; device.Stop(); }
        }

        [Fact]
        public void Settings_UserSettingsRoundTripAndFactoryLimitsAreRead()
        {
            var proxy = Connect();
            // Period 20 us and pulse duration 0.1 us, within the factory pulse-duration limit.
            proxy.SetUserSettings(new UserSettingsType
            {
                PulsePeriod = new duration("PT0.00002S"),
                PulseDuration = new duration("PT0.0000001S"),
                LaserControlMode = LaserControlModeType.external_trigger,
            });
            var user = proxy.GetUserSettings();
            Assert.Equal("PT0.00002S", user.PulsePeriod.durationStr);
            Assert.Equal("PT0.0000001S", user.PulseDuration.durationStr);
            // external_trigger is sent and reads back as ExternallyTriggered.
            Assert.Equal(LaserControlModeType.ExternallyTriggered, user.LaserControlMode);

            var factory = proxy.GetFactorySetttings();
            Assert.Equal("PT0.0000003S", factory.LaserPulseDurationLimit.upperBound.durationStr);
            Assert.Equal(0.05, factory.LaserDutyCycleLimit);
            // eT1 is the key of the tuner whose wavenumber range is read.
            Assert.Equal(900.0, factory.Tuners[TunerNumberType.eT1].LaserWaveNumberRanges.lowerBound);
        }
    }
}
