/*
 * Drives the running program through its s-SNOM mode end to end. WithSNOM writes an actuator,
 * lock-in connection and data-channel configuration, starts the program, switches the control
 * panels to s-SNOM, and hands each test the main form, the s-SNOM panel and the list of
 * message-box texts collected so far. Tests reach private controls by reflection or by name, type
 * into text boxes or press toolstrip buttons. They then pump the message loop until a flag, a
 * condition or a message box appears, within a limit in seconds. Several tests set the lock-in's
 * output amplitude to 0.25 so each acquired value can be checked against that number.
 */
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
        /// <summary> The config of an s-SNOM install (the virtual laser emits as an OPO too): the reference-mirror piezo PZ1 on a controller DAC, the Zurich lock-in at
        /// 127.0.0.1 with its demodulator R as a data channel. Starts the program on it, switches to s-SNOM mode and hands over its panel. </summary>
        private static void WithSNOM(Action<MainForm, AnalysisStudio.SNOM.ControlPanelSNOM, List<string>> job, SystemConfig system = SystemConfig.NANOIR2S)
        {
            // Port 0 lets the system pick a free port, read back as server.Port for the hardware
            // config; the using wraps the try so the server outlives the finally's reloads.
            using (var server = new ZIServer(0))
            try
            {
                // The configure callback edits the configuration files; the job callback gets the
                // started program with its menus, a status and the message-box list.
                InitializeTests.WithInitialized(system, (form, setup, status, boxes) =>
                {
                    // Setup > Control Panels > s-SNOM, found by item name rather than text.
                    setup.First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>()
                        .First(i => i.Name == "setupControlPanelsSNOMToolStripMenuItem").PerformClick();
                    // The condition is never true, so this pumps the full 2 seconds and lets the
                    // mode switch and panel layout finish.
                    InitializeTests.Pump(() => false, Stopwatch.StartNew(), 2);
                    // Any message box raised while switching modes fails here, with its text as
                    // the failure message.
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    Assert.Equal(DirectorOfRealtimeManagement.AcqMode.SNOM, form.RTDirector.AcquisitionMode);
                    // Single() fails if no control-panel window, or more than one, is open.
                    var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                    Assert.True(window.SNOMControls.Visible);
                    job(form, window.SNOMControls, boxes);
                }, configure: () =>
                {
                    // Reloaded before editing so a previous test's in-memory changes are not
                    // written back with PZ1.
                    ConfigFile<ConfigFileActuators>.Reload();
                    // 0 to 10 V at 1 unit per volt gives the mirror 0 to 10 um of travel on DAC4.
                    var pz1 = new AnalysisStudio.Actuators.IR6455AnalogOutput.Configuration { enabled = true, name = "PZ1", DataSignal = "DAC4", MinVolts = 0, MaxVolts = 10, unitsPerVolt = 1, actuatorUnits = "um" };
                    // Concat keeps the actuators already configured and adds PZ1 after them.
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(new[] { pz1 }).ToArray();
                    ConfigFile<ConfigFileActuators>.Serialize();
                    ConfigFile<ConfigFileHardware>.Config.ZurichConfig = new ZurichConnection { Hostname = "127.0.0.1", Port = (ushort)server.Port };
                    ConfigFile<ConfigFileHardware>.Config.enableSNOMStr = "true"; // Setup > Hardware Configuration's s-SNOM option
                    ConfigFile<ConfigFileHardware>.Serialize();
                    ConfigFile<ConfigFileDataChannels>.Reload();
                    // This path is the signal name the imaging test filters lines on; IsZI picks
                    // this channel out in the other tests.
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Add(new Lorvovia.Data.DataChannel("//ZI/*/DEMODS/0/R", "Zurich R") { Units = "V" });
                    ConfigFile<ConfigFileDataChannels>.Serialize();
                });
            }
            finally // the configuration folder is given back: its files again
            {
                // Actuators, data channels and s-SNOM settings are read back from disk, undoing
                // PZ1, the added channel and flags such as KeepRawData for later tests.
                ConfigFile<ConfigFileActuators>.Reload();
                ConfigFile<ConfigFileDataChannels>.Reload();
                ConfigFile<ConfigFileSNOM>.Reload();
            }
        }

        /// <summary>
        /// Searches every ToolStrip nested anywhere under the panel; First throws when no item has
        /// the name.
        /// </summary>
        private static ToolStripItem Button(Control panel, string name) =>
            Descendants(panel).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(b => b.Name == name);

        /// <summary>
        /// Recursive pre-order walk: each child is yielded before its own descendants.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Descendants(k)));

        /// <summary>
        /// Reads a private instance field by reflection; GetField returns null for an unknown name,
        /// so a misspelt field fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Find searches all nested children; Single requires exactly one control with the name.
        /// </summary>
        private static void Set(Control panel, string name, string text) => panel.Controls.Find(name, true).Single().Text = text;

        /// <summary> The interferogram (its settings panel): the reference mirror PZ1 swept 2 um at 4 um/s, the lock-in's R at 100 points a second. </summary>
        private static void SetInterferogram(Control settings)
        {
            // Values carry units as a user would type them; 0 to 2 um at 4 um/s is a 0.5 s sweep.
            Set(settings, "m_tbStart", "0 um");
            Set(settings, "m_tbEnd", "2 um");
            Set(settings, "m_tbSweepRate", "4 um/s");
            Set(settings, "m_tbDataRate", "100 pts/s");
            var channel = (ComboBox)settings.Controls.Find("cbInterferogramChannel1", true).Single();
            // Single fails if more than one lock-in channel is listed.
            channel.SelectedItem = channel.Items.OfType<DataChannel>().Single(c => c.IsZI); // the lock-in's demodulator R
        }

        [Fact]
        public void PointSpectrum_FromThePanel_InterferogramsAtEachWavenumberFillTheDocIRSpectrum()
        {
            WithSNOM((form, panel, boxes) =>
            {
                // With this output amplitude every R sample asserted below should read 0.25.
                form.RTDirector.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                bool done = false;
                // The flag set on ScanComplete ends the pump; the handler is removed in the
                // finally so it cannot fire into later tests.
                ScanCompleteHandler onDone = () => done = true;
                form.RTDirector.SNOM.ScanComplete += onDone;
                ConfigFile<ConfigFileSNOM>.Config.KeepRawData = true; // the interferograms stay in the document beside the spectrum
                try
                {
                    // The settings window is a private field of the panel; the toolbar button
                    // shows it.
                    var settings = Field<Form>(panel, "controlPanelSettings");
                    Button(panel, "toolStripButtonSettings").PerformClick(); // s-SNOM > Settings
                    Layout.AssertLaidOut(settings);
                    // UpdateAdvancedState is private and takes whether the advanced options are
                    // shown.
                    var advanced = settings.GetType().GetMethod("UpdateAdvancedState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    foreach (var show in new[] { false, true }) advanced.Invoke(settings, new object[] { show }); // Show advanced options (hidden first: the registry may keep them shown)
                    var content = Field<Control>(settings, "tableLayoutPanel1"); // beside the scroll bar the options bring (Layout lets a scrolling parent's content pass)
                    // With advanced options shown the window must scroll, and the content must end
                    // left of the scroll bar's width.
                    Assert.True(settings.VerticalScroll.Visible && content.Right <= settings.ClientSize.Width - SystemInformation.VerticalScrollBarWidth, content.Bounds + " in " + settings.ClientSize);
                    // Advanced options are hidden again and the window closed before the
                    // interferogram values are entered.
                    advanced.Invoke(settings, new object[] { false });
                    settings.Hide();
                    SetInterferogram(settings);
                    ((CheckBox)settings.Controls.Find("chkDoOverrideNBInterferogramFrequencyFit", true).Single()).Checked = true; // fit at the laser's wavenumber
                    Set(panel, "tbRefSamplePosX", "2 um"); // the reference site, off the tip's
                    Set(panel, "tbSpectraSize", "3");
                    Button(panel, "buttonAcquireSpectra").PerformClick();
                    // Waits up to 60 seconds, ending early when the scan completes or any message
                    // box appears.
                    InitializeTests.Pump(() => done || boxes.Any(), Stopwatch.StartNew(), 60);
                }
                finally { form.RTDirector.SNOM.ScanComplete -= onDone; ConfigFile<ConfigFileSNOM>.Config.KeepRawData = false; }
                // Requires both a completed scan and no message box.
                Assert.True(done && boxes.Count == 0, string.Join("\n", boxes));
                var spectra = Assert.IsType<AnalysisStudio.SNOMSpectra>(doc.SelectedNodes.Single().Tag);
                // 2 um / 4 um/s = 0.5 s; 0.5 s x 100 pts/s = 50 intervals, plus 1 for both ends
                // gives 51.
                Assert.Equal(51, spectra.InterferogramParams.AcquisitionPointCount); // 0.5 s at 100 points a second, both ends
                foreach (var site in new[] { spectra.TestData, spectra.ReferenceData }) // the sample and reference interferograms at each wavenumber
                {
                    var interferograms = site.Single().Value;
                    Assert.Equal(new[] { 1000.0, 1050, 1100 }, interferograms.Keys.OrderBy(wn => wn)); // 3 points over the panel's range
                    Assert.All(interferograms.Values, i => Assert.All(i, v => Assert.Equal(0.25, v, 6))); // the lock-in's R
                }
                // One amplitude value per wavenumber: 3 points.
                Assert.Equal(3, spectra.AmplitudePlots.Single().Value.GetYData().Length);
                doc.Dirty = false;
            });
        }
        [Fact]
        public void Imaging_AScanStartedInSNOMMode_TakesTheLockinLines_StopEnablesTheInterferogramAgain()
        {
            WithSNOM((form, panel, boxes) =>
            {
                // R then reads 0.25 in every image line checked at the end.
                form.RTDirector.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls;
                var afm = form.RTDirector.AFM;
                var lines = new List<float[]>();
                // Only the lock-in's R lines are kept; each is cloned so later writes to line.data
                // cannot change it, and lines is locked here and at the final check because the
                // handler can run while the test reads the list.
                AnalysisStudio.AFM.ScanRxLineHandler onLine = (signal, line) => { if (signal == "//ZI/*/DEMODS/0/R") lock (lines) lines.Add((float[])line.data.Clone()); };
                afm.ScanRxLine += onLine;
                // The first AFM input's private channel combo box; choosing the lock-in channel
                // there makes the scan deliver its lines.
                var channels = (ComboBox)afm.Inputs[0].GetType().GetField("m_cbChannel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(afm.Inputs[0]);
                channels.SelectedItem = channels.Items.Cast<DataChannel>().First(c => c.IsZI); // the s-SNOM amplitude image
                var sweep = Button(panel, "toolStripButtonSweep");
                try
                {
                    afm.DoEnableZFeedback();
                    Set(scan, "m_tbResolutionX", "16"); // 32 lock-in samples a trace and retrace
                    Button(scan, "m_toolStripButtonScan").PerformClick();
                    // At least two lines (a trace and its retrace) within 30 seconds, or stop at
                    // the first message box.
                    InitializeTests.Pump(() => lines.Count >= 2 || boxes.Any(), Stopwatch.StartNew(), 30);
                    Assert.True(afm.IsScanning && lines.Count >= 2, $"scanning {afm.IsScanning}, {lines.Count} lines " + string.Join("\n", boxes));
                    // The interferogram sweep button is disabled while the AFM is imaging.
                    Assert.False(sweep.Enabled); // no interferogram while imaging
                    Button(scan, "m_toolStripButtonStop").PerformClick();
                    // One second of pumping lets the stop take effect before IsScanning is read.
                    InitializeTests.Pump(() => false, Stopwatch.StartNew(), 1);
                }
                finally { afm.ScanRxLine -= onLine; }
                Assert.False(afm.IsScanning);
                // Stopping the scan must re-enable the sweep button.
                Assert.True(sweep.Enabled);
                lock (lines) Assert.All(lines, l => Assert.All(l, v => Assert.Equal(0.25, v, 6)));
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            });
        }

        [Fact]
        public void AlignInterferometer_ContinuousSweepsTheReferenceMirror_TraceAndRetraceOfTheLockinSignalPlotted()
        {
            WithSNOM((form, panel, boxes) =>
            {
                form.RTDirector.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                // Opens the align-interferometer utility window, found below among the open forms.
                Button(panel, "buttonAlignInterferometer").PerformClick();
                var align = Application.OpenForms.OfType<AnalysisStudio.SNOM.UtilityAlignInterferometer>().Single();
                try
                {
                    var settings = Field<Control>(align, "utilitySettings");
                    // The utility's own settings control takes the same sweep as the point
                    // spectrum.
                    SetInterferogram(settings);
                    Button(align, "m_ToolStripButtonContinuous").PerformClick();
                    // Select is lazy, so each enumeration of plots reads the private fields
                    // afresh.
                    var plots = new[] { "traceTargets", "retraceTargets" }.Select(f => Field<Dictionary<DataChannel, NationalInstruments.UI.WaveformPlot>>(align, f));
                    // One plot per direction, each holding 51 points: 0.5 s at 100 pts/s plus both
                    // ends, as in the point-spectrum test.
                    Func<bool> swept = () => plots.All(p => p.Count == 1 && p.Values.Single().HistoryCount == 51);
                    InitializeTests.Pump(() => swept() || boxes.Any(), Stopwatch.StartNew(), 30);
                    Assert.True(swept(), string.Join("\n", boxes));
                    Assert.All(plots, p => Assert.All(p.Values.Single().GetYData(), v => Assert.Equal(0.25, v, 6))); // the lock-in's R
                    // Abort ends the continuous sweeps; the Continuous button is enabled again
                    // after one second.
                    Button(align, "m_ToolStripButtonAbort").PerformClick();
                    InitializeTests.Pump(() => false, Stopwatch.StartNew(), 1);
                    Assert.True(Button(align, "m_ToolStripButtonContinuous").Enabled);
                }
                finally { align.Close(); }
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            });
        }

        [Fact]
        public void LockinAcquisition_TriggeredAtEachPoint_ArmsTheDemodOnTTL0_DIO16OfAnHF2LI_DIO0OfAnMFLI()
        {
            WithSNOM((form, panel, boxes) =>
            {
                var hardware = form.RTDirector.Hardware;
                // The cast gives access to Start and Stop as the nanoIR acquisition uses them.
                var lockin = (AnalysisStudio.NanoIR.INanoIRProviderLS)hardware.Lockin; // as the nanoIR acquisition starts a lock-in channel
                var channel = ConfigFile<ConfigFileDataChannels>.Config.Channels.Single(c => c.IsZI);
                // Each device type is paired with the demodulator trigger value it must get.
                foreach (var device in new[] { new { Type = "HF2LI", Trigger = 0x100L }, new { Type = "MFLI", Trigger = 0x1L } })
                {
                    // The device type is set before Start, so Start picks its trigger for that
                    // type.
                    hardware.MeterZI.SetString("/dev1234/features/devtype", device.Type, false);
                    // Started with data-point triggering, which is what arms the demodulator
                    // trigger checked next.
                    lockin.Start(new[] { channel }, 10, 0.01, 0, AnalysisStudio.NanoIR.AcqTrigger.DataPoint, 1);
                    Assert.Equal(device.Trigger, hardware.MeterZI.GetValueI("/dev1234/demods/0/trigger")); // TTL0 rising, the default trigger
                    // Stopped before the next device type so each Start begins fresh.
                    lockin.Stop();
                }
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void ReferencePositionBox_MovesTheReferenceMirror() // the mirror is PZ1 (listed in the motors dialog under its own name) seen through the s-SNOM panel
        {
            WithSNOM((form, panel, boxes) =>
            {
                // The s-SNOM panel's reference mirror is the PZ1 actuator written in WithSNOM.
                var mirror = form.RTDirector.Actuators.ReferenceMirrorMotorManager;
                Assert.Equal("PZ1", mirror.Name);
                // 3e-6 m is 3 um; setting Value acts as typed input.
                Field<Lorvovia.Metric.DataTextBox>(panel, "tbReferencePos").Value = 3e-6; // as the box takes "3 um" + Enter
                // Within 1 nm (1e-9 m) of the target, or stop at a message box, within 10 seconds.
                InitializeTests.Pump(() => Math.Abs(mirror.Position - 3e-6) < 1e-9 || boxes.Any(), Stopwatch.StartNew(), 10);
                Assert.True(Math.Abs(mirror.Position - 3e-6) < 1e-9, mirror.Position + " m, cursor " + panel.ReferencePrimary + "\n" + string.Join("\n", boxes)); // IActuator positions are in metres
                // The micro sign is replaced so "3 μm" and "3 um" both match.
                Assert.Equal("3 um", Field<Control>(panel, "tbReferencePos").Text.Replace("μ", "u"));
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            });
        }

        /// <summary> Settings > Find ZPD with a laser that fails to start: its error is shown once, the progress box closes and the panel is enabled again. </summary>
        [Fact]
        public void ZPDSearch_TheLaserFailsToStart_ItsErrorShown_ThePanelEnabledAgain()
        {
            WithSNOM((form, panel, boxes) =>
            {
                // With the laser shut down, the ZPD search fails when it tries to use it.
                form.RTDirector.NanoIR.IRLaser.LaserCtrl.Shutdown(); // no longer started up
                var settings = Field<Form>(panel, "controlPanelSettings");
                // Forms open before the search; the same list afterwards shows the progress box
                // was closed.
                var shown = Application.OpenForms.OfType<ActionFormMessage>().ToList(); // the main form's own message window
                // The private click handler is invoked directly with a null sender.
                settings.GetType().GetMethod("m_btnZPD_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(settings, new object[] { null, EventArgs.Empty });
                // Waits for the first message box, then one more second in which a second box
                // would appear.
                InitializeTests.Pump(() => boxes.Any(), Stopwatch.StartNew(), 20);
                InitializeTests.Pump(() => false, Stopwatch.StartNew(), 1);
                Assert.True(boxes.Count == 1 && boxes[0].Contains("Virtual laser has not been started up."), string.Join("\n", boxes));
                Assert.Equal(shown, Application.OpenForms.OfType<ActionFormMessage>()); // "Searching..." closed
                Assert.True(Button(panel, "buttonAcquireSpectra").Enabled);
            });
        }

        [Fact]
        public void WavenumberBox_1234_5TypedIsTheLasersWavenumberInCm1()
        {
            WithSNOM((form, panel, boxes) =>
            {
                // The wavenumber box is a private DataTextBox of the panel.
                var box = Field<Lorvovia.Metric.DataTextBox>(panel, "tbWavenumber");
                box.SelectAll(); box.SelectedText = "1234.5"; box.UpdateValue(); // typed over, then Enter
                // The laser's wavenumber must equal the typed value to 6 decimal places.
                Assert.Equal(1234.5, form.RTDirector.NanoIR.Wavenumber, 6);
                Assert.Empty(boxes);
            });
        }

        [Fact]
        public void NanoIRWithTheSNOMOption_Initializes_SetupControlPanelsSNOMShowsItsPanel()
        {
            // The same check on a nanoIR system with the s-SNOM option, instead of the default
            // system.
            WithSNOM((form, panel, boxes) => Assert.Same(panel, form.GetSNOMControls()), SystemConfig.NANOIR);
        }

        [Fact]
        public void SetupControlPanels_SNOM_ShowsTheScanAndSNOMPanels_AFMHidesTheSNOMPanel()
        {
            WithSNOM((form, panel, boxes) =>
            {
                var window = Application.OpenForms.OfType<MainFormControlPanel>().Single();
                // Every other mode's panel must be hidden while s-SNOM is selected.
                var modePanels = new Control[] { window.SweepControls, window.ForceControls, window.NuDMAControls, window.LCRControls, window.TAControls, window.IRControls };
                Assert.True(window.AFMScanControls.Visible && panel.Visible && modePanels.All(p => !p.Visible));
                Layout.AssertLaidOut(panel);
                Assert.Same(panel, form.GetSNOMControls());
                // Setup is found by its text, then Control Panels > AFM by item names.
                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup").DropDownItems.OfType<ToolStripMenuItem>()
                    .First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Name == "setupControlPanelsAFMToolStripMenuItem").PerformClick();
                // Waits up to 10 seconds for the s-SNOM panel to hide.
                InitializeTests.Pump(() => !panel.Visible, Stopwatch.StartNew(), 10);
                Assert.False(panel.Visible);
                Assert.Empty(boxes);
            });
        }
    }
}
