/*
 * Runs nanoTA jobs through MainForm's real menus and panels against a SerialDevices.TA6711 whose
 * port name is written into the hardware config. WithInitializedSystem builds a fresh test
 * instance per job and configures nanoTA mode and the two nanoTA data channels. It then lets
 * InitializeTests.WithInitialized perform Setup > Initialize, runs the job, clicks Deinitialize
 * and waits for the form to re-enable. The device's Received log is the shared record the tests
 * read, through Count or through a slice taken from Received.Length before a click. Message box
 * captions collect in boxes, which must be empty both before and after the job, and a job answers
 * the dialogs it expects by reassigning the dialog delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> nanoTA jobs from the program's start: Setup > Initialize on the nanoTA 6711 stand-in (a socat pty), then the ramp and utilities. </summary>
    public class NanoTATests
    {
        /// <summary>
        /// Set by WithInitializedSystem before the job runs; its Received log is what Count and the
        /// tests read.
        /// </summary>
        SerialDevices.TA6711 device; // the nanoTA 6711 stand-in
        /// <summary>
        /// Matches on the first space-separated word only, so a line such as "sd Vheat 0" counts
        /// under "sd" and Count("rampStart") counts ramp starts whatever their arguments.
        /// </summary>
        int Count(string command) => device.Received.Count(c => c.Split(' ')[0] == command);

        /// <summary>
        /// Replaced by the list InitializeTests.WithInitialized supplies, which collects the
        /// captions of message boxes met during the job.
        /// </summary>
        List<string> boxes = new List<string>();
        /// <summary>
        /// Jobs assign their handler before the click that opens their dialog; the default handles
        /// no form.
        /// </summary>
        Func<Form, bool> dialog = f => false; // answers a dialog the job expects (true: handled)

        /// <summary> Pumps the UI until 'done' or the timeout. </summary>
        static bool Pump(Func<bool> done, int seconds = 30)
        {
            // Wall-clock deadline, so the timeout holds however long each DoEvents pass takes.
            var end = DateTime.Now.AddSeconds(seconds);
            // DoEvents keeps handlers, timers and dialogs moving while the test thread waits; the
            // 20 ms sleep keeps the loop from spinning.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            // done is evaluated once more, so a condition met right at the deadline still counts
            // as success.
            return done();
        }

        static ToolStripMenuItem Menu(MainForm form, string name)
        {
            // Declared as null first so the lambda can call itself for each submenu; the walk
            // yields a parent before its children, at any depth.
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> all = null;
            all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems)));
            // Single throws if no item, or more than one, carries the name.
            return all(form.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        /// <summary> Setup > Initialize (InitializeTests.WithInitialized) of 'system' in nanoTA mode, the 6711 stand-in at the far end of a pty;
        /// 'job' gets the form and this device; then Setup > Deinitialize. A dialog the job expects is answered by its 'dialog'. </summary>
        static void WithInitializedSystem(SystemConfig system, Action<MainForm, NanoTATests> job)
        {
            // A new instance per call keeps device, boxes and dialog from carrying over between
            // tests.
            var t = new NanoTATests();
            // The device is disposed only after WithInitialized has returned, that is after
            // Deinitialize. The answer lambda below reads t.dialog at each call rather than
            // capturing its first value, so a job can reassign it mid-run.
            using (var device = t.device = new SerialDevices.TA6711())
                InitializeTests.WithInitialized(system, (form, setup, status, boxes) =>
                {
                    t.boxes = boxes;
                    // Initialize itself must raise no message box.
                    Assert.Empty(t.boxes);
                    job(form, t);
                    setup.First(i => i.Name == "setupDeinitializeToolStripMenuItem").PerformClick();
                    // Waits for the form to become enabled again before deinitialization counts as
                    // finished.
                    Assert.True(Pump(() => form.Enabled), "deinitialize did not finish");
                    // Any caption still here fails the test, so a job clears the boxes it
                    // expected.
                    Assert.Empty(t.boxes);
                }, configure: () =>
                {
                    // Written and serialized before Initialize reads the file: nanoTA mode, the
                    // device's port name and no handshake.
                    ConfigFile<ConfigFileHardware>.Config.AcqMode = DirectorOfRealtimeManagement.AcqMode.NanoTA;
                    ConfigFile<ConfigFileHardware>.Config.ControllerPort.Port = device.PortName;
                    ConfigFile<ConfigFileHardware>.Config.ControllerPort.Handshake = Handshake.None;
                    ConfigFile<ConfigFileHardware>.Serialize();
                    ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload(); // as installed: the nanoTA signals
                    // Vdef and Vs are added to the reloaded channels and saved, so the ramp panel
                    // can offer Deflection and Sensor.
                    ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.AddRange(new[] { new Lorvovia.Data.DataChannel("Vdef", "Deflection", "V"), new Lorvovia.Data.DataChannel("Vs", "Sensor", "V") });
                    ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Serialize();
                }, answer: f => t.dialog(f));
        }

        [Fact]
        public void SetupInitialize_NanoTA_ConnectsThe6711AndOpensItsControlPanel_DeinitializeClosesIt()
        {
            WithInitializedSystem(SystemConfig.NANOTA2, (form, t) =>
            {
                // Checked during the job, after Initialize: exactly one command whose first word
                // is ver has reached the device.
                Assert.Equal(1, t.Count("ver"));
                var panel = Application.OpenForms.OfType<AnalysisStudio.NanoTA.MainFormControlPanelNanoTA>().Single();
                Assert.True(panel.Visible);
            });
            // Runs after WithInitializedSystem has returned, so this shows Deinitialize closed the
            // panel.
            Assert.Empty(Application.OpenForms.OfType<AnalysisStudio.NanoTA.MainFormControlPanelNanoTA>());
        }

        [Fact]
        public void SetupInitialize_Vesta_ConnectsThe6711AndOpensItsControlPanels()
        {
            WithInitializedSystem(SystemConfig.VESTA, (form, t) =>
                Assert.True(Application.OpenForms.OfType<MainFormControlPanelVesta>().Single().Visible));
            // Again checked after Deinitialize: no Vesta panel remains open.
            Assert.Empty(Application.OpenForms.OfType<MainFormControlPanelVesta>());
        }

        [Fact]
        public void NanoTARamp_HeatsAndCoolsThroughThe6711_DataGoesIntoTheNewDocNanoTA()
        {
            WithInitializedSystem(SystemConfig.NANOTA2, (form, t) =>
            {
                // File > New nanoTA sits one submenu deep, so the item is searched among the File
                // menu's grandchildren.
                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "File").DropDownItems
                    .OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())
                    .First(i => i.Name == "fileNewNanoTAToolStripMenuItem").PerformClick();
                // The new document must become the active one and be a DocNanoTA.
                var doc = Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(form.ActiveDocument);
                var panel = Application.OpenForms.OfType<AnalysisStudio.NanoTA.MainFormControlPanelNanoTA>().Single();
                ((ComboBox)panel.RampControls.NanoTAControls.Controls.Find("m_cbChannel1", true).Single()).SelectedIndex = 1; // Deflection
                ((Lorvovia.Metric.DataTextBox)panel.RampControls.Controls.Find("m_tbHeatingRate", true).Single()).Value = 5; // a 2 s ramp
                panel.RampControls.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>())
                    .Single(i => i.Name == "m_toolStripButtonRamp").PerformClick();
                // The ramp counts as done only once two rampStart commands were sent and the menu
                // strip is enabled again, allowing up to 60 s.
                Assert.True(Pump(() => t.Count("rampStart") == 2 && form.MainMenuStrip.Enabled, 60), "ramp did not complete");
                Assert.False(doc.IsDataTreeEmpty);
                Assert.True(t.Count("gcd") > 0);
                // Only the caption text before the first colon is compared, in the order the boxes
                // came up; they are then cleared so the after-job check passes.
                Assert.Equal(new[] { "Disable Feedback", "Retract Probe", "Enable feedback" }, t.boxes.Select(b => b.Split(':')[0]));
                t.boxes.Clear();

                // Tools > Calibrate > New from the ramp's data: the dialog's points are saved (as its Save button does after
                // the file dialog), and the handler loads the saved file as the thermal calibration.
                string cal = Path.Combine(Program.ConfigurationFolder, "probe.cal"); // the fresh folder
                // Assigned before the menu click because the calibration dialog comes up while
                // that click is still running; any other form is left unhandled.
                t.dialog = f =>
                {
                    var u = f as AnalysisStudio.NanoTA.UtilityTACalibrate;
                    if (u == null) return false;
                    u.SaveCalibration(cal);
                    // Setting DialogResult closes the dialog with OK, which lets the menu handler
                    // go on to load the saved file.
                    u.DialogResult = DialogResult.OK;
                    return true;
                };
                var tools = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Tools");
                ((ToolStripMenuItem)tools.DropDownItems.Find("toolsCalibrateToolStripMenuItem", false).Single()).DropDownItems
                    .Find("toolsCalibrateNewToolStripMenuItem", false).Single().PerformClick();
                // The calibration raised no message box.
                Assert.Empty(t.boxes);
                Assert.True(File.Exists(cal));
                Assert.True(form.RTDirector.ThermalCal.IsCalibrationLoaded);
                Assert.Equal(cal, form.RTDirector.ThermalCal.FileName);
                Assert.Equal(3, form.RTDirector.ThermalCal.NumberofCalibrationPoints);
                Assert.Equal(AnalysisStudio.NanoTA.CalibrationType.QUADRATIC, form.RTDirector.ThermalCal.Type);
                // Clearing the loaded calibration and the dirty flag leaves nothing of this job in
                // place when Deinitialize runs.
                form.RTDirector.ThermalCal.Clear();
                doc.Dirty = false;
            });
        }

        [Fact]
        public void NanoTARamps_OnAFMPlus_TheIR6455RunsThem_TheirPointsGoIntoTheDocNanoTA()
        {
            WithInitializedSystem(SystemConfig.AFMPLUS, (form, t) =>
            {
                // TAControls becomes visible only after the click is processed, hence the pump
                // below.
                Menu(form, "setupControlPanelsNanoTAToolStripMenuItem").PerformClick();
                var ramp = Application.OpenForms.OfType<MainFormControlPanel>().Single().TAControls;
                Assert.True(Pump(() => ramp.Visible));
                Menu(form, "fileNewNanoTAToolStripMenuItem").PerformClick();
                var doc = Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(form.ActiveDocument);
                var channel1 = (ComboBox)ramp.NanoTAControls.Controls.Find("m_cbChannel1", true).Single();
                channel1.SelectedItem = channel1.Items.OfType<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == "vs"); // the probe voltage
                int ramps = 0;
                // Counts completed ramps; run(n) waits for this running total, so the second call
                // waits for 2.
                form.RTDirector.NanoTA.RampDownComplete += precool => ramps++;
                Func<int, double[]> run = n =>
                {
                    ramp.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>()).Single(i => i.Name == "m_toolStripButtonRamp").PerformClick();
                    Assert.True(Pump(() => ramps == n && form.MainMenuStrip.Enabled, 30), "ramp did not complete");
                    // m_currentScanNode is private, so reflection reads the latest scan's node,
                    // whose first child holds the plot in its Tag; if the field is renamed,
                    // GetField returns null and this line throws.
                    var scan = (TreeNode)typeof(AnalysisStudio.NanoTA.DocNanoTA).GetField("m_currentScanNode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(doc);
                    return ((NationalInstruments.UI.WaveformPlot)scan.Nodes[0].Tag).GetYData();
                };
                // Text is set with its unit, as typed, and the box parses it.
                Action<string, string> set = (box, text) => ramp.Controls.Find(box, true).Single().Text = text;
                set("m_tbStartTemp", "0.5 V"); set("m_tbEndTemp", "3 V"); set("m_tbHeatingRate", "1 V/s"); set("m_tbDataRate", "20 pts/s");
                // (3 − 0.5) V at 1 V/s takes 2.5 s.
                var first = run(1);
                set("m_tbStartTemp", "1 V"); set("m_tbEndTemp", "2 V"); set("m_tbHeatingRate", "0.5 V/s"); set("m_tbDataRate", "40 pts/s");
                // (2 − 1) V at 0.5 V/s takes 2 s. Each run is compared by its point count, first
                // value and last value, all rounded to one decimal.
                var second = run(2);
                // 2.5 s at 20 points/s and 2 s at 40 points/s, the probe voltage following the heating ramp
                Assert.Equal(new[] { 50.0, 0.5, 3.0, 80.0, 1.0, 2.0 }, new[] { first, second }.SelectMany(d => new[] { d.Length, d.First(), d.Last() }).Select(v => Math.Round(v, 1)));
                doc.Dirty = false;
            });
        }

        [Fact]
        public void CleanProbe_HeatsTheProbeForTheHoldTimeThenBackToZero()
        {
            WithInitializedSystem(SystemConfig.NANOTA2, (form, t) =>
            {
                // The handler is called again while the dialog stays open: the first call starts
                // the clean, and later calls press OK once it is enabled.
                bool cleaning = false;
                t.dialog = f =>
                {
                    var clean = f as AnalysisStudio.NanoTA.UtilityCleanProbe;
                    if (clean == null) return false;
                    Func<string, Button> button = n => (Button)clean.Controls.Find(n, true).Single();
                    if (!cleaning) { cleaning = true; button("m_btnClean").PerformClick(); } // heats; its timer ends the clean
                    else if (button("m_btnOK").Enabled) button("m_btnOK").PerformClick();
                    return true;
                };
                // Commands sent before the click are skipped, so only the clean's heater commands
                // are read.
                int from = t.device.Received.Length;
                Menu(form, "toolsCleanProbeToolStripMenuItem").PerformClick();
                // Read right after the click, so the clean must have ended by then.
                var heat = t.device.Received.Skip(from).Where(c => c.StartsWith("sd Vheat ")).ToArray();
                // heat[0] throws if no heater command was sent; the third word of the first one
                // must be a positive integer.
                Assert.True(int.Parse(heat[0].Split(' ')[2]) > 0, string.Join(", ", heat)); // the clean voltage, then back to 0
                // Repeats of the zero command are allowed; any other value after the first fails.
                Assert.Equal(new[] { "sd Vheat 0" }, heat.Skip(1).Distinct());
            });
        }

        [Fact]
        public void CleanProbe_HoldTimeZero_StillBringsTheHeaterBackToZero()
        {
            WithInitializedSystem(SystemConfig.NANOTA2, (form, t) =>
            {
                bool cleaning = false;
                t.dialog = f =>
                {
                    var clean = f as AnalysisStudio.NanoTA.UtilityCleanProbe;
                    if (clean == null) return false;
                    Func<string, Control> find = n => clean.Controls.Find(n, true).Single();
                    if (!cleaning)
                    {
                        cleaning = true;
                        ((Lorvovia.Metric.DataTextBox)find("m_tbHoldTime")).Value = 0; // the box allows 0 s
                        try { ((Button)find("m_btnClean")).PerformClick(); }
                        catch (Exception e) { t.boxes.Add(e.Message); clean.Close(); } // its timer refused: the heater stayed on
                    }
                    else if (find("m_btnOK").Enabled) ((Button)find("m_btnOK")).PerformClick();
                    return true;
                };
                int from = t.device.Received.Length;
                Menu(form, "toolsCleanProbeToolStripMenuItem").PerformClick();
                // Last throws if no heater command was sent; otherwise the final one must set the
                // heater to zero.
                Assert.Equal("sd Vheat 0", t.device.Received.Skip(from).Last(c => c.StartsWith("sd Vheat ")));
            });
        }

        [Fact]
        public void HeatArray_OnAFMPlus_RunsTheArrayThroughTheIR6455_ThenResets()
        {
            WithInitializedSystem(SystemConfig.AFMPLUS, (form, t) =>
            {
                // The position is read straight from the IR6455 held by HardwareContainer, before
                // and after the run.
                var ir = HardwareContainer.GetInstance().IR6455;
                var before = ir.ScanGetPosition();
                Menu(form, "variableHeatingArrayToolStripMenuItem").PerformClick();
                var array = Application.OpenForms.OfType<UtilityHeatArray>().Single();
                // Layout check on the utility as it first opens.
                Layout.AssertLaidOut(array);
                Func<string, Control> find = n => array.Controls.Find(n, true).Single();
                ((Lorvovia.Metric.DataTextBox)find("m_dtbNumPtsX")).Value = 2;
                ((Lorvovia.Metric.DataTextBox)find("m_dtbNumPtsY")).Value = 2;
                ((RadioButton)find("m_rbtnSpacing")).Checked = true;
                ((Lorvovia.Metric.DataTextBox)find("m_dtbSpacingX")).ValueMicro = 1;
                var run = (Button)find("m_btnRun");
                Assert.False(find("m_btnCancel").Visible); // as a run leaves it: shown while one runs
                // Run hides itself while the array runs, so its return to visible and enabled
                // marks the end.
                run.PerformClick();
                Assert.False(run.Visible);
                Assert.True(Pump(() => run.Visible && run.Enabled), "array did not complete");
                var after = ir.ScanGetPosition();
                // Only X is compared; the message shows both values if it did not move.
                Assert.True(before.X != after.X, before.X + " " + after.X); // the tip went over the array's points
                Assert.Equal(0, ((ProgressBar)find("m_progressBar")).Value); // done: ready for the next array
                // The utility isn't modal here, so the test closes it before Deinitialize runs.
                array.Close();
            });
        }
    }
}
