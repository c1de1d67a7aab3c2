using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Mirage;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> mIRage jobs from the program's start: the mIRage panel and background tool on the IR6455 controller stand-in and the virtual laser. </summary>
    public class MirageTests
    {
        /// <summary>
        /// Reads a private instance field by name through reflection. A renamed field makes
        /// GetField return null, so GetValue throws. A wrong T makes the cast throw. Either way the
        /// test stops at the lookup.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary> Starts an initialized mIRage on the program's default configuration files (the data channels of a new
        /// DataChannels.config, mirage.config's general settings), its laser sweeping at 1000 cm-1/s. </summary>
        private static void WithMirage(Action<MainForm, ControlPanelMirage, List<string>> job, Func<Form, bool> answer = null, Action configure = null)
        {
            try
            {
                // configure runs before the program starts. The Reload calls drop any in-memory
                // settings an earlier test left. Serialize writes the sweep rate to disk so the
                // started program reads it.
                InitializeTests.WithInitialized(SystemConfig.Mirage, (form, setup, status, boxes) => job(form, form.GetMirageControls(), boxes), configure: () =>
                {
                    ConfigFile<ConfigFileMirage>.Reload();
                    ConfigFile<ConfigFileDataChannels>.Reload();
                    ConfigFile<ConfigFileNanoIR>.Reload();
                    ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate = 1000; // cm-1/s: a sweep of the panel's range takes a second
                    ConfigFile<ConfigFileNanoIR>.Serialize();
                    // The test's own settings are applied last, so they override the defaults set
                    // above.
                    configure?.Invoke();
                }, answer: answer);
            }
            finally
            {
                // Reload discards whatever a job changed in memory without serializing, such as
                // perStageBeamSteeringStr. The next test then starts from the files.
                ConfigFile<ConfigFileMirage>.Reload();
                ConfigFile<ConfigFileDataChannels>.Reload();
                ConfigFile<ConfigFileNanoIR>.Reload();
            }
        }

        [Fact]
        public void MiragePanel_StartIRThenStopIR_TheLaserEmitsThenStops()
        {
            WithMirage((form, panel, boxes) =>
            {
                ILaserControl laser = form.RTDirector.NanoIR;
                Field<ToolStripButton>(panel, "btnStartIR").PerformClick();
                // Pump's condition is asserted again afterwards, so a timeout fails at the
                // assertion rather than inside Pump.
                InitializeTests.Pump(() => laser.IsEmitting, Stopwatch.StartNew(), 30);
                Assert.True(laser.IsEmitting, string.Join("\n", boxes));
                Field<ToolStripButton>(panel, "btnStopIR").PerformClick();
                InitializeTests.Pump(() => !laser.IsEmitting, Stopwatch.StartNew(), 30);
                Assert.False(laser.IsEmitting);
                // Any message box raised during start or stop fails the test.
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            });
        }

        /// <summary> The panel's boxes read what a user types in cm-1 and kHz: a spectrum of 1200-1300 cm-1 by 25 cm-1 at a 150 kHz pulse rate. </summary>
        [Fact]
        public void MiragePanel_TypedWavenumbersAndPulseRate_ReadInCm1AndKHz()
        {
            WithMirage((form, panel, boxes) =>
            {
                Layout.AssertLaidOut(panel);
                NanoIRTests.Type(panel, "tbStartWavenumber", "1200");
                NanoIRTests.Type(panel, "tbEndWavenumber", "1300");
                Field<RadioButton>(panel, "rbSpectraPointRes").PerformClick();
                NanoIRTests.Type(panel, "tbSpectraPointRes", "25");
                NanoIRTests.Type(panel, "tbPulseRate", "150");
                var config = panel.Configuration;
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                // Size is the point count including both ends: (1300 - 1200) / 25 + 1 = 5.
                Assert.Equal(new double[] { 1200, 1300, 25, 5, 150 }, new double[] { config.Start, config.End, config.PointResolution, config.Size, config.PulseRate.Value });
            });
        }

        /// <summary> Acquire on the panel into a new DocIR, with the focus offset an IR optimize leaves and a fast-sweep background. </summary>
        private static DocIR Acquire(MainForm form, ControlPanelMirage panel, List<string> boxes)
        {
            var nir = form.RTDirector.NanoIR;
            // Added before the click, so the acquisition finds a focus offset already in place.
            nir.IRLaser.LaserCtrl.FocusOffsets.Add(new Lorvovia.IRLaserCtrl.IRLaserOffset(1500, 0, 0, 1, 1));
            // The background's sweep speed is taken from the config, so it matches the laser sweep
            // rate WithMirage set.
            nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackground { fastIRSweepResolution = 10, fastIRSweepSpeed = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate };
            // The document is created before Acquire is clicked, so it becomes the acquisition
            // document.
            var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
            Field<ToolStripButton>(panel, "btnAcquire").PerformClick();
            // The wait ends on the first message box, or once array mode is over and the form is
            // enabled again. && binds tighter than ||, so no parentheses are needed. The limit is
            // 60 s.
            InitializeTests.Pump(() => boxes.Any() || !nir.ArrayMode && form.Enabled, Stopwatch.StartNew(), 60);
            // A message box also ends the wait early. It fails here, and its text becomes the
            // failure message.
            Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            return doc;
        }

        private static void Click(MainForm form, string name)
        {
            // The variable is declared null first so that the lambda can call itself on each
            // item's DropDownItems. This searches the whole menu tree.
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> items = null;
            items = c => c.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(items(i.DropDownItems)));
            // Single throws when no item, or more than one item, has this name.
            items(form.MainMenuStrip.Items).Single(i => i.Name == name).PerformClick();
        }

        /// <summary> Acquire takes the IR document as the acquisition document and sweeps the laser over the panel's range: the
        /// controller takes a point at each sweep trigger of the laser and the spectrum lands in the DocIR, a point per wavenumber.
        /// Edit > Copy and Paste take the spectrum into another IR document. </summary>
        [Fact]
        public void MiragePanel_Acquire_SweepsTheSpectrumIntoTheDocIR_ThenPasteIntoAnotherDocIR()
        {
            WithMirage((form, panel, boxes) =>
            {
                var config = panel.Configuration;
                var doc = Acquire(form, panel, boxes);
                var spectrum = doc.SelectedNodes.Single();
                Assert.Equal("Spectrum 1", spectrum.Text);
                var plots = spectrum.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                // Each plot holds config.Size points, running from Start to End.
                Assert.All(plots, p => Assert.Equal(new[] { config.Size, config.Start, config.End }, new[] { p.HistoryCount, p.GetXData().First(), p.GetXData().Last() }));

                Click(form, "editCopyToolStripMenuItem");
                var other = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                Click(form, "editPasteToolStripMenuItem");
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                // Pasting adds exactly one top-level node, named after the copied spectrum, to the
                // other document's tree.
                Assert.Equal(new[] { "Spectrum 1" }, Field<TreeView>(other, "m_tvSpectra").Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Cleared on both documents so neither carries unsaved changes when the program
                // closes.
                doc.Dirty = other.Dirty = false;
            });
        }

        /// <summary> With per-stage beam steering off (nanoir.config) the sweep's points still reach the DocIR, a point per wavenumber. </summary>
        [Fact]
        public void MiragePanel_AcquireWithoutPerStageBeamSteering_TheSpectrumLandsInTheDocIR()
        {
            WithMirage((form, panel, boxes) =>
            {
                // This is set in memory after start-up but before Acquire, so the sweep reads it.
                // WithMirage's final Reload undoes it.
                ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.perStageBeamSteeringStr = "false";
                var config = panel.Configuration;
                var doc = Acquire(form, panel, boxes);
                var plots = doc.SelectedNodes.Single().Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                Assert.All(plots, p => Assert.Equal(config.Size, p.HistoryCount));
                doc.Dirty = false;
            });
        }

        /// <summary> File > Export CSV of an acquired spectrum: its curves and its attenuation and background (each on its own X axis)
        /// give every row as many columns as the header. </summary>
        [Fact]
        public void MiragePanel_AcquiredSpectrumExportedToCsv_EveryRowHasTheHeadersColumns()
        {
            WithMirage((form, panel, boxes) =>
            {
                var doc = Acquire(form, panel, boxes);
                var csv = new StringWriter();
                doc.ExportToCSV(csv, ',', true, ExportOption.ALLDATA);
                // Both line endings are split, and empty entries are dropped so a trailing newline
                // adds no row.
                var columns = csv.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split(',').Length).ToList();
                // The CSV needs a header plus at least one data row, and more than two columns.
                Assert.True(columns.Count > 1 && columns[0] > 2, csv.ToString());
                // Every row, the header included, has the same number of fields.
                Assert.All(columns, n => Assert.Equal(columns[0], n));
                doc.Dirty = false;
            });
        }

        /// <summary> Tools > IR Background Calibration > New on a mIRage: the probe-laser background is read through the controller's
        /// lock-in amplitude (a channel of the new DataChannels.config) over a fast laser sweep, a point per sweep trigger; Save writes
        /// it as an IR background file, Close makes it the system's background. </summary>
        [Fact]
        public void MirageBackground_Acquire_ReadsTheLockinOverAFastSweep_SavedItBecomesTheSystemsBackground()
        {
            // A unique temporary path, deleted in the finally block.
            string irb = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".irb");
            AnalysisStudio.NanoIR.SpectraConfiguration config = null;
            var answer = IRToolsTests.Steps<UtilityCollectMirageBackground>(irb,
                tool =>
                {
                    Assert.True(((DataChannel)Field<ComboBox>(tool, "cbLockinChannel").SelectedItem).IsLockinChannel);
                    Assert.True(tool.Width <= 1600 && tool.Height <= 1000, tool.Size.ToString()); // the tool fits a 1600x1000 screen
                    Layout.AssertLaidOut(tool);
                    // Configuration is a non-public property. It is read before Acquire so the
                    // assertions after the run compare against the range the tool swept.
                    config = (AnalysisStudio.NanoIR.SpectraConfiguration)tool.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
                    Field<Button>(tool, "btnAcquire").PerformClick();
                    return true;
                },
                tool =>
                {
                    // Returning false while Save is still disabled keeps this step from running
                    // before the acquisition has finished.
                    if (!Field<Button>(tool, "btnSave").Enabled) return false;
                    Field<Button>(tool, "btnSave").PerformClick(); // its file dialog gets the .irb path
                    return true;
                },
                tool =>
                {
                    // Close is pressed only once Save has written the file at irb.
                    if (!File.Exists(irb)) return false;
                    Field<Button>(tool, "btnClose").PerformClick();
                    return true;
                });
            try
            {
                WithMirage((form, panel, boxes) =>
                {
                    IRToolsTests.Menu(form, "toolsIRBackgroundNewToolStripMenuItem");
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    var saved = AnalysisStudio.Document.Calibration.IRBackground.Deserialize(irb);
                    // The saved table has one value per configured point and covers the tool's
                    // range.
                    Assert.Equal(new[] { config.Size, config.Start, config.End }, new[] { saved.Table.Length, saved.StartWavenumber, saved.EndWavenumber });
                    // After Close, the system's background holds the same table that was saved.
                    Assert.Equal(saved.Table, form.RTDirector.NanoIR.IRBackground.Table);
                    Assert.All(saved.Table, v => Assert.InRange(v, 0.5e-3, 1.5e-3)); // the probe's response less the laser-off baseline, V
                    // Reset so that later jobs in this run don't use this background.
                    form.RTDirector.NanoIR.IRBackground = null;
                }, answer);
            }
            finally { File.Delete(irb); }
        }

        /// <summary> In admin mode the background tool's IR power list holds the mesh attenuator's calibration samples (names) after its
        /// powers: the tool opens and sets its IR power without an error. </summary>
        [Fact]
        public void MirageBackground_AdminModeMeshSamplesInThePowerList_OpensWithoutError()
        {
            string[] samples = null;
            var answer = IRToolsTests.Steps<UtilityCollectMirageBackground>(null, tool =>
            {
                samples = Field<ComboBox>(tool, "cbLaserPowerDiscrete").Items.OfType<string>().ToArray();
                Field<Button>(tool, "btnClose").PerformClick();
                return true;
            });
            WithMirage((form, panel, boxes) =>
            {
                // AdminMode changes only in memory. The finally restores it even when the menu or
                // the tool throws.
                ConfigFile<ConfigFileHardware>.Config.AdminMode = true;
                try { IRToolsTests.Menu(form, "toolsIRBackgroundNewToolStripMenuItem"); }
                finally { ConfigFile<ConfigFileHardware>.Config.AdminMode = false; }
                // OfType<string> keeps only the string entries. Exactly one string, the sample's
                // label, is expected.
                Assert.Equal(new[] { "Sample A" }, samples);
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            }, answer, () =>
            {
                // Runs before the program starts. Serialize makes the controller read the
                // attenuator from the file.
                ConfigFile<ConfigFileIR6455>.Config.EnableMeshAttenuator = true; // two wheels, as IRCalibrationTests' mesh attenuator
                ConfigFile<ConfigFileIR6455>.Config.MeshAttenuator = new MeshAttenuatorDescriptor { WheelMotors = new[] { "5", "6" }.Select(i =>
                    new AnalysisStudio.Actuators.IR6455PolarMotorParams { enabled = true, name = "Mesh Wheel " + i, strIndex = i }).ToArray(),
                    PowerPositions = new[] { new MeshConfig { Power = 1, WheelPositions = new[] { 0.0, 0.0 } } },
                    SamplePositions = new[] { new MeshConfig { Label = "Sample A", WheelPositions = new[] { 30.0, 0.0 } } } };
                ConfigFile<ConfigFileIR6455>.Serialize();
            });
        }

        /// <summary> A hyperspectral document's spectra, written as the save writes its AXD (compressed), come back through MainForm's
        /// file reader with their locations and data. (The document's view, which makes and takes the AXD and averages, is WPF.) </summary>
        [Fact]
        public void Hyperspectral_SavedSpectra_LoadBackThroughMainFormsReader()
        {
            // The same channel instance is handed back to the reader, so Assert.Same can check
            // identity.
            var amp = new DataChannel("amplitude2");
            var axd = new AnalysisStudio.Hyperspectral.DocumentFileAXDHyperspectral { Spectra = new Lorvovia.AXD.AXDCollection<AnalysisStudio.Hyperspectral.AXDHyperspectraData>() };
            // There are two spectra, at X = 1 and X = 3, each holding {v, v + 1}: {1, 2} and {3,
            // 4}.
            axd.Spectra.AddRange(new[] { 1f, 3f }.Select(v => new AnalysisStudio.Hyperspectral.HyperspectraData { Location = new AnalysisStudio.AFM.Location(v, 2), Channel = amp, Data = new[] { v, v + 1 } }.ToAXD()));
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".axz");
            try
            {
                // Unicode text inside a gzip stream. Disposing the writers flushes and closes the
                // file before it is read.
                using (var gz = new System.IO.Compression.GZipStream(File.Create(path), System.IO.Compression.CompressionMode.Compress))
                using (var tw = new StreamWriter(gz, System.Text.Encoding.Unicode))
                    new System.Xml.Serialization.XmlSerializer(axd.GetType()).Serialize(tw, axd); // as MainForm's save writes it
                // The private static overload taking a single string is selected explicitly.
                var read = typeof(MainForm).GetMethod("LoadDocumentFileQuietly", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string) }, null).Invoke(null, new object[] { path });
                var spectra = Assert.IsType<AnalysisStudio.Hyperspectral.DocumentFileAXDHyperspectral>(read).Spectra.Select(a => new AnalysisStudio.Hyperspectral.HyperspectraData(a, new[] { amp })).ToList();
                Assert.Equal(new[] { new[] { 1f, 2f }, new[] { 3f, 4f } }, spectra.Select(h => h.Data));
                Assert.Equal(new[] { 1f, 3f }, spectra.Select(h => h.Location.X));
                Assert.All(spectra, h => Assert.Same(amp, h.Channel));
            }
            finally { File.Delete(path); }
        }
    }
}
