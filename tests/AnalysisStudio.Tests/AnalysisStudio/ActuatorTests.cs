/*
 * Checks the beam-path hardware of a program brought up by InitializeTests.WithInitialized. Each
 * UI test writes hardware or actuator settings in its configure callback before start-up. It then
 * drives the real form, panel or dialog and calls InitializeTests.Pump until the device state
 * matches. It ends by asserting that no modal boxes were collected. Private controls are reached
 * by reflection through Field. Two tests skip start-up and instead gate a flipper's commands with
 * a semaphore or make a stage axis take half a second to arrive, to check IsMoving and
 * WaitStopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Actuators;
using Lorvovia.Config;
using SerialDevices;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> The beam-path actuators, sensors and relays of an initialized system, through the program's own dialog and panels. </summary>
    public class ActuatorTests
    {
        /// <summary>
        /// Looks up an instance field by exact name on the runtime type. GetField does not return
        /// private fields declared in a base class, so a wrong or inherited name ends in a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// Sets the IR328 port to 115200 baud, 8 data bits, no parity and one stop bit, then writes
        /// the whole hardware config to disk. Settings changed on the config beforehand are saved
        /// with it.
        /// </summary>
        static void WithIR328Port(string port)
        {
            ConfigFile<ConfigFileHardware>.Config.IR328Port = new SerialPortConfig { Port = port, Baud = 115200, DataBits = 8, Parity = System.IO.Ports.Parity.None, StopBits = System.IO.Ports.StopBits.One };
            ConfigFile<ConfigFileHardware>.Serialize();
        }

        [Fact]
        public void AFMMeter_ShowsTheRHTAndO2Sensors()
        {
            // The box is created before WithInitialized and disposed only after it returns, so its
            // port stays open for the whole program run.
            using (var box = new IR328Box())
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    // Single throws unless exactly one MainFormControlPanel is open.
                    var meter = Field<AnalysisStudio.AFM.ControlPanelAFMMeter>(Application.OpenForms.OfType<MainFormControlPanel>().Single(), "m_panelAFMMeter");
                    // labels[i] is the value label of signal i + 1 (1..4), which pairs it with
                    // combo i + 1 below.
                    var labels = Enumerable.Range(1, 4).Select(i => Field<Label>(meter, "m_lblSignal" + i + "Value")).ToArray();
                    var names = new[] { "IR328 RH", "IR328 T", "O2", "SHT3x RH" };
                    for (int i = 0; i < 4; i++)
                    {
                        var combo = Field<ComboBox>(meter, "m_cbSignal" + (i + 1));
                        // Single requires each of the four configured names to appear exactly once
                        // among the combo's SensorConfig items.
                        combo.SelectedItem = combo.Items.OfType<SensorConfig>().Single(c => c.Name == names[i]);
                    }
                    var shown = new[] { "45.50 %", "23.25 C", "20.75 %", "45.00 %" }; // the stand-ins' readings
                    // Runs the message loop until all four labels read as expected or 10 s pass.
                    // On a timeout, the Assert that follows reports the texts actually shown.
                    InitializeTests.Pump(() => labels.Select(l => l.Text).SequenceEqual(shown), Stopwatch.StartNew(), 10);
                    Assert.Equal(shown, labels.Select(l => l.Text));
                    // boxes holds the texts of modal boxes met during the run. Joined with
                    // newlines, they form the failure message.
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                }, configure: () =>
                {
                    // Replaces the whole sensor list. The Names here are the keys that the combo
                    // selection looks up.
                    ConfigFile<ConfigFileHardware>.Config.sensorConfigs = new SensorConfig[]
                    {
                        new AnalysisStudio.Sensors.IR328RHTSensor.IR328RHTConfig { Name = "IR328 RH", strSignal = "humidity", strUnits = "%", strEnabled = "true" },
                        new AnalysisStudio.Sensors.IR328RHTSensor.IR328RHTConfig { Name = "IR328 T", strSignal = "temperature", strUnits = "C", strEnabled = "true" },
                        new AnalysisStudio.Sensors.IR328FDO2Sensor.IR328FDO2Config { Name = "O2", strUnits = "%", strEnabled = "true" },
                        new AnalysisStudio.Sensors.SensirionUSBRHTSensor.SensirionRHTConfig { Name = "SHT3x RH", strAddress = "0x44", strSignal = "rh", strUnits = "%", strEnabled = "true" },
                    };
                    // No separate Serialize is needed, because WithIR328Port's Serialize also
                    // writes the sensor list set just above.
                    WithIR328Port(box.PortName);
                });
        }

        [Fact]
        public void AlignmentLaserMenu_AndTheSampleIlluminationRelay_SwitchOnAndOff()
        {
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                var menu = Field<ToolStripMenuItem>(form, "alignmentLaserToolStripMenuItem");
                var ir6455 = HardwareContainer.GetInstance().IR6455;
                // Each click toggles the laser, so the first pass expects it on and the second
                // off. This assumes the laser starts off.
                foreach (bool on in new[] { true, false })
                {
                    menu.PerformClick();
                    // Also waits for the item's private busy flag to clear, so the next click is
                    // not issued while the previous switch is still in progress.
                    InitializeTests.Pump(() => form.RTDirector.NanoIR.AlignLaserOn == on && !Field<bool>(form, "alignmentLaserToolStripMenuItemIsBusy"), Stopwatch.StartNew(), 10);
                    Assert.Equal(on, form.RTDirector.NanoIR.AlignLaserOn);
                    // The relation is inverted: with the align laser on, Switch1 reads false, and
                    // it reads true once the laser is off.
                    Assert.Equal(!on, ir6455.GetCalBoardSwitch(Lorvovia.Ir6455Usb.CalBoardSwitch.Switch1)); // the EBox laser's power switch
                }

                var afm = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMControls;
                // Reads the relay line's current level on each call through a new single-line
                // DAQmx input task, which the using disposes. The channel string must equal the
                // identifier assigned to SampleIllumination in configure.
                Func<bool> line = () => { using (var task = new NationalInstruments.DAQmx.Task("relay")) { task.DIChannels.CreateChannel("Dev1/port0/line3", "", NationalInstruments.DAQmx.ChannelLineGrouping.OneChannelForEachLine); return new NationalInstruments.DAQmx.DigitalSingleChannelReader(task.Stream).ReadSingleSampleSingleLine(); } };
                Field<ToolStripButton>(afm, "btnSampleIllumOff").PerformClick(); // shown while the light is off: turns it on
                Assert.True(line());
                // The button shown while the light is lit switches it off, so the line reads low.
                Field<ToolStripButton>(afm, "btnSampleIllumOn").PerformClick();
                Assert.False(line());
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            }, configure: () =>
            {
                ConfigFile<ConfigFileHardware>.Config.DigitalRelay = new List<DigitalRelayConfig> { new DigitalRelayConfig { identifier = "Dev1/port0/line3", function = DigitalRelayFunction.SampleIllumination, drive = DigitalRelayDrive.DAQmx } };
                ConfigFile<ConfigFileHardware>.Serialize();
            });
        }

        [Fact]
        public void MotorsDialog_MovesEachConfiguredKindOfActuator()
        {
            // The servo controller's serial device is made first, because its PortName goes into
            // the servo's configuration.
            var galil = new GalilDMC30010();
            // One configuration for each actuator kind. Their names are what the list view's item
            // texts are checked against.
            var configs = new ActuatorConfig[]
            {
                new ActuatorSimulator.Configuration { name = "Simulator" },
                new AerotechANT95L.Configuration { name = "Aerotech" },
                new Picomotor8742Motor.Configuration { name = "Picomotor" },
                new IR6455LinearMotorParams { name = "IR6455 motor", strIndex = "1" },
                new IR6455AnalogOutput.Configuration { name = "IR6455 DAC", DataSignal = "Vdac1", MinVolts = 0, MaxVolts = 10 },
                new NIDAQmxAnalogOutput.Configuration { name = "DAQmx AO", PhysicalChannel = "Dev1/ao0", MinVolts = 0, MaxVolts = 10 },
                new IR328AnalogOutput.Configuration { name = "IR328 AO", strDAC = "1", MinVolts = 0, MaxVolts = 10 },
                new EZCTRL17IOFlipperIR6455.Configuration { name = "Flipper", strIndex = "2", cmdMove0 = "J40R", cmdMove1 = "J41R" },
                new IR6455EZHR17ENMotor.Configuration { name = "EZHR17EN", strIndex = "3", microstepsPerStep = 16, unitsPerStep = 1, rangeMax = 100 }, // AllMotion boards on the IR6455's AllMotion line
                new IR6455EZ4AXISMotor.Configuration { name = "EZ4AXIS", strIndex = "4", strAxis = "2", unitsPerStep = 1, rangeMax = 100 },
                new GalilDMC30010Servo.Configuration { name = "Galil servo", Port = { Port = galil.PortName } },
            };
            // Set after construction, so no config type's default for enabled matters.
            foreach (var c in configs) c.enabled = true;
            var box = new IR328Box();
            // The finally disposes both devices and reloads the actuator config whether or not an
            // assertion failed.
            try
            {
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    using (var dialog = new MotorsControlDialog()) // as Tools > Motor Test makes it (here not modal)
                    {
                        dialog.Show(form);
                        var list = dialog.Controls.OfType<ListView>().Single();
                        var bar = dialog.Controls.OfType<FlowLayoutPanel>().Single();
                        // xUnit's Subset checks that every configured name is among the list's
                        // item texts. The list may hold more items than these.
                        Assert.Subset(new HashSet<string>(list.Items.Cast<ListViewItem>().Select(i => i.Text)), new HashSet<string>(configs.Select(c => c.name)));
                        // Every item in the list is moved, not only the configured ones.
                        foreach (ListViewItem item in list.Items)
                        {
                            var actuator = (IActuator)item.Tag;
                            // The third column (index 2) shows the RangeMin and RangeMax strings
                            // joined by " .. ".
                            Assert.Equal(actuator.RangeMin.String + " .. " + actuator.RangeMax.String, item.SubItems[2].Text); // the range with its units
                            double unit = actuator is GalilDMC30010Servo ? 1e-6 : 1; // the servo moves in metres, its range reads in um
                            // A flipper is sent to the other of positions 0 and 1. Any other
                            // actuator is sent a quarter into its range: 0..10 gives 2.5, and for
                            // the servo a range of 0..100 gives 25 × 1e-6.
                            double target = actuator is IFlipper ? 1 - actuator.Position : unit * (actuator.RangeMin.Value + 0.25 * (actuator.RangeMax.Value - actuator.RangeMin.Value));
                            item.Selected = true;
                            // Written with a '.' decimal separator whatever the test machine's
                            // culture.
                            bar.Controls.OfType<TextBox>().Single().Text = target.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            bar.Controls.OfType<Button>().Single(b => b.Text == "Move To").PerformClick();
                            // Waits up to 20 s. The tolerance is a thousandth of the span plus
                            // one, times unit: 0..10 gives 0.011. The +1 keeps a zero-span range
                            // from needing an exact hit.
                            InitializeTests.Pump(() => !actuator.IsMoving && Math.Abs(actuator.Position - target) < 1e-3 * unit * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), Stopwatch.StartNew(), 20);
                            Assert.True(Math.Abs(actuator.Position - target) < 1e-3 * unit * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), item.Text + ": " + actuator.Position + " != " + target + "\n" + string.Join("\n", boxes));
                        }
                        Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    }
                }, configure: () =>
                {
                    // Reload first, so the file's other settings come from disk before
                    // serializedActuators is replaced and written back.
                    ConfigFile<ConfigFileActuators>.Reload();
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = configs;
                    ConfigFile<ConfigFileActuators>.Serialize();
                    ConfigFile<ConfigFileHardware>.Config.USBInitDelay = TimeSpan.FromSeconds(10); // the USB modules' discovery time an installed system sets
                    WithIR328Port(box.PortName);
                });
            }
            finally { box.Dispose(); galil.Dispose(); ConfigFile<ConfigFileActuators>.Reload(); }
        }

        /// <summary>
        /// SendCommand blocks on Go instead of sending anything, so each queued move stays in
        /// flight until the test releases one permit.
        /// </summary>
        sealed class GatedFlipper : EZCTRL17IOFlipperIR6455 // each move command waits for the test's go
        {
            /// <summary>
            /// Starts with zero permits, so no command returns until Release is called.
            /// </summary>
            public readonly System.Threading.SemaphoreSlim Go = new System.Threading.SemaphoreSlim(0);
            public GatedFlipper() : base(new Configuration { enabled = true, cmdMove0 = "J40R", cmdMove1 = "J41R" }, null) { }
            protected override void SendCommand(string cmd) => Go.Wait();
        }

        [Fact]
        public void Flipper_IsMovingUntilItsLastQueuedMoveIsSent()
        {
            var flipper = new GatedFlipper();
            // Counts the two move callbacks. A CurrentCount of 1 means only the first move has
            // finished.
            var done = new System.Threading.CountdownEvent(2);
            // Both moves are queued before any command can return, so the second waits behind the
            // first.
            flipper.SetValue(1, _ => done.Signal());
            flipper.SetValue(0, _ => done.Signal());
            flipper.Go.Release();
            // One permit lets the first command through, and SpinUntil waits up to 5 s for its
            // callback.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => done.CurrentCount == 1, 5000));
            Assert.True(((IActuator)flipper).IsMoving); // the second move is still pending
            flipper.Go.Release();
            // The second permit releases the last move. Only after its callback may IsMoving turn
            // false.
            Assert.True(done.Wait(5000));
            Assert.False(((IActuator)flipper).IsMoving);
        }

        sealed class TravellingAxis : Lorvovia.Stage.StageAxisAllMotion // the stand-in's moves end at once: this axis travels for 0.5 s
        {
            /// <summary>
            /// Defaults to DateTime.MinValue, so before any MoveAbsolute the axis reports only the
            /// base class's IsMoving.
            /// </summary>
            DateTime arrival;
            public TravellingAxis(Lorvovia.Stage.StageComAllMotion com) : base(com) { }
            /// <summary>
            /// The arrival time is set before the base call, so IsMoving is true from the moment
            /// the move is issued.
            /// </summary>
            public override bool MoveAbsolute(double micron) { arrival = DateTime.Now.AddSeconds(0.5); return base.MoveAbsolute(micron); }
            public override bool IsMoving() => DateTime.Now < arrival || base.IsMoving();
        }

        [Fact]
        public void StageMotor_WaitStoppedWithoutAnAbortEvent_WaitsForTheMove()
        {
            // The SerialDevice running AllMotionLine supplies the port that StageComAllMotion
            // talks over.
            using (var device = new AnalysisStudio.Tests.Stage.SerialDevice(new AllMotionLine()))
            {
                var axis = new TravellingAxis(new Lorvovia.Stage.StageComAllMotion(device.Port));
                // Enabled axis at index 1 with a 0..1000 range, 2 um per step and 16 microsteps
                // per step. The 500 moved to lies inside that range.
                axis.SetAxisInfo(new Lorvovia.Stage.MOTORINFO_ALLMOTION { IsEnabled = true, strIndex = "1", Direction = 1, SpeedMin = 1, SpeedMax = 500, RangeMin = 0, RangeMax = 1000, UmPerStep = 2, MicrostepsPerStep = 16 });
                IActuator motor = new StageMotor("Sample X-Axis", new AxisConfig { strIndex = "1" }, axis);
                // The move is issued on the axis rather than the motor, so the motor's IsMoving
                // being true shows that it reads the axis's state.
                axis.MoveAbsolute(500);
                Assert.True(motor.IsMoving);
                // With a null abort event, WaitStopped must still block through the half-second
                // travel. The next assert fails if it returned at once.
                motor.WaitStopped(TimeSpan.FromSeconds(10), null); // as SNOM's callers wait, with no abort event
                Assert.False(axis.IsMoving());
            }
        }
    }
}
