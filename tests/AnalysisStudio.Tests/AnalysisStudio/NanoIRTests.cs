/*
 * Runs nanoIR jobs end to end on an initialized system and checks their results: stepped and
 * panel-driven spectra in a DocIR, pulse settings with laser start and stop, the pulse-rate output
 * on deinitialize, a broadband FTIR spectrum, the focus table and focus buttons, and retuning two
 * laser types while emitting. WithInitializedSystem and WithLaserEmitting wrap
 * InitializeTests.WithInitialized; the second also writes the laser configuration first and
 * presses Start Laser. Every wait goes through Pump, which keeps the message loop of this UI
 * thread running so the program's events reach the panels. Panel fields are reached by reflection
 * and filled through Type.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Microsoft.Win32;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> nanoIR jobs on a nanoIR2 system: virtual laser, IR6455 controller stand-in, calibrated beam path. </summary>
    public class NanoIRTests
    {
        /// <summary>
        /// Polls 'until' every 20 ms while running Application.DoEvents, so handlers posted to this
        /// thread still run. It returns silently on timeout, so callers assert the condition
        /// afterwards. Pump(() =&gt; false, n) is a plain n-second wait that keeps messages
        /// flowing.
        /// </summary>
        private static void Pump(Func<bool> until, int seconds)
        {
            var t0 = DateTime.Now;
            while (!until() && DateTime.Now - t0 < TimeSpan.FromSeconds(seconds)) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary> Adds the project's actuator simulator under these names to actuators.config in the test's folder. </summary>
        private static void AddSimulatedActuators(params string[] names)
        {
            // Reloading first means the list being appended to is the one on disk. Serialize then
            // writes the extended list back to actuators.config.
            ConfigFile<ConfigFileActuators>.Reload();
            var simulators = names.Select(n => new AnalysisStudio.Actuators.ActuatorSimulator.Configuration { enabled = true, name = n });
            // Concat keeps the actuators already configured and appends one enabled simulator per
            // name. The same name given twice is appended twice.
            ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(simulators).ToArray();
            ConfigFile<ConfigFileActuators>.Serialize();
        }

        /// <summary> Starts the program on a nanoIR2 system (InitializeTests.WithInitialized), waits for the laser to be ready,
        /// and hands the form to 'job'. </summary>
        private static void WithInitializedSystem(Action<MainForm> job, Action configure = null)
        {
            // Of the values InitializeTests hands over, only the form is passed on to the job.
            InitializeTests.WithInitialized(SystemConfig.NANOIR2, (form, setup, status, boxes) =>
            {
                Pump(() => form.RTDirector.NanoIR.IsLaserReady, 30); // the panel shows the laser ready: its start-up
                Pump(() => false, 1);                                 // handler has set the pulse and stopped emission
                job(form);
            }, configure: configure);
        }

        /// <summary> Types into a panel's number field and leaves it, as the user does (the edit's own text, then the box reads it). </summary>
        internal static void Type(Control owner, string field, string text)
        {
            // GetField with NonPublic and Instance looks on the owner's runtime type and does not
            // return private fields declared on a base class. Replacing the selection and then
            // calling UpdateValue reproduces typing followed by leaving the box.
            var box = (Lorvovia.Metric.DataTextBox)owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
            box.SelectAll();
            box.SelectedText = text;
            box.UpdateValue();
        }

        [Fact]
        public void SteppedSpectrum_LaserSweptOverTheRange_CoAveragedRingdownsFillTheDocIRSpectrum()
        {
            WithInitializedSystem(form =>
            {
                var nir = form.RTDirector.NanoIR;
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                doc.LoadAcquisitionEventHandlers(); // as MainForm's pre-acquire handler makes it the acquisition document
                nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackground();
                var wavenumbers = new System.Collections.Generic.List<double>();
                // Only points with pt >= 0 are recorded, so the first and last entries are the
                // segment's end wavenumbers.
                nir.RxCoAverageData += (ch, pt, data, wn) => { if (pt >= 0) wavenumbers.Add(wn); };
                var done = new ManualResetEvent(false);
                nir.ScanComplete += () => done.Set();

                // One segment from 1000 to 1100 at a point resolution of 10 gives 11 points (1000,
                // 1010, … 1100), which is the Y length checked for each plot below.
                var config = new SpectraConfiguration { PointResolution = 10, Oversample = 4 };
                config.Segments.Add(new SpectraConfiguration.Segment(1000, 1100, 0.2));
                // A fresh, unset event is passed in; completion is detected through ScanComplete
                // instead.
                nir.StartIRSteppedAcq(config, new ManualResetEvent(false));
                // WaitOne(0) polls the event without blocking, so ScanComplete can be raised from
                // any thread while this thread keeps pumping.
                Pump(() => done.WaitOne(0), 40);

                Assert.True(done.WaitOne(0), "spectrum did not complete");
                Assert.Equal(1000, wavenumbers.First());
                Assert.Equal(1100, wavenumbers.Last());
                // Single() requires exactly one selected node: the spectrum this acquisition
                // added.
                var spectrum = doc.SelectedNodes.Single();
                Assert.Equal("Spectrum 1", spectrum.Text);
                var plots = spectrum.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                Assert.All(plots, p => Assert.Equal(11, p.GetYData().Length));
                Assert.True(nir.LastDeflectionRingdown.Max() > nir.LastDeflectionRingdown.Min()); // a ringdown the IR time window can scale
                // Clearing Dirty keeps the document from counting as unsaved when the test ends.
                doc.Dirty = false;
            });
        }

        [Fact]
        public void Laser_StartsAndStops_PulseRateWidthAndDutyCycleReachTheLaser()
        {
            WithInitializedSystem(form =>
            {
                var nir = form.RTDirector.NanoIR;
                ILaserControl laser = nir;
                // Reads each parameter back from the laser itself, so the asserts check what
                // reached the laser and not the values held by the panel.
                Func<Lorvovia.IRLaserCtrl.Parameter, double> read = p => Convert.ToDouble(nir.IRLaser.GetParameter(p));

                nir.SetPulseRate(150);
                nir.SetPulseWidth(200);
                Assert.Equal(150, read(Lorvovia.IRLaserCtrl.Parameter.PulseRate)); // kHz
                Assert.Equal(200, read(Lorvovia.IRLaserCtrl.Parameter.PulseWidth)); // ns
                // With duty cycle taking precedence, setting the duty cycle recomputes the pulse
                // width from the current rate instead of keeping 200 ns.
                nir.SetDutyCyclePrimacy(true);
                nir.SetDutyCycle(1.5); // 1.5 % of a 150 kHz period is 100 ns
                // The precision of 3 decimal places allows for the rounding in a width derived
                // from a percentage.
                Assert.Equal(100, read(Lorvovia.IRLaserCtrl.Parameter.PulseWidth), 3);

                // IRStartLaser runs on a pool thread while this thread pumps messages.
                // start.Wait() then rethrows, wrapped in an AggregateException, anything the start
                // raised.
                var start = System.Threading.Tasks.Task.Run(() => nir.IRStartLaser(TimeSpan.FromSeconds(30), new ManualResetEvent(false)));
                Pump(() => start.IsCompleted, 30); // its started event reaches the panels on this (UI) thread
                start.Wait();
                Assert.True(laser.IsEmitting);
                nir.IRStopLaser(true);
                Assert.False(laser.IsEmitting);
            });
        }

        [Fact]
        public void Dac5PulseSource_LaserEmitting_DeinitializeTurnsTheControllersPulseRateOutputOff()
        {
            WithInitializedSystem(form =>
            {
                var nir = form.RTDirector.NanoIR;
                // Opens the IR panel through the menu and reads its private imaging check box.
                var imaging = (CheckBox)typeof(ControlPanelIR).GetField("m_chkIRImagingEnabled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ShowIRPanel(form));
                var start = System.Threading.Tasks.Task.Run(() => nir.IRStartLaser(TimeSpan.FromSeconds(30), new ManualResetEvent(false)));
                Pump(() => start.IsCompleted, 30);
                start.Wait();
                // Waits for the manager's own laser-on flag, and not only the end of the start
                // call, before the imaging box is toggled.
                Pump(() => nir.IRLaserOn, 10);
                imaging.Checked = !imaging.Checked; // the IR panel's IR imaging box sets up the pulse source: DAC 5 pulses the emitting laser
                // The field is taken from IR6455Controller but read from the first device on the
                // bus, so that device must be an IR6455Controller or GetValue throws.
                var device = (System.Collections.Generic.Dictionary<string, string>)typeof(IR6455Controller).GetField("m_values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CyUSBBus.Devices[0]);
                Assert.Equal("1", device["pulseRateOn"]);
                form.Deinitialize(); // Setup > Deinitialize
                Assert.Equal("0", device["pulseRateOn"]); // the output socket at 0
            }, () => { ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource = ConfigFileIR6455.LaserPulse.Dac5; ConfigFile<ConfigFileIR6455>.Serialize(); });
        }

        [Fact]
        public void BroadbandFTIR_SimulatedInterferogram_TransformedIntoTheDocIRSpectrumWithItsAbsorptionBand()
        {
            WithInitializedSystem(form =>
            {
                var ftir = form.RTDirector.BroadbandFTIR; // a nanoIR3-s with the FTIR option starts it with the system
                // The FTIR option is switched on in the in-memory hardware configuration, and
                // Initialize is then called by hand.
                ConfigFile<ConfigFileHardware>.Config.enableBroadbandFTIRStr = "true";
                ftir.Initialize();
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                doc.LoadAcquisitionEventHandlers();
                var done = new ManualResetEvent(false);
                try
                {
                    // The range 1400 to 1800 cm-1 at a spacing of 8 gives (1800 − 1400) / 8 + 1 =
                    // 51 points, the length checked below.
                    ftir.AcquireSpectrumAsync(1400, 1800, 8, 1, 2, 50, 100, null, () => done.Set());
                    Pump(() => done.WaitOne(0), 30);
                    Assert.True(done.WaitOne(0), "spectrum did not complete");
                    Pump(() => false, 1);
                    var spectrum = Assert.IsType<AnalysisStudio.NanoIR.OpusFtirSpectrum>(doc.SelectedNodes.Single().Tag);
                    // Maps a wavenumber to its index. 1600 gives 25, 1504 gives 13, and 1700 gives
                    // 37.5, which Math.Round rounds to the even value 38.
                    Func<double, double> at = wn => spectrum.Data[(int)Math.Round((wn - 1400) / 8)];
                    Assert.Equal(51, spectrum.Data.Length);
                    Assert.True(at(1600) < at(1700) && at(1700) < at(1504), "the source peaks at 1500 with a band at 1600");
                }
                finally
                {
                    // Runs even when an assertion above fails, so the controller is disconnected
                    // whatever the outcome.
                    ftir.ControllerDisconnect();
                    doc.Dirty = false;
                }
                Assert.False(ftir.IsInitialized()); // a later Initialize connects it again
            });
        }

        [Fact]
        public void FocusTable_UpdateTakesTheFoundFocus_TableWrittenWithABackupAndReadBack()
        {
            WithInitializedSystem(form =>
            {
                var ucif = new UtilityCalibrateIRFocus(form.RTDirector); // Tools > IR > Laser Calibration > Focus Table
                try
                {
                    ucif.Show(form);
                    var update = (Button)typeof(UtilityCalibrateIRFocus).GetField("m_btnUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ucif);
                    update.PerformClick(); // its backup question is answered by the box closer
                }
                finally { ucif.Close(); }
                // The focus is found again here to get the value the table should hold, so the
                // test relies on the search returning the same focus twice.
                double found = form.RTDirector.Actuators.IRFocusFind();
                var table = Lorvovia.IRLaserCtrl.ConfigFileFocusCalibration.Deserialize(Program.FilePath("FocusCalibration.tbl")).Table;
                // The table's second row must hold the found focus followed by 0.25.
                Assert.Equal(new[] { found, 0.25 }, table[1]);
                // The count of two, the table and one backup, assumes the folder held no other
                // file matching this pattern before the update.
                Assert.Equal(2, Directory.GetFiles(Program.ConfigurationFolder, "FocusCalibration*.tbl").Length); // and its backup
            });
        }

        [Fact]
        public void IRFocusUpDown_PanelButtonsDriveTheOAPFocusActuator()
        {
            // The configure step adds a simulated OAPFocus actuator, which the NotNull check below
            // depends on.
            WithInitializedSystem(form =>
            {
                var panel = form.GetNanoIRControls();
                // Invokes a private panel handler by name with a null sender. Names ending in Down
                // get a left-button MouseEventArgs and all others get EventArgs.Empty.
                Action<string> press = name => typeof(ControlPanelIR).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(panel, new object[] { null, name.EndsWith("Down") ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty });
                var oap = form.RTDirector.Actuators.OAPFocus;
                Assert.NotNull(oap);
                double start = oap.Position; // where the initialization left it
                press("btnIRFocusUp_MouseDown");
                Pump(() => false, 1);
                press("btnIRFocusUp_MouseCaptureChanged"); // released
                double up = oap.Position;
                Assert.True(up > start);
                // Losing mouse capture must stop the actuator, not leave it moving.
                Assert.False(oap.IsMoving);
                press("btnIRFocusDn_MouseDown");
                Pump(() => false, 2);
                press("btnIRFocusDn_MouseCaptureChanged");
                Assert.True(oap.Position < start, "down for twice as long");
            }, () => AddSimulatedActuators("OAPFocus"));
        }

        /// <summary> Setup > Control Panels > NanoIR: the IR panel shown, in its acquisition mode. </summary>
        private static ControlPanelIR ShowIRPanel(MainForm form)
        {
            // Walks the menu by the Setup item's text and then by item names. First throws if any
            // level is missing, so a renamed item fails here.
            form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup").DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Name == "setupControlPanelsNanoIRToolStripMenuItem").PerformClick();
            return form.GetNanoIRControls();
        }

        [Fact]
        public void WavenumberBox_Typed1234_5_TheRunningLaserRetunesToIt()
        {
            WithInitializedSystem(form =>
            {
                var nir = form.RTDirector.NanoIR;
                var panel = ShowIRPanel(form);
                Type(panel, "m_tbWavenumber", "1200"); // the panel restores the wavenumber a run before this one left (1234.5 after a retry)
                var start = System.Threading.Tasks.Task.Run(() => nir.IRStartLaser(TimeSpan.FromSeconds(30), new ManualResetEvent(false)));
                Pump(() => start.IsCompleted, 30);
                start.Wait();
                Pump(() => nir.IRLaserOn, 10); // the panel shows it emitting, as a user waits for
                Type(panel, "m_tbWavenumber", "1234.5"); // cm-1
                // 1234.5 is exact in binary floating point, so the == comparison can match the
                // value read back.
                Pump(() => nir.IRLaser.LaserCtrl.GetWavelength() == 1234.5, 30); // tuned on a pool thread (slow to start on a loaded machine)
                Assert.Equal(1234.5, nir.IRLaser.LaserCtrl.GetWavelength());
                // Stops emission before the test ends.
                nir.IRStopLaser(true);
            });
        }

        [Fact]
        public void PanelSpectrum_Typed1000To1100By25_LandsAtThoseWavenumbersInTheDocIR()
        {
            WithInitializedSystem(form =>
            {
                var nir = form.RTDirector.NanoIR;
                var panel = ShowIRPanel(form);
                Type(panel, "m_tbStartWavenumber", "1000");
                Type(panel, "m_tbEndWavenumber", "1100");
                ((RadioButton)typeof(ControlPanelIR).GetField("m_rbSpectraPointRes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel)).PerformClick();
                // From 1000 to 1100 in steps of 25 gives five points, 1000, 1025, 1050, 1075 and
                // 1100, which is the X data checked below.
                Type(panel, "m_tbSpectraPointRes", "25");
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                doc.LoadAcquisitionEventHandlers();
                nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackgroundFlat(); // a loaded background (an empty one scales each point to 0)
                var done = new ManualResetEvent(false);
                nir.ScanComplete += () => done.Set();
                // panel.Configuration carries the typed start, end and resolution, so the spectrum
                // follows what was entered in the panel.
                nir.StartIRSteppedAcq(panel.Configuration, new ManualResetEvent(false));
                Pump(() => done.WaitOne(0), 40);

                Assert.True(done.WaitOne(0), "spectrum did not complete");
                var plots = doc.SelectedNodes.Single().Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                // Only the first HistoryCount X values, the points actually plotted, are compared.
                Assert.All(plots, p => Assert.Equal(new double[] { 1000, 1025, 1050, 1075, 1100 }, p.GetXData().Take(p.HistoryCount)));
                Assert.Contains(plots.Single(p => (string)p.Tag == "ringfreqamplitude").GetYData().Take(5), y => Math.Abs(y) > 1e-6); // IR-Amplitude (V): the records less the zero taken before the spectrum
                doc.Dirty = false;
            });
        }

        /// <summary> Setup > Initialize on a nanoIR whose Hardware.config names this laser and whose IRLaser.config holds it (set here as a
        /// user sets them by hand); the IR panel shown, its Start Laser pressed, then 'job'. </summary>
        private static void WithLaserEmitting(Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType type, Lorvovia.IRLaserCtrl.LaserConfig laser, Action<ManagerRealTimeNanoIR, ControlPanelIR, System.Collections.Generic.List<string>> job)
        {
            // Uses the nanoIR system rather than nanoIR2. The job receives the manager, the panel
            // and the list of message-box texts shown during the run.
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                Pump(() => form.RTDirector.NanoIR.IsLaserReady, 30);
                var panel = ShowIRPanel(form);
                Type(panel, "m_tbWavenumber", "1200");
                ((ToolStripButton)typeof(ControlPanelIR).GetField("m_btnStartLaser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel)).PerformClick();
                Pump(() => ((ILaserControl)form.RTDirector.NanoIR).IsEmitting, 30);
                job(form.RTDirector.NanoIR, panel, boxes);
            }, configure: () =>
            {
                ConfigFile<ConfigFileHardware>.Config.Laser = type;
                ConfigFile<ConfigFileHardware>.Serialize();
                // IRLaser.config is replaced with a list that holds only this laser.
                new Lorvovia.IRLaserCtrl.ConfigFileLaser { Lasers = new[] { laser } }.Serialize(Program.FilePath(Lorvovia.IRLaserCtrl.ConfigFileLaser.FileName));
            });
        }

        [Fact]
        public void SelderoQcl_InitializesWithNoBox_EmitsAtTheTypedWavenumber_AndRetunesToTheNext()
        {
            // Asks another test class for a free local port for the hosted service.
            string url = "127.0.0.1:" + AnalysisStudio.Tests.SELDERO.SelderoProxyTests.FreePort();
            // The hosted service accepts 800 to 2000 cm-1, like the stage below, so both 1200 and
            // 1500 pass its range check. Disposing the host after the job closes its service.
            using (var host = new global::SELDERO.LaserController.LaserControllerHost("http://" + url + "/", new global::SELDERO.LaserController.LaserControllerService(800, 2000)))
                WithLaserEmitting(Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType.BLOCK_SELDERO, new Lorvovia.IRLaserCtrl.IRLaserCtrlBlockSELDERO.Configuration
                    { Name = "Block QCL", Stage = new[] { new Lorvovia.IRLaserCtrl.LaserStage(800, 2000, 0) }, URL = url }, (nir, panel, boxes) =>
                {
                    Assert.True(host.Laser.Firing);
                    // Start Laser, pressed after 1200 was typed, must have tuned the service to
                    // 1200 and left it firing.
                    Assert.Equal(1200, host.Laser.WaveNumber);
                    Type(panel, "m_tbWavenumber", "1500");
                    // Retuning happens off this thread, so the test pumps messages for up to 10 s
                    // until the service reports 1500.
                    Pump(() => host.Laser.WaveNumber == 1500, 10);
                    Assert.Equal(1500, host.Laser.WaveNumber);
                    Assert.True(host.Laser.Firing);
                    // No message box may have been shown; if any were, the failure message lists
                    // their texts.
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                });
        }

        [Fact]
        public void M2Firefly_TypedWavenumberWhileEmitting_RetunesTheLaser_AndThePanelDrawsItsRingdown()
        {
            WithLaserEmitting(Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType.M2_FIREFLY, new Lorvovia.IRLaserCtrl.IRLaserCtrlM2Firefly.Configuration
                { Name = "M2 Firefly", Stage = new[] { new Lorvovia.IRLaserCtrl.LaserStage(1250, 2000, 0) }, ipAddressStr = "127.0.0.1", Port = 10001 }, (nir, panel, boxes) =>
            {
                Type(panel, "m_tbWavenumber", "1500");
                Pump(() => nir.IRLaser.LaserCtrl.GetWavelength() == 1500, 10);
                Assert.Equal(1500, nir.IRLaser.LaserCtrl.GetWavelength());
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));

                var bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance; // the meter draws the ringdown in a plot area of its own
                var ringdown = (NationalInstruments.UI.WaveformPlot)typeof(ControlPanelIR).GetField("m_deflectionPlot", bf).GetValue(panel);
                // Waits for the deflection plot to hold points before the graph's plot area is
                // measured.
                Pump(() => ringdown.HistoryCount > 0, 10);
                // Reaches through two private fields: the panel's deflection graph control, then
                // the WaveformGraph inside it.
                var graph = (NationalInstruments.UI.WindowsForms.WaveformGraph)typeof(Lorvovia.Controls.ControlTAGraph).GetField("m_graph", bf).GetValue(typeof(ControlPanelIR).GetField("m_graphDeflection", bf).GetValue(panel));
                Assert.True(ringdown.Visible && ringdown.HistoryCount > 0 && graph.PlotAreaBounds.Height >= 20, ringdown.HistoryCount + " points in " + graph.PlotAreaBounds);
                Layout.AssertLaidOut(panel);
                foreach (var g in panel.Controls.Find("m_graph", true).Cast<NationalInstruments.UI.WindowsForms.WaveformGraph>()) // the meter's two: plot areas of 44 px, y captions whole
                    using (var gr = g.CreateGraphics())
                        Assert.True(g.PlotAreaBounds.Height >= 44 && g.PlotAreaBounds.Top + (g.PlotAreaBounds.Height - gr.MeasureString(g.YAxes[0].Caption, g.Font).Width) / 2 >= 0, g.YAxes[0].Caption + " " + g.PlotAreaBounds);
                var peak = panel.Controls.Find("m_lblPeak", true).Single(); var amp = panel.Controls.Find("m_lblAmp", true).Single(); // side by side under the meters
                // An equal top, with the peak label ending at or before the amp label's left edge,
                // means the two sit on one row without overlapping.
                Assert.True(peak.Top == amp.Top && peak.Right <= amp.Left, peak.Bounds + " " + amp.Bounds);
            });
        }
    }
}
