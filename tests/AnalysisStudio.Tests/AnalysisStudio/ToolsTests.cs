/*
 * Exercises Tools and Document menu handlers on a freshly started MainForm by invoking its
 * non-public click handlers through reflection. Click arms a 200 ms timer that records each modal
 * dialog the handler opens as "Type: text" and answers it. This lets handlers that block on a
 * modal dialog run to completion. FileDialog answers by typing a path into Mono's file dialog.
 * Each test instance works in its own temporary folder, which holds the input and exported files
 * and is deleted in Dispose. The tests check what the handlers loaded onto the real-time director,
 * the dialogs they showed and the contents of the files they wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> Tools and Document menu jobs that need no device, through MainForm's own handlers. </summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// Instance members of any visibility, so the private handlers, fields and properties used
        /// below resolve.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID gives every test its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "as-tools-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { if (Directory.Exists(dir)) Directory.Delete(dir, true); }

        /// <summary>
        /// The caller disposes the returned form through its using block.
        /// </summary>
        private MainForm Start()
        {
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)); // Mono's file dialog falls back to it
            Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            var form = new MainForm(new string[0]);
            Program.TheMainForm = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Every nested control depth-first, not including c itself.
        /// </summary>
        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary> Answers Mono's file dialog with a path (other dialogs: closed). </summary>
        internal static Func<Form, bool> FileDialog(string path)
        {
            return f =>
            {
                // A Mono file dialog is recognised by a plain ComboBox (not a subclass) in
                // editable DropDown style. Forms without one return false, and Click then closes
                // them.
                var name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null) return false;
                name.Text = path;
                // The first button whose text contains Open or Save confirms the typed path.
                All(f).OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
                return true;
            };
        }

        /// <summary> Runs a MainForm menu handler; a Timer answers each modal dialog it opens ('answer', else closed) and records "Type: text". </summary>
        private static List<string> Click(MainForm form, string handler, Func<Form, bool> answer = null)
        {
            var seen = new List<string>();
            // Forms already open before the handler runs are never answered, so only the dialogs
            // it opens are handled.
            var known = Application.OpenForms.Cast<Form>().ToList();
            var answered = new Dictionary<Form, int>();
            // A Windows Forms timer ticks on the UI thread, and the modal loop of a dialog keeps
            // pumping messages. That is how dialogs get answered while the reflective Invoke below
            // is still blocked in the handler.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToList, because closing forms changes OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !known.Contains(f)).ToList())
                {
                    Action reply = () => { if (answer == null || !answer(f)) f.Close(); };
                    // Answered, yet still open after 1 s (Mono's file dialog first asked about a folder): again; after 5 s: closed.
                    if (answered.ContainsKey(f)) { if (++answered[f] == 5) f.BeginInvoke(reply); else if (answered[f] > 25) f.Close(); continue; }
                    answered[f] = 0;
                    // Each form is recorded once, when first seen, so later answers to the same
                    // dialog add no entries.
                    seen.Add(f.GetType().Name + ": " + f.Text);
                    f.BeginInvoke(reply); // not in the tick: a box it opens gets its own tick
                }
            };
            timer.Start();
            // Handlers take (sender, EventArgs), and the form itself is passed as the sender. An
            // exception thrown inside the handler comes out wrapped in a
            // TargetInvocationException.
            try { typeof(MainForm).GetMethod(handler, Any).Invoke(form, new object[] { form, EventArgs.Empty }); }
            finally { timer.Dispose(); }
            return seen;
        }

        [Fact]
        public void TestSandbox_AndLogViewer_Open()
        {
            using (var form = Start())
            {
                Click(form, "testSandboxToolStripMenuItem_Click");
                // The sandbox opens as a non-modal form, which Click does not answer, so it is
                // closed here; Single fails if none or several are open.
                Application.OpenForms.OfType<AnalysisStudio.Controls.TestSandboxForm>().Single().Close();

                // Log viewer: the desktop's opener (xdg-open, found on PATH by Mono) gets the log file.
                string opened = Path.Combine(dir, "opened"), path = Environment.GetEnvironmentVariable("PATH");
                // A shell script named xdg-open is placed first on PATH. It writes its first
                // argument to 'opened', capturing the path the log viewer hands to the opener.
                File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
                // Without the execute bit, the script could not be started as a program.
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
                // Joined with ':' as Unix PATH syntax, and restored in the finally so later
                // processes see the original PATH.
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
                try { Click(form, "m_miLogViewer_Click"); }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
                // The opener runs as its own process, so its output file is awaited for up to 50 ×
                // 100 ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal(Lorvovia.Logger.Logger.Instance.LogFilePath, File.ReadAllText(opened).Trim());
                form.Close();
            }
        }

        [Fact]
        public void IRBackground_Loaded_Shown_ExportedToCSV()
        {
            string irb = Path.Combine(dir, "bkg.irb"), csv = Path.Combine(dir, "bkg.csv");
            using (var form = Start())
            {
                // Three table values spanning 1000 to 1200 put the points at wavenumbers 1000,
                // 1100 and 1200.
                new AnalysisStudio.Document.Calibration.IRBackground { FileName = irb, StartWavenumber = 1000, EndWavenumber = 1200, Table = new[] { 0.5, 1.0, 0.25 } }.Serialize(irb);
                // DialogForm entries are ignored; any other box, such as an error message, fails
                // the test.
                Assert.Empty(Click(form, "toolsIRBackgroundLoadToolStripMenuItem_Click", FileDialog(irb)).Where(s => !s.StartsWith("DialogForm")));
                Assert.Equal(new[] { 0.5, 1.0, 0.25 }, form.RTDirector.NanoIR.IRBackground.Table);

                Assert.Equal(new[] { "UtilityShowIRBackground: IR Background" }, Click(form, "toolsIRBackgroundShowToolStripMenuItem_Click"));

                Click(form, "toolsIRBackgroundExportToCSVToolStripMenuItem_Click", FileDialog(csv));
                // Each line is wavenumber,value, with each table value scaled by 20000, for
                // example 0.5 → 10000 and 1.0 → 20000.
                Assert.Equal(new[] { "1000,10000", "1100,20000", "1200,5000" }, File.ReadAllLines(csv));
                // Cleared so the loaded background does not remain on the director after this
                // test.
                form.RTDirector.NanoIR.IRBackground = null;
                form.Close();
            }
        }

        [Fact]
        public void ThermalCalibration_Loaded_FitShownAndHidden()
        {
            string cal = Path.Combine(dir, "probe.cal");
            using (var form = Start())
            {
                // Three points on y = 100·x with the linear function selected.
                File.WriteAllText(cal, "<calibration><coefficients function=\"linear\" /><datapoints><p>1 100</p><p>2 200</p><p>3 300</p></datapoints></calibration>");
                Assert.Empty(Click(form, "ToolsCalibrateLoadToolStripMenuItem_Click", FileDialog(cal)).Where(s => !s.StartsWith("DialogForm")));
                var manager = form.RTDirector.ThermalCal;
                Assert.Equal(AnalysisStudio.NanoTA.CalibrationType.LINEAR, manager.Type);
                Assert.Equal(cal, manager.FileName);

                Assert.Empty(Click(form, "toolsCalibrateShowFitToolStripMenuItem_Click"));
                Assert.True(manager.FitShowing);
                // Index 1024 of 2048 points over 0..10 V is 1024 × 10 / 2048 = 5 V, and 100 × 5
                // gives 500.
                Assert.Equal(500, manager.FitData[1024], 6); // the fit (100 per volt) over 0..10 V, 2048 points
                Click(form, "toolsCalibrateHideFitToolStripMenuItem_Click");
                Assert.False(manager.FitShowing);
                // Resets the manager after the test.
                manager.Clear();
                form.Close();
            }
        }

        // An IR document made with a height map and one spectrum holding its ring-downs (3 wavenumbers x 4 samples).
        [Fact]
        public void DocumentMenu_RingDownViewExportFFT_ChannelCalculation_And3DView()
        {
            string txt = Path.Combine(dir, "ring.txt");
            using (var form = Start())
            {
                // The legacy IR document, shown as CreateNewIRDocument shows it (File > New IR makes the WPF one).
                var doc = new global::AnalysisStudio.DocIR(form.RTDirector);
                // dockPanel is private, so it is read by reflection to dock the document where
                // MainForm docks its own documents.
                doc.Show((WeifenLuo.WinFormsUI.Docking.DockPanel)typeof(MainForm).GetField("dockPanel", Any).GetValue(form));
                // Making the document active is what the Document menu handlers below act on.
                typeof(MainForm).GetProperty("ActiveDoc", Any).SetValue(form, doc);
                var axd = new global::AnalysisStudio.DocumentFileAXDIR();
                // A 4×4 height map with samples 0..15, giving the map view an image to offer for
                // the 3D view.
                axd.HeightMaps.Add(new Lorvovia.AXD.HeightMap { DataChannel = "height", Label = "Height", Units = "m", UnitPrefix = "u", TimeStamp = DateTime.Now,
                    Size = { X = 10, Y = 10 }, Resolution = { X = 4, Y = 4 }, Samples = Enumerable.Range(0, 16).Select(i => (float)i).ToArray() });
                var background = new AnalysisStudio.Document.Calibration.IRBackground { StartWavenumber = 1000, EndWavenumber = 1200, Table = new[] { 1.0, 1.0, 1.0 } };
                axd.Backgrounds.Add(background);
                // 3 data points × 4 samples matches the Deflection channel below: resolution 4×3,
                // holding 12 samples.
                var spectrum = new global::AnalysisStudio.IRSpectra { Label = "Spectrum 1", DataPoints = 3, SampleSize = 4, StartWavenumber = 1000, EndWavenumber = 1200, BackgroundID = background.ID };
                var window = new global::AnalysisStudio.IRSpectraCommon.SpectrumFrequencyWindowData { FrequencySearchLocation = 1e6, FrequencySearchWidth = 1e6 };
                spectrum.FreqWindowData = new Lorvovia.AXD.AXDCollection<global::AnalysisStudio.IRSpectraCommon.SpectrumFrequencyWindowData> { window };
                spectrum.FreqWindowMap = new Lorvovia.AXD.AXDCollection<global::AnalysisStudio.IRSpectraCommon.SpectrumFrequencyWindowData> { window, window, null }; // amplitude, frequency, peak
                spectrum.DataChannels.Add(new Lorvovia.AXD.HeightMap { DataChannel = "Deflection", Size = { X = 4, Y = 200 }, Resolution = { X = 4, Y = 3 },
                    Samples = Enumerable.Range(0, 12).Select(i => (float)i).ToArray() });
                // The FFT channel holds 2 bins per wavenumber, all zero.
                spectrum.DataChannels.Add(new Lorvovia.AXD.HeightMap { DataChannel = "DeflectionFFT", Size = { X = 2, Y = 200 }, Resolution = { X = 2, Y = 3 }, Samples = new float[6] });
                axd.Spectra.Add(spectrum);
                doc.LoadAXD(axd);
                var tree = (TreeView)typeof(global::AnalysisStudio.DocIR).GetField("m_tvSpectra", Any).GetValue(doc);
                // OnNodeMouseClick is protected, so it is invoked by reflection to act like a left
                // click that selects the spectrum node.
                typeof(TreeView).GetMethod("OnNodeMouseClick", Any).Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 5, 5) });
                Application.DoEvents();

                Assert.Equal(new[] { "ViewFormIRRawData: View cantilever ring" }, Click(form, "documentCantileverRingViewToolStripMenuItem_Click"));
                Assert.Equal(new[] { "ViewFormIRRawData: View cantilever ring" }, Click(form, "documentViewCantileverRingFFTToolStripMenuItem_Click"));
                Click(form, "documentCantileverRingExportToolStripMenuItem_Click", FileDialog(txt));
                // One row per sample and one column per wavenumber: sample i of wavenumber j holds
                // 4·j + i. So row 0 is 0, 4, 8 and row 3 is 3, 7, 11.
                Assert.Equal(new[] { "0\t4\t8", "1\t5\t9", "2\t6\t10", "3\t7\t11" }, File.ReadAllLines(txt));

                var spectra = (global::AnalysisStudio.IRDocSpectra)tree.Nodes[0].Tag;
                var before = spectra.Channels;
                // The channel parameters dialog is confirmed with its OK button.
                var seen = Click(form, "documentEditSelectedChannelCalculationToolStripMenuItem_Click", f =>
                    { All(f).OfType<Button>().First(b => b.Name == "m_btnOK").PerformClick(); return true; });
                Assert.Equal("ViewFormIRChannelParams", seen.Single().Split(':')[0]);
                // Confirming replaces the Channels collection with a new one holding the same
                // channel IDs in the same order.
                Assert.NotSame(before, spectra.Channels);
                Assert.Equal(before.Select(c => c.ID), spectra.Channels.Select(c => c.ID));

                // The map view sits inside doc.m_map, and its private field is reached by
                // reflection.
                var map = doc.m_map.GetType().GetField("m_map1", Any).GetValue(doc.m_map);
                map.GetType().GetProperty("SelectedDataType").SetValue(map, "height");
                ((ListView)map.GetType().GetField("m_lvMapImages", Any).GetValue(map)).Items[0].Selected = true; // the user picks the image
                // A dialog without an enabled Continue button makes the answer return false, and
                // Click closes it; the error box is handled this way.
                seen = Click(form, "threeDViewToolStripMenuItem_Click", f =>
                    { var go = All(f).OfType<Button>().FirstOrDefault(b => b.Name == "m_btnContinue" && b.Enabled); if (go != null) go.PerformClick(); return go != null; });
                // The active document's image is picked; Export3DForm hosts WPF, which Mono can't load: the handler says so.
                Assert.Equal(new[] { "FormHeightMapSelector: Select Images", "MessageBoxForm: 3D View Error" }, seen);

                // Dirty is cleared so Close does not ask to save the document.
                doc.Dirty = false;
                doc.Close();
                form.Close();
            }
        }
    }
}
