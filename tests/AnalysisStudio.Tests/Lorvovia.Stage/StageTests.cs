/*
 * Exercises the stage layer against scripted serial devices. Each test opens a SerialDevice over a
 * PtyDevice, builds a stage through StageFactory on its port, drives the axes and compares the
 * exact command lines the device received. The Prior tests go through PriorStage, which configures
 * X and Y and returns the positioner whose StageXY serves as scan and array controller. The
 * assertions depend on command order, so adding or reordering commands in the stage code changes
 * the expected arrays.
 */
using System;
using System.Linq;
using System.Threading;
using Lorvovia.Stage;
using SerialDevices;
using Xunit;

namespace AnalysisStudio.Tests.Stage
{
    public class StageTests
    {
        [Fact]
        public void StageFromAxisTypes_MovesJogsHomesAndStopsAllMotionAndEZHR17ENAxes()
        {
            var log = Lorvovia.Logger.Logger.Instance; // the program starts the log before the stage logs to it
            // Keeps any configuration already set and only supplies an Info-level one when none
            // exists, so the tests can run in any order.
            log.Config = log.Config ?? new Lorvovia.Logger.LoggerConfiguration { VerbosityLevel = Lorvovia.Logger.Logger.Severity.Info };
            // Disposing the SerialDevice closes the port and then the device at the end of the
            // block.
            using (var device = new SerialDevice(new AllMotionLine()))
            {
                var serial = new StageComSerial { Port = device.Port };
                // X is an AllMotion axis on the AllMotion com and Z an EZHR17EN axis on the plain
                // serial com. Both wrap the same port, so one device sees all commands in the
                // order they were sent.
                var stage = StageFactory.CreateStage(new StageComAllMotion(device.Port), "AllMotion", null, "none", serial, "EZHR17EN_Serial");
                Assert.IsType<StageAxisNone>(stage.AxisY);
                // Configuring an axis sends its setup lines first, which are the leading entries
                // of the expected list.
                stage.ConfigAxisX(new MOTORINFO_ALLMOTION
                {
                    IsEnabled = true, strIndex = "1", Direction = 1, SpeedMin = 1, SpeedMax = 500,
                    RangeMin = 0, RangeMax = 1000, UmPerStep = 2, MicrostepsPerStep = 16, MoveCurrent = 50, HoldCurrent = 10,
                });
                stage.ConfigAxisZ(new MOTORINFO_EZHR17ENSerial(new StageAxisEZHR17ENSerial.Configuration { unitsPerStep = 0.5, moveCurrent = 40 })
                {
                    IsEnabled = true, strIndex = "2", Direction = 1, SpeedMin = 1, SpeedMax = 500, RangeMin = -100, RangeMax = 100,
                });

                // The expected X targets equal micrometres ÷ UmPerStep × MicrostepsPerStep: 100
                // gives A800, the relative −25 gives D200, and the jog, which ends at RangeMax
                // 1000, gives A8000.
                Assert.True(stage.SetPositionX(100));
                Assert.Equal(100, stage.GetPositionX());
                Assert.True(stage.MoveRelativeX(-25));
                Assert.Equal(75, stage.GetPositionX());
                stage.MoveDirectionX(50);
                Assert.Equal(1000, stage.GetPositionX());
                stage.StopX();
                Assert.False(stage.IsMovingX());
                Assert.True(stage.AxisX.Home());
                Assert.Equal(0, stage.GetPositionX());

                // Z targets count from RangeMin at 32 counts per unit (16 per 0.5-unit step): (10
                // + 100) × 32 = 3520 and (5 + 100) × 32 = 3360. The relative move goes out as an
                // absolute target.
                Assert.True(stage.SetPositionZ(10));
                Assert.True(stage.MoveRelativeZ(-5));
                Assert.Equal(5, stage.GetPositionZ());
                stage.StopZ();
                Assert.False(stage.IsMovingZ());

                // Lines ending in "?0" or "Q" are filtered out, so the comparison holds however
                // often the stage polls.
                Assert.Equal(new[] { "/1F0f0j16m50h10L0R", "/2F0f0j16R", "/2m40h0R", "/2V1R", "/2L0R",
                    "/1A800R", "/1D200R", "/1V400R", "/1A8000R", "/1T", "/1Z320000R", "/2A3520R", "/2A3360R", "/2T" },
                    device.Lines.Where(l => !l.EndsWith("?0") && !l.EndsWith("Q")));
            }
        }

        [Fact]
        public void AllMotionZAxis_Engaging_RaisesTheHoldCurrent_AndReleasingRestoresIt()
        {
            var log = Lorvovia.Logger.Logger.Instance;
            log.Config = log.Config ?? new Lorvovia.Logger.LoggerConfiguration { VerbosityLevel = Lorvovia.Logger.Logger.Severity.Info };
            using (var device = new SerialDevice(new AllMotionLine()))
            {
                var stage = StageFactory.CreateStage(new StageComAllMotion(device.Port), "none", "none", "AllMotion");
                stage.ConfigAxisZ(new MOTORINFO_ALLMOTION
                {
                    IsEnabled = true, strIndex = "1", Direction = 1, SpeedMin = 1, SpeedMax = 500,
                    RangeMin = 0, RangeMax = 1000, UmPerStep = 2, MicrostepsPerStep = 16, HoldCurrent = 10, EngageHoldCurrent = 30,
                });
                // Counting lines after configuration leaves only what the engage flag sends.
                var start = device.Lines.Length;
                // Setting the flag to true sends EngageHoldCurrent 30, and setting it to false
                // restores HoldCurrent 10.
                stage.AxisZ.IsEngaging = true;
                stage.AxisZ.IsEngaging = false;
                Assert.Equal(new[] { "/1h30R", "/1h10R" }, device.Lines.Skip(start));
            }
        }

        [Fact]
        public void CreateAxis_RefusesAWrongComAndAnUnknownType()
        {
            // A plain serial com is refused for an AllMotion axis and for a Thorlabs one. An
            // unknown type name is refused with an "Unrecognized" message even when no com is
            // given.
            Assert.Throws<Exception>(() => StageFactory.CreateAxis(new StageComSerial(), "AllMotion"));
            Assert.Throws<Exception>(() => StageFactory.CreateAxis(new StageComSerial(), "Thorlabs"));
            Assert.Contains("Unrecognized", Assert.Throws<Exception>(() => StageFactory.CreateAxis(null, "Galvo")).Message);
        }

        /// <summary>
        /// Builds an X/Y Prior stage on the device's port. The two axis infos differ only in the
        /// Axis letter, and Configure must succeed before the controllers are used.
        /// </summary>
        static StagePositioner PriorStage(SerialDevice device)
        {
            var com = new StageComSerial { Port = device.Port };
            Func<string, MOTORINFO_PRIOR> info = axis => new MOTORINFO_PRIOR
            {
                IsEnabled = true, Direction = 1, SpeedMin = 1, SpeedMax = 10000, RangeMin = -5000, RangeMax = 5000,
                Config = new StageAxisPrior.Configuration { Axis = axis },
            };
            MOTORINFO_PRIOR x = info("X"), y = info("Y");
            var stage = StageFactory.CreateStage(com, x, "ProScanIII", y, "ProScanIII", null, null);
            stage.ConfigAxisX(x);
            stage.ConfigAxisY(y);
            Assert.True(stage.Configure());
            return stage;
        }

        [Fact]
        public void PriorRasterScan_RunsTracesWithTriggersLineByLine()
        {
            using (var device = new SerialDevice(new PriorProScan()))
            {
                var scan = Assert.IsAssignableFrom<IScanController>(PriorStage(device).StageXY);
                // With 11 points over 0–100 and 6 lines over 0–50, the spacing is 100 / 10 = 10
                // and 50 / 5 = 10. These appear as the trigger spacing 10 and as the step from y
                // 50 to y 40.
                scan.Update(new StageScanTiming { RateTraceHz = 1, RateRetraceHz = 1 }, new StageRange(0, 100, 0, 50), 11, 6);
                scan.Start();
                // Waits up to 5 s (100 × 50 ms) for the move to the second line's start, then
                // stops the scan.
                for (int i = 0; i < 100 && !device.Lines.Contains("G,120,40"); i++) Thread.Sleep(50);
                scan.Stop();
                ((IDisposable)scan).Dispose();

                // overscan 0.5 v^2 / a = 20 um each side at 2 x 100 um x 1 Hz; line 0 at the top (y 50), then y 40
                var lines = device.Lines.SkipWhile(l => l != "G,120,50").ToArray();
                // Skipping to the first "G,120,50" drops the setup commands. The trace starts at
                // 100 + 20 overscan, fires 11 triggers 10 apart, and returns to 0 − 20.
                Assert.Equal(new[] { "G,120,50", "TRIGGER,1000,-100,X,11,P,10", "G,-20,50" }, lines.Where(l => l.StartsWith("G,") || l.StartsWith("TRIGGER,")).Take(3));
                Assert.Contains("G,120,40", lines);
            }
        }

        [Fact]
        public void PriorArray_SetsUpTheTTLTriggeredRasterAndSteps()
        {
            using (var device = new SerialDevice(new PriorProScan()))
            {
                // X points 10, 15, 20, 25 and Y points 20, 22, 24 form a 4 × 3 raster that starts
                // at G,10,20.
                var array = Assert.IsAssignableFrom<Lorvovia.Stage.IArrayController>(PriorStage(device).StageXY);
                var xs = new SampledRange { Start = 10, Increment = 5, NumPoints = 4, Units = "um" };
                var ys = new SampledRange { Start = 20, Increment = 2, NumPoints = 3, Units = "um" };
                // Lines sent while configuring the stage are excluded from the comparison below.
                var start = device.Lines.Length;

                array.Setup(ArrayPattern.Raster, xs, ys, 100, 1, TTLEdge.Falling, 0);
                array.Arm(true);
                array.MoveTo(6);

                Assert.Equal(new[] { "I", "G,10,20", "$,S", "TTLDEL,2", "TTLTP,2,0", "TTLACT,2,91,0,0,0", "E", "N,3,2", "X,5,2", "TTLTRG,1", "S,2,1" },
                    device.Lines.Skip(start));
                Assert.Equal(7, array.CurPointNum);

                // the disc pattern is not run by this stage: setup fails and leaves the trigger cleared
                Assert.Throws<Exception>(() => array.Setup(ArrayPattern.Disc, xs, ys, 100, 1, TTLEdge.Rising, 0));
                // The last three lines show that the Disc setup began like the raster one before
                // it threw.
                Assert.Equal(new[] { "TTLTRG,0", "I", "TTLDEL,2" }, device.Lines.Skip(device.Lines.Length - 3));
            }
        }
    }
}
