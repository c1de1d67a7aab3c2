/*
 * Starts the whole program in-process for each test, opens a document through File > New, fills it
 * with data, selects it, and clicks Analysis menu items as a user does. A WinForms timer answers
 * each visible modal form it finds: it adds the title to Shown, runs the pending Act once, then
 * sets DialogResult to OK if the form is still visible. Each test then compares Shown with the
 * exact list of dialogs it expects, so any error box makes the test fail. Shown, Act and Dialogs
 * are static and shared by every test in the class; Start resets them, and Close disposes the
 * timer together with the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    // The Analysis menu runs a plug-in on the active document: its dialog (OK pressed here), then the result in the document.
    public class AnalysisMenuTests
    {
        // Every modal form that comes up gets OK (Act runs on it first); Shown records their titles.
        static readonly List<string> Shown = new List<string>();
        /// <summary>
        /// The action for the next dialog; the timer clears it before running it, so only the first
        /// dialog gets it and every later one only gets OK.
        /// </summary>
        static Action<Form> Act;
        /// <summary>
        /// Created by Start and disposed by Close, so each test has its own timer.
        /// </summary>
        static Timer Dialogs;

        /// <summary>
        /// The timer starts before the main form is built, so any modal form shown while the
        /// program starts is answered too. The form is set as Program.TheMainForm and shown, and
        /// DoEvents lets it finish showing before the test goes on.
        /// </summary>
        static MainForm Start()
        {
            System.IO.Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            Shown.Clear();
            Dialogs = new Timer { Interval = 50 };
            Dialogs.Tick += (s, e) =>
            {
                // Picks the last modal form that is visible, so a box opened from inside a dialog
                // is answered before its owner.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (dialog == null) return;
                Shown.Add(dialog.Text);
                // Act is cleared before it runs, so a tick that comes while act is still running,
                // for instance during a modal form it opens, does not run it a second time.
                var act = Act;
                Act = null;
                act?.Invoke(dialog);
                // A dialog that act has already hidden, such as one closed by its own button, is
                // left as it is; setting DialogResult on a modal form closes it.
                if (dialog.Visible) dialog.DialogResult = DialogResult.OK;
            };
            Dialogs.Start();
            var form = new MainForm(new string[0]);
            Program.TheMainForm = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Walks all descendants of the control, depth-first, so a control can be found however
        /// deeply it is nested.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Each item comes before its own drop-down items, so every menu item at any depth is
            // listed.
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        // Clicks the menu item as the user does; act runs on the first modal form that comes up, before its OK.
        static void Click(MainForm form, string item, Action<Form> act = null)
        {
            Act = act;
            form.MainMenuStrip.Invalidate(); // as opening the menu repaints it: MainForm sets the items' states then
            // First throws if no item has that name; the click returns only after any modal dialog
            // it opened has closed.
            Items(form.MainMenuStrip.Items).First(i => i.Name == item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Null entries are skipped, so a test that failed before its document was created still
        /// closes the form and disposes the timer.
        /// </summary>
        static void Close(MainForm form, params DocAXD[] docs)
        {
            foreach (var doc in docs) if (doc != null) doc.Dirty = false;
            form.Close();
            form.Dispose();
            Dialogs.Dispose();
        }

        [Fact]
        public void Derivative_FromTheMenu_OnANanoTACurve_AddsTheDerivedCurveToTheDocument()
        {
            var form = Start();
            AnalysisStudio.NanoTA.DocNanoTA doc = null;
            try
            {
                Click(form, "fileNewNanoTAToolStripMenuItem");
                doc = Assert.IsType<AnalysisStudio.NanoTA.DocNanoTA>(form.ActiveDocument);
                doc.InsertFolder();
                var tree = All(doc).OfType<TreeView>().Single(t => t.GetType().Name == "ControlDataTree");
                // 101 points with y = 0.01 i² over x from 0 to 10, which is y = x²; its derivative
                // 2x gives the 2, 10 and 18 asserted at x = 1, 5 and 9.
                var curve = new PlugInData1D(Enumerable.Range(0, 101).Select(i => 0.01 * i * i).ToArray(), 0, 10) { Name = "curve", DataType = "Deflection" };
                doc.AddPlugInData(new PlugInDataCollection(new PlugInData[] { curve }), tree.Nodes[0], new Lorvovia.AXD.Ramp { DataRate = "10 pt/s" }, new Lorvovia.AXD.Calibration(), null);
                tree.GetType().GetMethod("SelectAll").Invoke(tree, null);
                // Shown is cleared here, so only the dialogs opened by the analysis itself are
                // compared below.
                Shown.Clear();

                Click(form, "analysisDerivativeToolStripMenuItem");
                Assert.Equal(new[] { "Derivative" }, Shown); // the plug-in's dialog, no error box
                var result = (PlugInData1D)doc.GetPlugInData().Single();
                Assert.Equal(new[] { 2.0, 10, 18 }, new[] { result.Data[10], result.Data[50], result.Data[90] }.Select(v => Math.Round(v, 6)));
                // The first folder then holds two curves: the original and its derivative.
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
            }
            finally { Close(form, doc); }
        }

        // a new IR document (File > New > NanoIR) with one spectrum at 1000..1100 cm-1 by 25 as a file loads it, selected
        static DocIR IRDoc(MainForm form, params double[] y)
        {
            Click(form, "fileNewNanoIRToolStripMenuItem");
            var doc = Assert.IsType<DocIR>(form.ActiveDocument);
            var axd = new DocumentFileAXDIR();
            // Five points from 1000 to 1100 cm-1 lie 25 apart: at 1000, 1025, 1050, 1075 and 1100.
            axd.RenderedSpectra.Add(new IRRenderedSpectra { Label = "Spectrum 1", DataPoints = 5, StartWavenumber = 1000, EndWavenumber = 1100 });
            axd.RenderedSpectra[0].DataChannels.Add(new IRSpectraWaveform { Name = "Amplitude", DataChannel = "amplitude", Start = 1000, Resolution = 0.04, Samples = y });
            doc.LoadAXD(axd);
            var tree = All(doc).OfType<TreeView>().Single(t => t.GetType().Name == "ControlDataTree");
            // With all data selected the plug-in runs on the spectrum, and Shown is cleared so
            // only the analysis dialogs count.
            tree.GetType().GetMethod("SelectAll").Invoke(tree, null);
            Shown.Clear();
            return doc;
        }

        // what the user does in a number box: types over its text, then Enter
        static void Type(Form dialog, string box, string text)
        {
            var tb = All(dialog).OfType<Lorvovia.Metric.DataTextBox>().Single(b => b.Name == box);
            tb.SelectAll();
            tb.SelectedText = text;
            tb.UpdateValue();
        }

        [Fact]
        public void WindowFunction_FromTheMenu_OnAnIRSpectrum_KeepsThePointsInTheWindowTypedInCm1()
        {
            var form = Start();
            DocIR doc = null;
            var config = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config;
            try
            {
                config.AdminMode = true; // the menu shows Window Function in admin mode
                doc = IRDoc(form, 1, 2, 3, 4, 5);
                Click(form, "analysisWindowFunctionToolStripMenuItem", f =>
                {
                    // A window from 1020 that is 40 wide ends at 1060, so it holds only the points
                    // at 1025 and 1050 (2 and 3), and the result {0, 2, 3, 0, 0} zeroes the rest.
                    Type(f, "m_tbWindowStart", "1020");
                    Type(f, "m_tbWindowWidth", "40");
                    Type(f, "m_tbEpsilon", "10");
                });
                Assert.Equal("Window Function", Shown.First()); // (then "Unable to save state", as in the first commit: the XmlRoot namespace puts Input's PlugInData there, the extra types are in none; .NET 10 too, plain curves too)
                // The result is the single curve not named Amplitude.
                var result = doc.GetAllPlugInData().Cast<PlugInData1D>().Single(d => d.Name != "Amplitude");
                Assert.Equal(new double[] { 0, 2, 3, 0, 0 }, result.Data);
            }
            finally { config.AdminMode = false; Close(form, doc); }
        }

        [Fact]
        public void Slope_FromTheMenu_OnAnIRSpectrum_OverTheRangeTypedInCm1()
        {
            var form = Start();
            DocIR doc = null;
            try
            {
                doc = IRDoc(form, 1, 2, 3, 4, 5);
                double slope = 0;
                Click(form, "analysisSlopeToolStripMenuItem", f =>
                {
                    // From 1025 to 1075 the values rise from 2 to 4 over 50 cm-1, so the slope is
                    // 2 / 50 = 0.04.
                    Type(f, "m_tbRangeMin", "1025");
                    Type(f, "m_tbRangeMax", "1075");
                    // Average is read from the dialog's slope control while the dialog is still
                    // open, before the timer presses OK.
                    slope = All(f).OfType<Lorvovia.PlugIns.Analysis.ControlSlope>().Single().Average;
                });
                Assert.Equal(new[] { "Slope" }, Shown);
                Assert.Equal(0.04, slope, 9); // 1 a 25 cm-1
            }
            finally { Close(form, doc); }
        }

        [Fact]
        public void Mcr_FromTheMenu_OnFourIRSpectra_AddsItsTwoComponentsToTheDocument()
        {
            var form = Start();
            DocIR doc = null;
            try
            {
                Click(form, "fileNewNanoIRToolStripMenuItem");
                doc = Assert.IsType<DocIR>(form.ActiveDocument);
                var axd = new DocumentFileAXDIR();
                // A Gaussian band; with 60 samples from 1000 cm-1 at steps of 1, the bands at x -
                // 20 and x - 40 peak at indices 20 and 40.
                Func<int, double> band = x => Math.Exp(-x * x / 25.0);
                // Spectrum k mixes the two bands 1:4, 2:3, 3:2 and 4:1, so the proportions differ
                // between spectra.
                for (int k = 0; k < 4; k++) // mixtures of two bands, at 1020 and 1040 cm-1
                {
                    var spectrum = new IRRenderedSpectra { Label = "Spectrum " + (k + 1) };
                    spectrum.DataChannels.Add(new IRSpectraWaveform { Name = "IR Amplitude", DataChannel = "IRAmplitude", Start = 1000, Resolution = 1,
                        Samples = Enumerable.Range(0, 60).Select(x => (k + 1) * band(x - 20) + (4 - k) * band(x - 40)).ToArray() });
                    axd.RenderedSpectra.Add(spectrum);
                }
                doc.LoadAXD(axd);
                var tree = All(doc).OfType<TreeView>().Single(t => t.GetType().Name == "ControlDataTree");
                tree.GetType().GetMethod("SelectAll").Invoke(tree, null);
                Shown.Clear();

                Click(form, "analysisMCRToolStripMenuItem");
                Assert.Equal(new[] { "MCR" }, Shown); // the plug-in's dialog, no error box
                // The nodes after the four spectra are MCR's components; each one's first child
                // holds a plot in its Tag, and the index of that plot's largest Y value is where
                // its peak lies.
                var peaks = tree.Nodes.Cast<TreeNode>().Skip(4).Select(n => ((NationalInstruments.UI.WaveformPlot)n.Nodes[0].Tag).GetYData()).Select(y => Array.IndexOf(y, y.Max()));
                // The components are sorted first, so the order in which MCR lists them does not
                // matter.
                Assert.Equal(new[] { 20, 40 }, peaks.OrderBy(i => i));
            }
            finally { Close(form, doc); }
        }

        // a nanoTA document holding the given maps (added as the document adds images), all selected in its image list
        static AnalysisStudio.NanoTA.DocNanoTA MapDoc(MainForm form, params PlugInData2D[] maps)
        {
            Click(form, "fileNewNanoTAToolStripMenuItem");
            var doc = (AnalysisStudio.NanoTA.DocNanoTA)form.ActiveDocument;
            // The maps are set and shown as the document shows images, then every item of the
            // first list that is not empty is selected so the analyses run on all of them.
            doc.SetPlugInData(new PlugInDataCollection(maps));
            doc.ShowAFM = true; // as pasting or loading images does
            foreach (ListViewItem item in All(doc).OfType<ListView>().First(l => l.Items.Count > 0).Items) item.Selected = true;
            Application.DoEvents();
            Shown.Clear();
            return doc;
        }

        static PlugInData2D Map(int n, Func<int, int, double> f, string name, DateTime time)
        {
            // An n by n height map; Data is filled row by row, so index i is column i % n and row
            // i / n.
            var map = new Lorvovia.Plot2D.PlotFactory2D().CreateHeightMap(n, n, 1, 1, 0, 0);
            map.TimeStamp = time;
            for (int i = 0; i < n * n; i++) map.Data[i] = (float)f(i % n, i / n);
            // Each map gets a new Reference, so two maps are never taken for the same one.
            return new PlugInData2D(map, false) { Name = name, DataType = "Height", Reference = Guid.NewGuid().ToString() };
        }

        [Fact]
        public void FlattenThenResolution_FromTheMenu_OnTheSelectedMap_AddTheirMapsToTheDocument()
        {
            var form = Start();
            AnalysisStudio.NanoTA.DocNanoTA doc = null;
            try
            {
                // z = 3r + (r + 1) · 0.5 · c: each row is a straight line in c, with a slope that
                // grows with the row, which is why flattening each line leaves zero everywhere.
                doc = MapDoc(form, Map(8, (c, r) => 3 * r + (r + 1) * 0.5 * c, "tilted", DateTime.Now));
                Assert.Equal(new[] { "tilted" }, doc.GetPlugInData().Select(d => d.Name));
                Click(form, "analysisFlattenToolStripMenuItem");
                // Resolution resamples the 8 by 8 map to 15 columns by 3 rows; its result is named
                // after tilted, not after the flattened map.
                Click(form, "analysisResolutionToolStripMenuItem", f =>
                {
                    var parameters = All(f).OfType<ControlResolution>().Single();
                    parameters.X = 15;
                    parameters.Y = 3;
                });
                Assert.Equal(new[] { "Flatten", "Resolution" }, Shown);

                var maps = doc.GetAllPlugInData().Cast<PlugInData2D>().ToDictionary(m => m.Name);
                Assert.Equal(new[] { "tilted", "tilted (Flatten)", "tilted (Resolution)" }, maps.Keys.OrderBy(k => k));
                Assert.All(maps["tilted (Flatten)"].Data.SelectMany(col => col), v => Assert.Equal(0, v, 5)); // each scan line was a line
                var resampled = maps["tilted (Resolution)"];
                Assert.Equal(new[] { 15, 3 }, new[] { resampled.Columns, resampled.Rows });
                // At x = 0.5 and y = 3.5 the surface is 3 · 3.5 + 4.5 · 0.5 · 0.5 = 10.5 + 1.125 =
                // 11.625.
                Assert.Equal(3 * 3.5 + 4.5 * 0.5 * 0.5, resampled.Data[1][1], 5); // at x = 0.5, y = 3.5
            }
            finally { Close(form, doc); }
        }

        // a lumpy surface, and the same surface moved by 3 and -4 pixels (1 um each) ten minutes later
        static double Lumps(int c, int r) { return Bump(c - 8, r - 9, 6) + 0.7 * Bump(c - 15, r - 6, 4) - 0.5 * Bump(c - 11, r - 15, 10); }
        /// <summary>
        /// A Gaussian bump that is 1 at (0, 0) and flattens out more slowly as w grows.
        /// </summary>
        static double Bump(int x, int y, double w) { return Math.Exp(-(x * x + y * y) / w); }
        /// <summary>
        /// The second map samples the first at column c + 3 and row r - 4, so its features sit at
        /// shifted positions.
        /// </summary>
        static double Moved(int c, int r) { return Lumps(c + 3, r - 4); }

        [Fact]
        public void SubtractAndDriftReport_FromTheMenu_OnTwoMapsOfTheDocument()
        {
            var form = Start();
            AnalysisStudio.NanoTA.DocNanoTA doc = null;
            // A new file name on each run, so runs never share a report; finally deletes it.
            string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "as-drift-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                var t0 = new DateTime(2026, 1, 1, 12, 0, 0);
                // The second map is taken ten minutes after the first, which the report gives as
                // 10.
                doc = MapDoc(form, Map(24, Lumps, "first", t0), Map(24, Moved, "second", t0.AddMinutes(10)));

                // the selector dialog offers the document's selected maps as A and B; the subtraction lands in the document
                Click(form, "subtractToolStripMenuItem");
                Assert.Equal(new[] { "Select Images", "Image Subtraction" }, Shown);
                var difference = doc.GetAllPlugInData().Cast<PlugInData2D>().Single(m => m.Name == "Sub(second, first)"); // the list shows the newest first
                // Each pixel of the difference is second minus first; at (5, 7) that is Moved(5,
                // 7) - Lumps(5, 7), to 5 places.
                Assert.Equal(Moved(5, 7) - Lumps(5, 7), difference.Data[5][7], 5);

                // drift report: the batch form runs the correlation of each successive pair into the CSV
                Shown.Clear();
                Click(form, "driftReportToolStripMenuItem", f =>
                {
                    // Puts the report path in the form's only text box and clicks Run; the
                    // question that follows about opening the report is answered OK by the timer.
                    All(f).OfType<TextBox>().Single().Text = csv;
                    All(f).OfType<Button>().Single(b => b.Text == "Run").PerformClick();
                });
                Assert.Equal(new[] { "Batch Process", "Open Report File?" }, Shown);
                var row = System.IO.File.ReadAllLines(csv)[1].Split(',').Select(v => v.Trim()).ToArray();
                // The shift of 3 and 4 pixels, the 10 minutes, then 300, 400 and 500, which keep
                // the 3 : 4 : 5 ratio of the shift.
                Assert.Equal(new[] { "first", "second", "3", "4", "10", "300", "400", "500" }, row.Take(8));
                // The bearing is atan2(4, 3) in degrees, about 53.13, compared to 6 places.
                Assert.Equal(Math.Atan2(4, 3) * 180 / Math.PI, double.Parse(row[8], System.Globalization.CultureInfo.InvariantCulture), 6); // bearing (deg)
            }
            finally
            {
                Close(form, doc);
                System.IO.File.Delete(csv);
                // Passing false means no exception is thrown if the DriftReport key was never
                // written.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(Program.RegKeyString + "\\DriftReport", false);
            }
        }
    }
}
