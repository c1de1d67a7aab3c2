using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Actuators;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> The beam-path actuators, sensors and relays of an initialized system, through the program's own dialog and panels. </summary>
    public class ActuatorTests
    {
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        static string Hex(float v) => BitConverter.ToUInt32(BitConverter.GetBytes(v), 0).ToString("X");
        static float FromHex(string h) => BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(h, 16)), 0);

        // Stand-in IR328 box (firmware 3.1): "/cmd args" lines, answered "cmd PASS values..." (floats as hex of their bits).
        static PtyDevice IR328Box(float[] dacs = null) => new PtyDevice((line, port) =>
        {
            var a = line.TrimStart('/').Split(' ');
            switch (a[0])
            {
                case "ver": port.Write("ver PASS 3.1\r\n"); break;
                case "rht": port.Write($"rht PASS {Hex(45.5f)} {Hex(23.25f)}\r\n"); break;
                case "o2p": port.Write($"o2p PASS {Hex(20.75f)}\r\n"); break;
                case "dac": dacs[int.Parse(a[1])] = FromHex(a[2]); goto default;
                case "rmp": dacs[int.Parse(a[1])] = FromHex(a[3]); goto default; // a ramp ends at once: the DAC is static again
                case "sgt": port.Write("sgt PASS 0\r\n"); break;
                case "vgt": port.Write("vgt PASS " + Hex(dacs[int.Parse(a[1])]) + "\r\n"); break;
                default: port.Write(a[0] + " PASS\r\n"); break;
            }
        });

        // Stand-in Galil DMC-30010 (axis A): "CMD\r" commands (echo off), answered "data\r\n:" or ":" alone. The axis moves at SP
        // counts/s between two hard stops; TE is the commanded minus the actual position, DP defines the position there.
        static PtyDevice GalilBox()
        {
            var clock = Stopwatch.StartNew();
            double from = 0, t0 = 0, to = 0, v = 0, sp = 20000, offset = 0, next = 0, jog = 0; int sc = 1;
            Func<double> cmd = () => from + Math.Sign(to - from) * Math.Min(Math.Abs(to - from), v * (clock.Elapsed.TotalSeconds - t0));
            Func<double> act = () => Math.Max(-5000, Math.Min(125000, cmd()));
            Action<double, double> begin = (target, speed) => { from = cmd(); t0 = clock.Elapsed.TotalSeconds; to = target; v = speed; sc = 0; };
            return new PtyDevice((line, port) =>
            {
                string c = line.Length < 2 ? line : line.Substring(0, 2), arg = line.Substring(c.Length).TrimStart('*', '=');
                double n = arg.Length > 0 && arg != "?" && arg != "A" ? double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) : 0;
                Func<double, string> f = x => Math.Round(x).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n";
                string answer = "";
                switch (c)
                {
                    case "TP": answer = f(act() + offset); break;
                    case "TE": answer = f(cmd() - act()); break;
                    case "TB": answer = f(1); break; // bit 7 clear: no program runs
                    case "SC": if (sc == 0 && cmd() == to) sc = 1; answer = f(sc); break;
                    case "SP": if (arg == "?") answer = f(sp); else sp = n; break;
                    case "PA": next = n - offset; jog = 0; break;
                    case "JG": jog = n; break;
                    case "BG": if (jog != 0) begin(Math.Sign(jog) * 1e9, Math.Abs(jog)); else begin(next, sp); break;
                    case "IP": begin(cmd() + n, sp); break;
                    case "ST": from = to = cmd(); sc = 4; break;
                    case "SH": from = to = act(); break;
                    case "DP": offset = n - act(); break;
                    case "TC": answer = "1 Unrecognized command\r\n"; break;
                }
                port.Write(answer + ":");
            }, "\r");
        }

        static void WithIR328Port(string port)
        {
            ConfigFile<ConfigFileHardware>.Config.IR328Port = new SerialPortConfig { Port = port, Baud = 115200, DataBits = 8, Parity = System.IO.Ports.Parity.None, StopBits = System.IO.Ports.StopBits.One };
            ConfigFile<ConfigFileHardware>.Serialize();
        }

        [Fact]
        public void AFMMeter_ShowsTheRHTAndO2Sensors()
        {
            using (var box = IR328Box())
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    var meter = Field<AnalysisStudio.AFM.ControlPanelAFMMeter>(Application.OpenForms.OfType<MainFormControlPanel>().Single(), "m_panelAFMMeter");
                    var labels = Enumerable.Range(1, 4).Select(i => Field<Label>(meter, "m_lblSignal" + i + "Value")).ToArray();
                    var names = new[] { "IR328 RH", "IR328 T", "O2", "SHT3x RH" };
                    for (int i = 0; i < 4; i++)
                    {
                        var combo = Field<ComboBox>(meter, "m_cbSignal" + (i + 1));
                        combo.SelectedItem = combo.Items.OfType<SensorConfig>().Single(c => c.Name == names[i]);
                    }
                    var shown = new[] { "45.50 %", "23.25 C", "20.75 %", "45.00 %" }; // the stand-ins' readings
                    InitializeTests.Pump(() => labels.Select(l => l.Text).SequenceEqual(shown), Stopwatch.StartNew(), 10);
                    Assert.Equal(shown, labels.Select(l => l.Text));
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                }, configure: () =>
                {
                    ConfigFile<ConfigFileHardware>.Config.sensorConfigs = new SensorConfig[]
                    {
                        new AnalysisStudio.Sensors.IR328RHTSensor.IR328RHTConfig { Name = "IR328 RH", strSignal = "humidity", strUnits = "%", strEnabled = "true" },
                        new AnalysisStudio.Sensors.IR328RHTSensor.IR328RHTConfig { Name = "IR328 T", strSignal = "temperature", strUnits = "C", strEnabled = "true" },
                        new AnalysisStudio.Sensors.IR328FDO2Sensor.IR328FDO2Config { Name = "O2", strUnits = "%", strEnabled = "true" },
                        new AnalysisStudio.Sensors.SensirionUSBRHTSensor.SensirionRHTConfig { Name = "SHT3x RH", strAddress = "0x44", strSignal = "rh", strUnits = "%", strEnabled = "true" },
                    };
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
                foreach (bool on in new[] { true, false })
                {
                    menu.PerformClick();
                    InitializeTests.Pump(() => form.RTDirector.NanoIR.AlignLaserOn == on && !Field<bool>(form, "alignmentLaserToolStripMenuItemIsBusy"), Stopwatch.StartNew(), 10);
                    Assert.Equal(on, form.RTDirector.NanoIR.AlignLaserOn);
                    Assert.Equal(!on, ir6455.GetCalBoardSwitch(Lorvovia.Ir6455Usb.CalBoardSwitch.Switch1)); // the EBox laser's power switch
                }

                var afm = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMControls;
                Func<bool> line = () => { using (var task = new NationalInstruments.DAQmx.Task("relay")) { task.DIChannels.CreateChannel("Dev1/port0/line3", "", NationalInstruments.DAQmx.ChannelLineGrouping.OneChannelForEachLine); return new NationalInstruments.DAQmx.DigitalSingleChannelReader(task.Stream).ReadSingleSampleSingleLine(); } };
                Field<ToolStripButton>(afm, "btnSampleIllumOff").PerformClick(); // shown while the light is off: turns it on
                Assert.True(line());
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
            var galil = GalilBox();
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
            foreach (var c in configs) c.enabled = true;
            var box = IR328Box(new float[4]);
            try
            {
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    using (var dialog = new MotorsControlDialog()) // as Tools > Motor Test makes it (here not modal)
                    {
                        dialog.Show(form);
                        var list = dialog.Controls.OfType<ListView>().Single();
                        var bar = dialog.Controls.OfType<FlowLayoutPanel>().Single();
                        Assert.Subset(new HashSet<string>(list.Items.Cast<ListViewItem>().Select(i => i.Text)), new HashSet<string>(configs.Select(c => c.name)));
                        foreach (ListViewItem item in list.Items)
                        {
                            var actuator = (IActuator)item.Tag;
                            Assert.Equal(actuator.RangeMin.String + " .. " + actuator.RangeMax.String, item.SubItems[2].Text); // the range with its units
                            double unit = actuator is GalilDMC30010Servo ? 1e-6 : 1; // the servo moves in metres, its range reads in um
                            double target = actuator is IFlipper ? 1 - actuator.Position : unit * (actuator.RangeMin.Value + 0.25 * (actuator.RangeMax.Value - actuator.RangeMin.Value));
                            item.Selected = true;
                            bar.Controls.OfType<TextBox>().Single().Text = target.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            bar.Controls.OfType<Button>().Single(b => b.Text == "Move To").PerformClick();
                            InitializeTests.Pump(() => !actuator.IsMoving && Math.Abs(actuator.Position - target) < 1e-3 * unit * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), Stopwatch.StartNew(), 20);
                            Assert.True(Math.Abs(actuator.Position - target) < 1e-3 * unit * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), item.Text + ": " + actuator.Position + " != " + target + "\n" + string.Join("\n", boxes));
                        }
                        Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    }
                }, configure: () =>
                {
                    ConfigFile<ConfigFileActuators>.Reload();
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = configs;
                    ConfigFile<ConfigFileActuators>.Serialize();
                    ConfigFile<ConfigFileHardware>.Config.USBInitDelay = TimeSpan.FromSeconds(10); // the USB modules' discovery time an installed system sets
                    WithIR328Port(box.PortName);
                });
            }
            finally { box.Dispose(); galil.Dispose(); ConfigFile<ConfigFileActuators>.Reload(); }
        }
    }
}
