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
        /// <summary>
        /// Only menu items: separators and other strip items are skipped.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripMenuItem menu) => menu.DropDownItems.OfType<ToolStripMenuItem>();

        /// <summary>
        /// Runs the message loop until 'until' holds or 'seconds' have passed on 'clock'. It never
        /// throws on timeout, so the caller asserts afterwards.
        /// </summary>
        internal static void Pump(Func<bool> until, Stopwatch clock, int seconds = 60)
        {
            // DoEvents lets posted Invokes and timer ticks run on this thread, and the 20 ms sleep
            // keeps the loop from spinning.
            while (!until() && clock.Elapsed < TimeSpan.FromSeconds(seconds)) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary> Starts the program on the given system, pointed (through the registry, as the managers re-read it) at a fresh
        /// configuration folder holding the mirror and focus tables an installed system has; the IR6455 controller stand-in, the
        /// virtual IR laser. Clicks Setup > Initialize, hands the form, its Setup menu and status label to 'job' once the status says
        /// so, then puts back the configuration folder. 'configure' changes the config files before the start. Each message box shown is closed and recorded in 'boxes'
        /// (unless 'answer' takes it: returns true). </summary>
        internal static void WithInitialized(SystemConfig system, Action<MainForm, IEnumerable<ToolStripMenuItem>, ToolStripStatusLabel, List<string>> job, bool powerMeter = false, Action configure = null, Func<Form, bool> answer = null)
        {
            Directory.CreateDirectory(Program.DefaultConfigurationFolder); // as Program.Main does: the logger's config lives there
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            // A new GUID-named folder for each run, so no table or config file from another run is
            // read.
            string dir = Path.Combine(Path.GetTempPath(), "as-init-tests-" + Guid.NewGuid().ToString("N")), folder;
            Directory.CreateDirectory(dir);
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString))
            {
                // This is null when the key had no value, and the finally block then deletes the
                // value instead of restoring it.
                folder = key.GetValue("Configuration Folder") as string;
                key.SetValue("Configuration Folder", dir);
            }
            // Program is initialized again after the registry change, and once more in the finally
            // block after the change is undone.
            Program.Initialize();
            var boxes = new List<string>();
            // A Forms timer ticks on this thread only while a message loop runs: inside Pump,
            // DoEvents or a modal box's own loop. So it still fires while a box is open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The first ToList copies OpenForms before any box closes. 'answer' sees each
                // modal form first, and the second ToList calls it only once per form.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().Where(f => answer == null || !answer(f)).ToList())
                {
                    if (box.Text != "Palettes Not Found") // Palette/ lies next to the program, not the test host
                        boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box));
                    box.BeginInvoke((Action)box.Close); // on the thread that shows it (a laser callback's may be a worker's)
                }
            };
            try
            {
                // Four rows for 800, 1200, 1600 and 2000, each followed by ten tab-separated 0.5
                // values, e.g. "800\t0.5\t0.5...".
                File.WriteAllLines(Program.FilePath("MirrorCalibration.tbl"), new[] { 800, 1200, 1600, 2000 }.Select(wn => wn + string.Concat(Enumerable.Repeat("\t0.5", 10))));
                // Two rows spanning the same 800 to 2000 range as the mirror table.
                File.WriteAllLines(Program.FilePath("FocusCalibration.tbl"), new[] { "800\t0.25", "2000\t0.25" });
                // Reload before editing, so the change lands on the config read from the new
                // folder and not on one cached before. Serialize writes it there.
                ConfigFile<ConfigFileIR6455>.Reload();
                ConfigFile<ConfigFileIR6455>.Config.PowerMeter.Enabled = powerMeter; // a serial device, not on this bench
                ConfigFile<ConfigFileIR6455>.Serialize();
                ConfigFile<ConfigFileHardware>.Reload();
                ConfigFile<ConfigFileHardware>.Config.System = system;
                ConfigFile<ConfigFileHardware>.Config.Laser = Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType.VIRTUAL;
                ConfigFile<ConfigFileHardware>.Config.AcqMode = DirectorOfRealtimeManagement.AcqMode.AFM; // as a last session saved them
                ConfigFile<ConfigFileHardware>.Config.AFMMode = AnalysisStudio.AFM.AFMMode.Contact;
                ConfigFile<ConfigFileHardware>.Serialize();
                configure?.Invoke(); // the test's own set-up of config files in the fresh folder

                // Started with no command-line arguments.
                using (var form = new MainForm(new string[0]))
                {
                    Program.TheMainForm = form;
                    form.Show();
                    Application.DoEvents();
                    var setup = Items(form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup"));
                    // The label is private. If m_initStatus is renamed, GetField returns null and
                    // this line throws a NullReferenceException.
                    var status = (ToolStripStatusLabel)typeof(MainForm).GetField("m_initStatus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    // Started before the click, so a box raised during initialization is closed
                    // instead of blocking the wait.
                    timer.Start();
                    setup.First(i => i.Name == "setupInitializeToolStripMenuItem").PerformClick();
                    var clock = Stopwatch.StartNew();
                    // the worker thread Invokes onto this one: pump until it has re-enabled the form
                    Pump(() => status.Text == "Idle" && form.Enabled || boxes.Any(b => b.StartsWith("Initialization Failed")), clock);
                    // On failure the message lists every recorded box, such as the "Initialization
                    // Failed" box that ends the wait early.
                    Assert.True(status.Text == "Idle", string.Join("\n", boxes));
                    Pump(() => false, Stopwatch.StartNew(), 1); // the init's asynchronous laser commands settle, as before a user's next click
                    try { job(form, setup, status, boxes); }
                    finally
                    {
                        // Only when still initialized: a job may already have deinitialized, as
                        // the first test does.
                        if (form.RTDirector.IsInitialized()) form.Deinitialize();
                        // One second for the deinitialization's commands to settle before the form
                        // closes.
                        Pump(() => false, Stopwatch.StartNew(), 1);
                        form.Close();
                    }
                }
            }
            finally
            {
                timer.Dispose();
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString))
                {
                    // A value that was absent before is removed, not left pointing at the temp
                    // folder.
                    if (folder == null) key.DeleteValue("Configuration Folder", false); else key.SetValue("Configuration Folder", folder);
                }
                // Program and every config touched here are reloaded from the restored folder, so
                // later tests don't read this run's files.
                Program.Initialize();
                ConfigFile<ConfigFileHardware>.Reload();
                ConfigFile<ConfigFileIR6455>.Reload();
                ConfigFile<ConfigFileActuators>.Reload();
                ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
            }
        }

        [Theory]
        [InlineData(SystemConfig.AFMPLUS)]
        [InlineData(SystemConfig.NANOIR)]
        [InlineData(SystemConfig.Mirage)]
        public void SetupInitialize_ConnectsIR6455_OpensTheControlPanelWindow_ThenDeinitializeClosesIt(SystemConfig system)
        {
            // For AFMPLUS, 'configure' saves Mirage as the last mode. This also covers a saved
            // mode the system doesn't offer.
            WithInitialized(system, (form, setup, status, boxes) =>
            {
                // Any box fails the test, even one the timer already closed.
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.True(HardwareContainer.GetInstance().IR6455.IsConnected());
                var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                Assert.True(window.Visible);
                if (system == SystemConfig.Mirage) // a mIRage acquires in mIRage mode only, without the AFM probe panel; the window holds its panel
                    Assert.True(window.MirageControls.Visible && !window.AFMControls.Visible && !window.AFMScanControls.Visible && window.ClientSize.Width >= window.MirageControls.Right);
                else // AFM mode: the probe and scan panels
                    Assert.True(window.AFMControls.Visible && window.AFMScanControls.Visible && !window.IRControls.Visible);
                Assert.True(window.Width <= 1600 && window.Height <= 1000, window.Size.ToString()); // the window fits a 1600x1000 screen

                // One DoEvents is all the test waits for. The status, the disconnect and the
                // window's closing are expected by then.
                setup.First(i => i.Name == "setupDeinitializeToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.Equal("Not Initialized", status.Text);
                Assert.False(HardwareContainer.GetInstance().IR6455.IsConnected());
                Assert.Empty(Application.OpenForms.OfType<MainFormControlPanel>());
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            }, configure: system != SystemConfig.AFMPLUS ? (Action)null : () => // the mode a mIRage saved before the system was changed: AFM mode
                { ConfigFile<ConfigFileHardware>.Config.AcqMode = DirectorOfRealtimeManagement.AcqMode.Mirage; ConfigFile<ConfigFileHardware>.Serialize(); });
        }

        [Fact]
        public void SetupControlPanels_SwitchingTheAcquisitionMode_ShowsThatModesPanels()
        {
            WithInitialized(SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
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
                // Every panel any mode shows: each mode must hide the ones it doesn't list.
                var modePanels = shown.Values.SelectMany(p => p).Distinct().ToList();
                foreach (var mode in shown)
                {
                    modes.First(i => i.Name == "setupControlPanels" + mode.Key + "ToolStripMenuItem").PerformClick();
                    // Waits at most 60 s. The asserts below name the mode that failed.
                    Pump(() => mode.Value.All(p => p.Visible), Stopwatch.StartNew());
                    Assert.True(mode.Value.All(p => p.Visible), mode.Key);
                    Assert.True(modePanels.Except(mode.Value).All(p => !p.Visible), mode.Key);
                    // The probe panel stays shown in every mode.
                    Assert.True(window.AFMControls.Visible, mode.Key);
                    if (mode.Key == "LCR") Layout.AssertLaidOut(window.LCRControls);
                }
                Assert.Equal(DirectorOfRealtimeManagement.AcqMode.AFM, form.RTDirector.AcquisitionMode);
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void SetupInitialize_IgnoreHardware_AHardwareFaultShowsNoBox_AndInitializeCompletes()
        {
            // IgnoreHardware is a process-wide setting. It is put back in the finally block so
            // other tests see their own value.
            bool ignore = ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware;
            ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware = true;
            try
            {
                // the power meter is enabled but its serial port isn't there: a HardwareException the code then keeps quiet
                WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) => Assert.Empty(boxes), powerMeter: true);
            }
            finally { ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware = ignore; }
        }
    }
}
