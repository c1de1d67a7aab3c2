using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> s-SNOM jobs on a nanoIR2-s system: IR6455 controller stand-in (stubs/CyAPI), Zurich lock-in stand-in (stubs/ziAPI), virtual laser. </summary>
    public class SNOMTests
    {
        /// <summary> The config of an s-SNOM install: a tunable OPO laser, the reference-mirror piezo PZ1 on a controller DAC, the Zurich lock-in at
        /// 127.0.0.1 with its demodulator R as a data channel. Starts the program on it, switches to s-SNOM mode and hands over its panel. </summary>
        private static void WithSNOM(Action<MainForm, AnalysisStudio.SNOM.ControlPanelSNOM, List<string>> job)
        {
            using (var server = new ZIServer(0))
                InitializeTests.WithInitialized(SystemConfig.NANOIR2S, (form, setup, status, boxes) =>
                {
                    setup.First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>()
                        .First(i => i.Name == "setupControlPanelsSNOMToolStripMenuItem").PerformClick();
                    InitializeTests.Pump(() => false, Stopwatch.StartNew(), 2);
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    Assert.Equal(DirectorOfRealtimeManagement.AcqMode.SNOM, form.RTDirector.AcquisitionMode);
                    var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                    Assert.True(window.SNOMControls.Visible);
                    job(form, window.SNOMControls, boxes);
                }, configure: () =>
                {
                    var laser = new Lorvovia.IRLaserCtrl.ConfigFileLaser();
                    ((Lorvovia.IRLaserCtrl.IRLaserCtrlVirtual.Configuration)laser.Lasers[0]).SupportedEmitModes = new HashSet<Lorvovia.IRLaserCtrl.EmitMode> { Lorvovia.IRLaserCtrl.EmitMode.CW, Lorvovia.IRLaserCtrl.EmitMode.OPO };
                    laser.Serialize(Program.FilePath("IRLaser.config"));
                    ConfigFile<ConfigFileActuators>.Reload();
                    var pz1 = new AnalysisStudio.Actuators.IR6455AnalogOutput.Configuration { enabled = true, name = "PZ1", DataSignal = "DAC4", MinVolts = 0, MaxVolts = 10, unitsPerVolt = 1, actuatorUnits = "µm" };
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(new[] { pz1 }).ToArray();
                    ConfigFile<ConfigFileActuators>.Serialize();
                    ConfigFile<ConfigFileHardware>.Config.ZurichConfig = new ZurichConnection { Hostname = "127.0.0.1", Port = (ushort)server.Port };
                    ConfigFile<ConfigFileHardware>.Serialize();
                    ConfigFile<ConfigFileDataChannels>.Reload();
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Add(new Lorvovia.Data.DataChannel("//ZI/*/DEMODS/0/R", "Zurich R") { Units = "V" });
                    ConfigFile<ConfigFileDataChannels>.Serialize();
                });
        }

        [Fact]
        public void Probe()
        {
            WithSNOM((form, panel, boxes) =>
            {
            });
        }
    }
}
