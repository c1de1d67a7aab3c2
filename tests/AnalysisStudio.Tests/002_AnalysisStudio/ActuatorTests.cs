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
        [Fact]
        public void MotorsDialog_MovesEachConfiguredKindOfActuator()
        {
            var configs = new ActuatorConfig[]
            {
                new ActuatorSimulator.Configuration { name = "Simulator" },
                new AerotechANT95L.Configuration { name = "Aerotech" },
                new Picomotor8742Motor.Configuration { name = "Picomotor" },
            };
            foreach (var c in configs) c.enabled = true;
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
                            double target = actuator is IFlipper ? 1 - actuator.Position : actuator.RangeMin.Value + 0.25 * (actuator.RangeMax.Value - actuator.RangeMin.Value);
                            item.Selected = true;
                            bar.Controls.OfType<TextBox>().Single().Text = target.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            bar.Controls.OfType<Button>().Single(b => b.Text == "Move To").PerformClick();
                            InitializeTests.Pump(() => !actuator.IsMoving && Math.Abs(actuator.Position - target) < 1e-3 * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), Stopwatch.StartNew(), 20);
                            Assert.True(Math.Abs(actuator.Position - target) < 1e-3 * (actuator.RangeMax.Value - actuator.RangeMin.Value + 1), item.Text + ": " + actuator.Position + " != " + target + "\n" + string.Join("\n", boxes));
                        }
                        Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    }
                }, configure: () =>
                {
                    ConfigFile<ConfigFileActuators>.Reload();
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = configs;
                    ConfigFile<ConfigFileActuators>.Serialize();
                    ConfigFile<ConfigFileHardware>.Config.USBInitDelay = TimeSpan.FromSeconds(10); // the USB modules' discovery time an installed system sets
                    ConfigFile<ConfigFileHardware>.Serialize();
                });
            }
            finally { ConfigFile<ConfigFileActuators>.Reload(); }
        }
    }
}
