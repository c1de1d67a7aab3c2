using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Sweep;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Start.Sweep
{
    /// <summary> Sweeps from the program's start: the IR6455 controller (stubs/CyAPI) runs the sweep, the Zurich lock-in (stubs/ziAPI) streams its samples. </summary>
    public class SweepTests
    {
        /// <summary> The first message box the program showed during a job (closed by the watchdog), else null. </summary>
        private static string Message;

        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "as-sweep-tests-" + Guid.NewGuid().ToString("N"));

        static SweepTests()
        {
            Directory.CreateDirectory(Folder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
        }

        /// <summary> Runs 'job' with the main window shown, the controller connected and the lock-in at 127.0.0.1 initialized as Setup > Initialize does; leaves all as found. </summary>
        private static void WithHardware(SystemConfig system, Action<MainForm, DirectorOfRealtimeManagement, DataChannel> job)
        {
            string oldFolder = Program.ConfigurationFolder;
            Program.ConfigurationFolder = Folder;
            using (var server = new ZIServer(0))
            {
                Program.Initialize();
                var form = new MainForm(new string[0]);
                Program.TheMainForm = form;
                var rt = form.RTDirector;
                var hardware = ConfigFile<ConfigFileHardware>.Config;
                var oldZurich = hardware.ZurichConfig;
                var oldSystem = hardware.System;
                var zr = new DataChannel("//ZI/*/DEMODS/0/R", "Zurich R") { Units = "V" };
                Message = null;
                var watchdog = new System.Windows.Forms.Timer { Interval = 200 };
                watchdog.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Message = Message ?? box.Text + ": " + string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                        box.Close();
                    }
                };
                watchdog.Start();
                try
                {
                    form.Show();
                    Application.DoEvents();
                    hardware.ZurichConfig = new ZurichConnection { Hostname = "127.0.0.1", Port = (ushort)server.Port };
                    hardware.System = system;
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Add(zr);
                    rt.Hardware.ControllerConnect();
                    rt.LoadHardwareConfig();
                    rt.InitZurichExtensions();
                    job(form, rt, zr);
                    Assert.Null(Message);
                }
                finally
                {
                    watchdog.Stop();
                    rt.Hardware.ZIDisconnect();
                    rt.Hardware.ControllerDisconnect();
                    foreach (var doc in Application.OpenForms.OfType<DocAXD>().ToList()) { doc.Dirty = false; doc.Close(); }
                    form.Close();
                    form.Dispose();
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Remove(zr);
                    hardware.ZurichConfig = oldZurich;
                    hardware.System = oldSystem;
                    Program.ConfigurationFolder = oldFolder;
                }
            }
        }

        private static void WaitFor(Func<bool> done, string what)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && Message == null)
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ParameterSweep_StreamsZurichSamplesIntoDocSweep()
        {
            WithHardware(SystemConfig.AFMPLUS, (form, rt, zr) =>
            {
                rt.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                rt.Sweep.Initialize();
                var doc = form.CreateNewSweepDocument();
                doc.LoadAcquisitionEventHandlers();
                bool complete = false;
                ScanCompleteHandler onComplete = () => complete = true;
                rt.Sweep.ScanComplete += onComplete;
                try
                {
                    rt.Sweep.StartSweep(new SweepParameters
                    {
                        SweepChannel = new ChannelDefinition("Aux 1", "aux1", "V", -10, 10),
                        Start = 0, End = 2, Duration = TimeSpan.FromSeconds(0.5), Resolution = 51, NumIterations = 1,
                        AcqChannels = new List<DataChannel> { zr },
                    });
                    WaitFor(() => complete, "sweep did not complete");
                }
                finally { rt.Sweep.ScanComplete -= onComplete; }

                var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                Assert.Equal(51, r.YData.Length);
                Assert.All(r.YData, y => Assert.Equal(0.25, y, 6));
            });
        }
    
        [Fact]
        public void LCRSweep_FromItsPanel_SweepsTheDriveFrequencyIntoDocSweep()
        {
            WithHardware(SystemConfig.AFMPLUS, (form, rt, zr) =>
            {
                ConfigFile<ConfigFileEngage>.Config.HotSwapEnabled = false;     // no AFM scan panel to swap the AFM mode in
                var doc = form.CreateNewSweepDocument();
                var panel = new AnalysisStudio.LCR.ControlPanelLCR { Dock = DockStyle.Fill };
                using (var host = new Form())
                {
                    host.Controls.Add(panel);
                    host.Show();
                    panel.LoadRTDirector(rt);
                    panel.LoadRTEvents();
                    panel.PreSweep += () => { doc.LoadAcquisitionEventHandlers(); return true; };
                    panel.Controls.Find("tbStart", true).Single().Text = "100 kHz";
                    panel.Controls.Find("tbEnd", true).Single().Text = "200 kHz";
                    panel.Controls.Find("tbSweepRate", true).Single().Text = "200 kHz/s";
                    panel.Controls.Find("tbDataRate", true).Single().Text = "60 pts/s";
                    var strip = Descendants(panel).OfType<ToolStrip>().First(t => t.Items.ContainsKey("buttonSweep"));
                    strip.Items["buttonSettings"].PerformClick();
                    var settings = Application.OpenForms.OfType<AnalysisStudio.LCR.ControlPanelLCRSettings>().Single();
                    ((ComboBox)settings.Controls.Find("m_cbChannel0", true).Single()).SelectedItem = zr;
                    settings.Hide();

                    bool complete = false;
                    ScanCompleteHandler onComplete = () => complete = true;
                    rt.Sweep.ScanComplete += onComplete;
                    try
                    {
                        strip.Items["buttonSweep"].PerformClick();
                        WaitFor(() => complete, "LCR sweep did not complete");
                    }
                    finally { rt.Sweep.ScanComplete -= onComplete; panel.UnloadRTEvents(); ConfigFile<ConfigFileEngage>.Config.HotSwapEnabled = true; }
                }
                var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                Assert.Equal(30, r.YData.Length);
                Assert.Equal(100e3, r.Start, 3);
            });
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            return new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
