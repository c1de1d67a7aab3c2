/*
 * Drives the laser-control library end to end against a virtual laser, an SDK-backed laser, a
 * simulated laser, serial-port test devices and an HTTP controller host. Each test writes its own
 * laser configuration into a per-test temporary folder. It builds a laser through Create, which
 * loads that file and then selects an entry by name, and talks to it through the ILaser wrapper or
 * its LaserCtrl. Callback-style wrapper calls become blocking calls through Await, which rethrows
 * the callback's exception on the test thread. A static constructor starts the shared application
 * log before any laser can write to it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Lorvovia.IRLaserCtrl;
using SELDERO.LaserController;
using Xunit;
using static Lorvovia.IRLaserCtrl.ConfigFileLaser;

namespace AnalysisStudio.Tests.IRLaser
{
    // The IR laser library as ManagerRealTimeNanoIR joins it: IRLaser.config, CreateLaserInstance, the ILaser wrapper.
    public class LaserTests : IDisposable
    {
        /// <summary>
        /// Upper bound for a single callback in Await; a callback that has not arrived by then
        /// fails the test instead of hanging it.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        /// <summary>
        /// xUnit constructs the class anew for every test, so each test gets its own folder, named
        /// with an 8-hex-digit slice of a GUID, and its configuration and table files never collide
        /// with another test's.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "irlaser-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        /// <summary>
        /// FileName comes from the statically imported ConfigFileLaser, so the tests use the file
        /// name the library itself defines.
        /// </summary>
        string ConfigPath => Path.Combine(dir, FileName);

        public LaserTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Runs once per process; the Config check skips setup when the logger already has a
        /// configuration, otherwise a default logger configuration is serialized into a shared temp
        /// folder and the logger is started from it.
        /// </summary>
        static LaserTests()
        {
            // Program.Main starts the application log before any laser logs to it.
            var log = Lorvovia.Logger.Logger.Instance;
            if (log.Config != null) return;
            var logDir = Path.Combine(Path.GetTempPath(), "irlaser-log");
            Directory.CreateDirectory(logDir);
            var config = Path.Combine(logDir, Lorvovia.Logger.LoggerConfiguration.FileName);
            new Lorvovia.Logger.LoggerConfiguration().Serialize(config);
            log.StartLogger(config);
        }
        /// <summary>
        /// Any exception from the recursive delete is swallowed, so cleanup never turns a passing
        /// test into a failure.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        /// <summary>
        /// Pairs consecutive bounds into stages with a third argument of 0: Stages(1000, 1600,
        /// 1500, 1800) gives the two stages 1000–1600 and 1500–1800, and an odd trailing bound is
        /// dropped by the integer division.
        /// </summary>
        static LaserStage[] Stages(params double[] bounds) =>
            Enumerable.Range(0, bounds.Length / 2).Select(i => new LaserStage(bounds[2 * i], bounds[2 * i + 1], 0)).ToArray();

        /// <summary>
        /// Overwrites the configuration file with exactly the given lasers, in the order given,
        /// which matters because an unknown name falls back to the first.
        /// </summary>
        void WriteConfig(params LaserConfig[] lasers) => new ConfigFileLaser { Lasers = lasers }.Serialize(ConfigPath);

        // Mirror table: wavenumber, M12 meter/tip, M13 meter/tip, M14 meter/tip, M20, M30, MREFX, MREFY.
        string WriteMirrorTable()
        {
            // Two rows at 1000 and 1800 cm-1 whose tip columns change linearly between them (M12
            // from 100 to 900, M13 from 10 to 50, M14 fixed at 5), so interpolated values are easy
            // to predict.
            var path = Path.Combine(dir, "MirrorCalibration.tbl");
            File.WriteAllText(path, "1000\t0\t100\t0\t10\t0\t5\t0\t0\t0\t0\n1800\t0\t900\t0\t50\t0\t5\t0\t0\t0\t0\n");
            return path;
        }

        /// <summary>
        /// SelectLaser runs after LoadLaserConfigFile so that the named entry is among the loaded
        /// ones.
        /// </summary>
        ILaser Create(LaserType type, string name)
        {
            var laser = CreateLaserInstance(type);
            laser.LaserCtrl.LoadLaserConfigFile(ConfigPath);
            laser.LaserCtrl.SelectLaser(name);
            return laser;
        }

        /// <summary>
        /// Turns a callback API into a blocking call: the lambda stores the result and exception
        /// and then sets the event, and the test thread waits up to Wait. The stored exception is
        /// rethrown as is, so assertions can match its own type and message; otherwise the result
        /// is returned.
        /// </summary>
        static T Await<T>(Action<Action<T, Exception>> call)
        {
            var done = new ManualResetEvent(false);
            T result = default(T);
            Exception error = null;
            call((r, ex) => { result = r; error = ex; done.Set(); });
            Assert.True(done.WaitOne(Wait), "callback never came");
            if (error != null) throw error;
            return result;
        }

        /// <summary>
        /// Adapts callbacks that carry only an exception to the generic form by passing a null
        /// result.
        /// </summary>
        static void Await(Action<Action<Exception>> call) => Await<object>(cb => call(ex => cb(null, ex)));

        /// <summary>
        /// A missing configuration file is created holding a virtual laser, saved lasers come back
        /// with their type-specific settings, and overlapping stages are rejected on selection.
        /// </summary>
        [Fact]
        public void Config_NewFileHoldsTheVirtualLaser_SavedLasersReloadAndSelect_OverlapsRefused()
        {
            // Deserialize on a path that does not exist yet creates the file, as the next
            // assertion checks.
            var cfg = Deserialize(ConfigPath);
            Assert.True(File.Exists(ConfigPath));
            Assert.Equal(LaserType.VIRTUAL, Deserialize(ConfigPath).Select(LaserType.VIRTUAL).LaserType);

            // Two configuration subclasses in one file, so deserialization has to restore each
            // entry as its own type for the casts below to succeed.
            WriteConfig(new IRLaserCtrlVirtual.Configuration { Name = "Virtual", Stage = Stages(1000, 1800), SupportedBandwidths = new HashSet<Bandwidth> { Bandwidth.Narrowband, Bandwidth.Broadband } },
                        new IRLaserCtrlMIRcat.Configuration { Name = "Daylight MIRcat", Stage = Stages(900, 2300), Current_mA = 700 });
            cfg = Deserialize(ConfigPath);
            var mircat = (IRLaserCtrlMIRcat.Configuration)cfg.Select("Daylight MIRcat");
            Assert.Equal(LaserType.DAYLIGHT_MIRCAT, mircat.LaserType);
            Assert.Equal(700, mircat.Current_mA);
            Assert.Equal(2, ((IRLaserCtrlVirtual.Configuration)cfg.Select(LaserType.VIRTUAL)).SupportedBandwidths.Count);
            Assert.Equal("Virtual", cfg.Select("no such laser").Name); // an unknown name falls back to the first laser

            // The two stages overlap on 1500–1600 cm-1; the error surfaces only when the entry is
            // selected, wrapped two exceptions deep.
            cfg.Lasers[0].Stage = Stages(1000, 1600, 1500, 1800);
            var ex = Assert.Throws<Exception>(() => cfg.Select("Virtual"));
            Assert.Contains("Overlapping stages", ex.InnerException.InnerException.Message);
        }

        /// <summary>
        /// A full virtual-laser cycle through the wrapper: connect, emit, tune, pulse settings with
        /// their limit checks, then a sweep.
        /// </summary>
        [Fact]
        public void VirtualLaser_ConnectsEmitsTunesTakesPulseSettingsAndSweeps()
        {
            WriteConfig(new IRLaserCtrlVirtual.Configuration { Name = "Virtual", Stage = Stages(1000, 1800), SupportedBandwidths = new HashSet<Bandwidth> { Bandwidth.Narrowband } });
            var laser = Create(LaserType.VIRTUAL, "Virtual");
            laser.LaserCtrl.LoadMirrorCalibration(WriteMirrorTable());
            var tuned = new List<double>();
            // Records every tune the controller reports, including those made during the sweep,
            // for the check at the end.
            laser.LaserCtrl.WavelengthUpdated += tuned.Add;

            Await(cb => laser.Connect(cb));
            Assert.True(laser.IsConnected);
            Await(cb => laser.StartEmit(cb));
            Assert.True(laser.IsEmitting);
            // 1500 lies inside the single 1000–1800 stage, and the callback hands back the tuned
            // value.
            Assert.Equal(1500, Await<double>(cb => laser.SetWavelength(1500, cb)));
            // Linear interpolation of the M12 tip column: 100 + (1500 − 1000)/800 × (900 − 100) =
            // 600.
            Assert.Equal(600, laser.LaserCtrl.GetParameter(Parameter.M12)); // M12 taken from the mirror table
            Assert.Equal(250.0, Await<double>(cb => laser.SetParameter(Parameter.PULSE_RATE, 250.0, cb)));
            Assert.Equal(200.0, Await<double>(cb => laser.SetParameter(Parameter.PULSE_WIDTH, 200.0, cb)));
            // The duty cycle is derived from the rate and width just set; 6 is the number of
            // decimal places compared.
            Assert.Equal(5.0, (double)laser.GetParameter(Parameter.DUTY_CYCLE), 6);
            // A rate of 5000 exceeds the limit, and because Await rethrows the callback's
            // exception, ThrowsAny sees the ArgumentOutOfRangeException itself.
            Assert.Contains("Pulse rate", Assert.ThrowsAny<ArgumentOutOfRangeException>(() => Await<double>(cb => laser.SetParameter(Parameter.PULSE_RATE, 5000.0, cb))).Message);
            // 2500 cm-1 is outside every configured stage.
            Assert.ThrowsAny<Exception>(() => Await<double>(cb => laser.SetWavelength(2500, cb)));
            Await(cb => laser.StopEmit(cb));
            Assert.False(laser.IsEmitting);

            var swept = new List<double>();
            var sweeper = (ILaserSweepable2)laser;
            var clock = Stopwatch.StartNew(); // a sweep at 1000 cm-1/s through 3 points 100 cm-1 apart takes 0.2 s; the stage is asked before each
            // The callback logs the wavenumber it is given and returns true on its first call and
            // false on its second.
            Await(cb => sweeper.Sweep(1100, 100, 3, 1000, 2, null, (wn, stage) => { swept.Add(wn); return swept.Count < 2; }, cb));
            Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(0.2));
            // The callback saw 1100 both times and was never called at 1200 or 1300.
            Assert.Equal(new double[] { 1100, 1100 }, swept);
            // The first entry is the earlier tune to 1500; the sweep then tunes to 1100, 1200 and
            // 1300 and back to 1100, where the callback's false ends it.
            Assert.Equal(new double[] { 1500, 1100, 1200, 1300, 1100 }, tuned);
            laser.Disconnect();
            Assert.False(laser.IsConnected);
        }

        /// <summary>
        /// Stopping emission inside a no-park range parks the laser just below that range, while
        /// deinitialisation parks it at the configured wavenumber.
        /// </summary>
        [Fact]
        public void Parking_DeinitParksAndStopEmitLeavesANoParkRange()
        {
            var cfg = new IRLaserCtrlVirtual.Configuration { Name = "Virtual", Stage = Stages(1000, 1800), ParkWavenumber = 1700, SafeParkOnStopEmit = true, noParkRange = new[] { new Range(1400, 1450) } };
            WriteConfig(cfg);
            var laser = Create(LaserType.VIRTUAL, "Virtual");
            laser.LaserCtrl.LoadMirrorCalibration(WriteMirrorTable());
            laser.Connect();
            laser.SetWavelength(1420);
            laser.LaserCtrl.StopEmitPark();
            // 1420 lies inside the 1400–1450 no-park range, so the laser parks at 1399, one below
            // the range's lower bound.
            Assert.Equal(1399, laser.GetWavelength());
            laser.LaserCtrl.DeinitPark();
            // DeinitPark tunes to the configured ParkWavenumber of 1700.
            Assert.Equal(1700, laser.GetWavelength());
        }

        /// <summary>
        /// A connected laser turns idle after its inactivity limit and leaves idle, emitting, on
        /// StartEmit.
        /// </summary>
        [Fact]
        public void InactiveLaser_IdlesAfterTheLimitAndWakesOnStartEmit()
        {
            var cfg = new IRLaserCtrlVirtual.Configuration { Name = "Virtual", Stage = Stages(1000, 1800) };
            cfg.InactiveLaser.InactiveDurationLimit = TimeSpan.FromMilliseconds(200);
            WriteConfig(cfg);
            var laser = Create(LaserType.VIRTUAL, "Virtual");
            laser.Connect();
            // Against the 200 ms limit, this polls every 100 ms for at most 50 rounds, about 5 s,
            // before the assertion.
            for (int i = 0; i < 50 && !laser.LaserCtrl.IsIdle; i++) Thread.Sleep(100);
            Assert.True(laser.LaserCtrl.IsIdle);
            laser.StartEmit();
            Assert.False(laser.LaserCtrl.IsIdle);
            // The cast to the concrete virtual controller reads its own emission flag rather than
            // the wrapper's.
            Assert.True(((IRLaserCtrlVirtual)laser.LaserCtrl).IsEmitting);
        }

        /// <summary>
        /// Mirror values interpolate between table rows, focus offsets add to them, and offsets
        /// saved to the registry come back in a new instance.
        /// </summary>
        [Fact]
        public void MirrorTable_Interpolates_FocusOffsetsAddAndSurviveTheRegistry()
        {
            WriteConfig(new IRLaserCtrlVirtual.Configuration { Name = "Virtual", Stage = Stages(1000, 1800) });
            var laser = Create(LaserType.VIRTUAL, "Virtual").LaserCtrl;
            laser.LoadMirrorCalibration(WriteMirrorTable());
            // M13 tip column at 1200: 10 + 200/800 × (50 − 10) = 20.
            Assert.Equal(20.0, laser.GetM13Value(1200), 6);
            // M12 tip column at 1200: 100 + 200/800 × (900 − 100) = 300.
            Assert.Equal(300, laser.GetM12Value(1200));

            laser.FocusOffsets = new List<IRLaserOffset> { new IRLaserOffset(1100, 2, 0, 1, 1, 1), new IRLaserOffset(1300, 6, 0, 1, 1, 1) };
            // The offsets' second values, 2 at 1100 and 6 at 1300, interpolate to 4 at 1200, which
            // raises M13 from 20 to 24.
            Assert.Equal(24.0, laser.GetM13Value(1200), 6);
            // The key ends in this test's temp folder name, so every test instance uses its own
            // key.
            var key = @"Software\AnalysisStudioTests\" + Path.GetFileName(dir);
            laser.RegistrySaveFocusOffsets(key);

            // A second controller built from the same files; its focus offsets are set only
            // through the restore below.
            var again = Create(LaserType.VIRTUAL, "Virtual").LaserCtrl;
            again.LoadMirrorCalibration(WriteMirrorTable());
            again.RegistryRestoreFocusOffsets(key);
            // The key is purged right after the restore, while the restored offsets stay in the
            // instance, as the next assertion shows.
            again.RegistryPurgeFocusOffsets(key);
            Assert.Equal(24.0, again.GetM13Value(1200), 6);
        }

        /// <summary>
        /// Deserializing a table file that does not exist yet gives a table that takes a value and
        /// round-trips through Serialize.
        /// </summary>
        [Fact]
        public void MirrorTable_NewFromAMissingFile_TakesAValueAndSaves()
        {
            var table = ConfigFileMirrorCalibration.Deserialize(Path.Combine(dir, "MirrorCalibration.tbl"));
            table.UpdateValue(ConfigFileMirrorCalibration.TableColumn.M12METER, 1200, 300);
            table.Serialize(Path.Combine(dir, "MirrorCalibration.tbl"));
            Assert.Equal(300, ConfigFileMirrorCalibration.Deserialize(Path.Combine(dir, "MirrorCalibration.tbl")).Value(ConfigFileMirrorCalibration.TableColumn.M12METER, 1200));
        }

        /// <summary>
        /// The same round trip for the focus table, read back through GetValue at the stored
        /// wavenumber.
        /// </summary>
        [Fact]
        public void FocusTable_NewFromAMissingFile_TakesAValueAndSaves()
        {
            var table = ConfigFileFocusCalibration.Deserialize(Path.Combine(dir, "FocusCalibration.tbl"));
            table.UpdateValue(ConfigFileFocusCalibration.TableColumn.FOCUSPOSITION, 1200, 2.5);
            table.Serialize(Path.Combine(dir, "FocusCalibration.tbl"));
            Assert.Equal(2.5, ConfigFileFocusCalibration.Deserialize(Path.Combine(dir, "FocusCalibration.tbl")).GetValue(1200));
        }

        /// <summary>
        /// Connects the SDK-backed laser, tunes it through the sweep interface, starts emission and
        /// sets a pulse rate; out-of-range requests fail with the device's error codes.
        /// </summary>
        [Fact]
        public void MIRcat_OnItsSdk_ArmsTunesEmitsAndRefusesPulsesBeyondTheHead()
        {
            WriteConfig(new IRLaserCtrlMIRcat.Configuration { Name = "Daylight MIRcat", Stage = Stages(900, 2500) });
            var laser = Create(LaserType.DAYLIGHT_MIRCAT, "Daylight MIRcat");
            laser.LaserCtrl.LoadMirrorCalibration(WriteMirrorTable());
            Await(cb => laser.Connect(cb));
            // Tune is reached through ILaserSweepable2, here with null as its second argument.
            Assert.Equal(1650, Await<double>(cb => ((ILaserSweepable2)laser).Tune(1650, null, cb)));
            Await(cb => laser.StartEmit(cb));
            Assert.Equal(400.0, Await<double>(cb => laser.SetParameter(Parameter.PULSE_RATE, 400.0, cb)));
            // A width of 900 at the rate of 400 just set is refused, and the message names a
            // pulse-rate code.
            Assert.Contains("PULSERATE_OUTOFRANGE", Assert.ThrowsAny<Exception>(() => laser.SetParameter(Parameter.PULSE_WIDTH, 900.0)).Message);
            // 2400 lies inside the configured 900–2500 stage, so this refusal comes from below the
            // configuration's stage check; ToString includes inner exceptions, where the code may
            // sit.
            Assert.Contains("WW_OUTOFTUNINGRANGE", Assert.ThrowsAny<Exception>(() => laser.SetWavelength(2400)).ToString());
            laser.Disconnect();
        }

        /// <summary>
        /// A laser configured with IsSimulated connects on a loopback address and tunes through the
        /// wrapper.
        /// </summary>
        [Fact]
        public void Carmina_OnItsSimulator_Tunes()
        {
            WriteConfig(new IRLaserCtrlAPECarmina.Configuration { Name = "APE Carmina", Stage = Stages(1000, 1800), IsSimulated = true, IPAddressStr = "127.0.0.1", Port = 1 });
            var laser = Create(LaserType.APE_CARMINA, "APE Carmina");
            laser.LaserCtrl.Connect();
            Assert.True(laser.IsConnected);
            // The three-argument SetWavelength gets 0 as its middle argument, and the callback
            // returns the tuned 1234.
            Assert.Equal(1234, Await<double>(cb => laser.SetWavelength(1234, 0, cb)));
            Assert.True(laser.LaserCtrl.IsValidWavenumber(1234));
            laser.LaserCtrl.Disconnect();
        }

        /// <summary>
        /// A serial-port laser runs against a test device that exposes its PortName and logs what
        /// it Received; the driver's commands are checked in that log.
        /// </summary>
        [Fact]
        public void Ekspla_OverASerialPort_ConnectsStartsAndTunes()
        {
            WriteConfig(new LaserConfig { Name = "EKSPLA NT-277-DG-XIR1", Stage = Stages(1000, 1800) });
            using (var device = new SerialDevices.Ekspla())
            {
                // Port and baud are set on the controller after Create and before Connect.
                var laser = Create(LaserType.EKSPLA_NT277, "EKSPLA NT-277-DG-XIR1");
                ((ISerialCom)laser.LaserCtrl).Port = device.PortName;
                ((ISerialCom)laser.LaserCtrl).Baud = 19200;
                Await(cb => laser.Connect(cb));
                Assert.Equal(1500, Await<double>(cb => laser.SetWavelength(1500, 321, cb)));
                Await(cb => laser.StartEmit(cb));
                // The second SetWavelength argument, 321, reappears in one of the recorded command
                // strings.
                Assert.Contains(@"[PG:W0/S6667 F2/S1 M4/S321\PC", device.Received);
                Assert.Contains(@"[NL:E0/S2\PC", device.Received);
            }
        }

        /// <summary>
        /// A serial laser under a culture whose decimal separator is a comma.
        /// </summary>
        [Fact]
        public void DaylightQCL_OnACommaDecimalCulture_SetsThePulseWidth_AndReadsBackTheCurrentItSets()
        {
            WriteConfig(new LaserConfig { Name = "Daylight QCL", Stage = Stages(1045, 1875), CanSetCurrent = true, CurrentMax = 900 });
            var culture = Thread.CurrentThread.CurrentCulture;
            using (var device = new SerialDevices.DaylightQCL())
            {
                try
                {
                    // The culture is switched before Create, so all of the controller's number
                    // formatting in this test runs under it; the finally block restores it for
                    // later tests on this thread.
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    var laser = Create(LaserType.DAYLIGHT_QCL, "Daylight QCL").LaserCtrl;
                    ((ISerialCom)laser).Port = device.PortName;
                    ((ISerialCom)laser).Baud = 19200;
                    laser.Connect();
                    Assert.Equal(200.0, laser.SetParameter(Parameter.PULSE_WIDTH, 200.0), 6);
                    // The command carries the 200 passed in as 0.2, a thousandth of it, written
                    // with a dot despite the comma culture.
                    Assert.Contains(":pulse:width 0.2", device.Received);
                    Assert.Equal(450, laser.SetParameter(Parameter.CURRENT, 450));
                    laser.GetParameterLimits(Parameter.CURRENT, out double min, out double max);
                    Assert.Equal(1000.0, max);
                }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
            }
        }

        /// <summary>
        /// An HTTP controller host on a free loopback port stands in for the laser, and its state
        /// shows what the driver did.
        /// </summary>
        [Fact]
        public void BlockSELDERO_OnTheControllerStandIn_ConnectsAndTunes()
        {
            var url = "127.0.0.1:" + AnalysisStudio.Tests.SELDERO.SelderoProxyTests.FreePort();
            using (var host = new LaserControllerHost("http://" + url + "/"))
            {
                WriteConfig(new IRLaserCtrlBlockSELDERO.Configuration { Name = "Block QCL", Stage = Stages(1000, 1800), URL = url });
                var laser = Create(LaserType.BLOCK_SELDERO, "Block QCL");
                Await(cb => laser.Connect(cb));
                Await(cb => laser.StartEmit(cb));
                Assert.True(host.Laser.Firing);
                // Tune gets an unsignalled event; it and SetWavelength below are both checked
                // against the host's WaveNumber.
                Assert.Equal(1500, Await<double>(cb => ((ILaserSweepable2)laser).Tune(1500, new ManualResetEvent(false), cb)));
                Assert.Equal(1500, host.Laser.WaveNumber);
                Assert.Equal(1200, Await<double>(cb => laser.SetWavelength(1200, cb))); // IXROTOR-15's tune, inherited
                Assert.Equal(1200, host.Laser.WaveNumber);
                laser.Disconnect();
                // Disconnect also stops the host laser firing.
                Assert.False(host.Laser.Firing);
            }
        }
    }
}
