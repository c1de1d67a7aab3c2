using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> Setup > Initialize through MainForm's own menu items, the IR6455 controller stand-in on the USB bus. </summary>
    public class InitializeTests
    {
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripMenuItem menu) => menu.DropDownItems.OfType<ToolStripMenuItem>();

        private static void Pump(Func<bool> until, Stopwatch clock)
        {
            while (!until() && clock.Elapsed < TimeSpan.FromSeconds(60)) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary> Starts the program on an AFM+ system (a fresh configuration folder: the IR6455 controller, no IR laser),
        /// clicks Setup > Initialize, hands the form, its Setup menu and status label to 'job' once the status says so,
        /// then puts back the configuration folder. Each message box shown is closed and recorded in 'boxes'. </summary>
        private static void WithAFMPlus(Action<MainForm, IEnumerable<ToolStripMenuItem>, ToolStripStatusLabel, List<string>> job)
        {
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            string folder = Program.ConfigurationFolder;
            Program.ConfigurationFolder = Path.Combine(Path.GetTempPath(), "as-init-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.ConfigurationFolder);
            var boxes = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box));
                    box.Close();
                }
            };
            try
            {
                ConfigFile<ConfigFileHardware>.Reload();
                ConfigFile<ConfigFileHardware>.Config.System = SystemConfig.AFMPLUS;
                ConfigFile<ConfigFileHardware>.Config.AcqMode = DirectorOfRealtimeManagement.AcqMode.AFM; // as a last session saved them
                ConfigFile<ConfigFileHardware>.Config.AFMMode = AnalysisStudio.AFM.AFMMode.Contact;
                ConfigFile<ConfigFileHardware>.Serialize();

                using (var form = new MainForm(new string[0]))
                {
                    Program.TheMainForm = form;
                    form.Show();
                    Application.DoEvents();
                    var setup = Items(form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup"));
                    var status = (ToolStripStatusLabel)typeof(MainForm).GetField("m_initStatus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    timer.Start();
                    setup.First(i => i.Name == "setupInitializeToolStripMenuItem").PerformClick();
                    var clock = Stopwatch.StartNew();
                    // the worker thread Invokes onto this one: pump until it has re-enabled the form
                    Pump(() => status.Text == "Idle" && form.Enabled || boxes.Any(b => b.StartsWith("Initialization Failed")), clock);
                    Assert.Equal("Idle", status.Text);
                    try { job(form, setup, status, boxes); }
                    finally
                    {
                        if (form.RTDirector.IsInitialized()) form.Deinitialize();
                        form.Close();
                    }
                }
            }
            finally
            {
                timer.Dispose();
                Program.ConfigurationFolder = folder;
                ConfigFile<ConfigFileHardware>.Reload();
            }
        }

        [Fact]
        public void SetupInitialize_AFMPlus_ConnectsIR6455_OpensTheControlPanelWindow_ThenDeinitializeClosesIt()
        {
            WithAFMPlus((form, setup, status, boxes) =>
            {
                Assert.Empty(boxes);
                Assert.True(HardwareContainer.GetInstance().IR6455.IsConnected());
                var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                Assert.True(window.Visible);
                Assert.True(window.AFMControls.Visible && window.AFMScanControls.Visible); // AFM mode: the probe and scan panels
                Assert.False(window.IRControls.Visible);

                setup.First(i => i.Name == "setupDeinitializeToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.Equal("Not Initialized", status.Text);
                Assert.False(HardwareContainer.GetInstance().IR6455.IsConnected());
                Assert.Empty(Application.OpenForms.OfType<MainFormControlPanel>());
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void SetupControlPanels_SwitchingTheAcquisitionMode_ShowsThatModesPanels()
        {
            WithAFMPlus((form, setup, status, boxes) =>
            {
                var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                var modes = Items(setup.First(i => i.Name == "setupControlPanelsToolStripMenuItem")).ToList();
                var shown = new Dictionary<string, Control[]>
                {
                    { "Sweep", new Control[] { window.AFMScanControls, window.SweepControls } },
                    { "Force", new Control[] { window.AFMScanControls, window.ForceControls } },
                    { "NuDMA", new Control[] { window.AFMScanControls, window.NuDMAControls } },
                    { "LCR", new Control[] { window.AFMScanControls, window.LCRControls } },
                    { "NanoTA", new Control[] { window.TAControls, window.TAMeter } },
                    { "AFM", new Control[] { window.AFMScanControls } },
                };
                var modePanels = shown.Values.SelectMany(p => p).Distinct().ToList();
                foreach (var mode in shown)
                {
                    modes.First(i => i.Name == "setupControlPanels" + mode.Key + "ToolStripMenuItem").PerformClick();
                    Pump(() => mode.Value.All(p => p.Visible), Stopwatch.StartNew());
                    Assert.True(mode.Value.All(p => p.Visible), mode.Key);
                    Assert.True(modePanels.Except(mode.Value).All(p => !p.Visible), mode.Key);
                    Assert.True(window.AFMControls.Visible, mode.Key);
                }
                Assert.Equal(DirectorOfRealtimeManagement.AcqMode.AFM, form.RTDirector.AcquisitionMode);
                Assert.Empty(boxes);
            });
        }
    }
}
