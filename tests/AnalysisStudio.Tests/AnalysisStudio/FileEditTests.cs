/*
 * Exercises the main window's File, Edit, Analysis and export menus on real documents, acting only
 * through menu clicks as a user would. Start prepares the program and shows a MainForm. Click
 * finds a menu item at any depth and runs it inside Answer. Answer feeds each modal dialog the
 * click opens the next queued step and records what each dialog showed. SweepWithData creates a
 * Sweep document holding one captured curve, which most tests then save, export, edit or smooth.
 * Private fields and methods of the form and documents are reached by reflection using their exact
 * names, so renaming those members breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Sweep;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> File, Edit and export menus of the main window, on documents holding a captured sweep. </summary>
    public class FileEditTests
    {
        /// <summary>
        /// One temporary folder is shared by every test in the class; the GUID makes it unique per
        /// run.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "as-file-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Each step depends on the one before it: configuration folder, then a logger writing into
        /// it, then Program.Initialize, then the form registered as Program.TheMainForm and shown.
        /// DoEvents lets the form finish its first layout before any menu is clicked. The caller
        /// owns the returned form and disposes it with using.
        /// </summary>
        private static MainForm Start()
        {
            Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Directory.CreateDirectory(Dir);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            var form = new MainForm(new string[0]);
            Program.TheMainForm = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary> Clicks a menu item of the main window; the modal dialogs it opens are answered by 'steps' (see Answer). </summary>
        private static List<string> Click(MainForm form, string name, params Action<Form>[] steps)
        {
            // The lambda calls itself, so it is declared as null first and assigned afterwards. It
            // yields every item at every depth, each parent before its children.
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> items = null;
            items = c => c.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(items(i.DropDownItems)));
            form.MainMenuStrip.Invalidate(); // as opening the menu does: its items follow the active document
            // Single is used, so a name that is missing or that appears twice in the menu tree
            // fails the test.
            return Answer(() => items(form.MainMenuStrip.Items).Single(i => i.Name == name).PerformClick(), steps);
        }

        /// <summary>
        /// Depth-first list of every nested control, excluding c itself. It is used to reach
        /// labels, buttons and combo boxes inside dialogs.
        /// </summary>
        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary> Answers the modal dialogs the next action opens, one step per dialog; errors (message boxes) are recorded. </summary>
        private static List<string> Answer(Action act, params Action<Form>[] steps)
        {
            var seen = new List<string>();
            var queue = new Queue<Action<Form>>(steps);
            var shown = new HashSet<Form>();
            // A Windows Forms timer ticks through the message loop. A modal ShowDialog inside act
            // keeps pumping messages, so the ticks keep coming while act is blocked.
            var timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // At 200 ms per tick, 100 ticks give about 20 seconds. After that every modal form
                // is closed, so a stuck dialog cannot hang the test run.
                if (++ticks > 100) { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); return; }
                // The last visible modal form not yet handled is taken as the newest dialog. The
                // shown set gives each dialog exactly one step, even if it stays open across
                // several ticks.
                var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !shown.Contains(f));
                if (top == null) return;
                shown.Add(top);
                // A record is the type name, the caption and all label texts joined by '|'. For
                // forms with a private msgbox_text field, that text is appended as well. Tests
                // match records with StartsWith, such as "MessageBoxForm:Confirm Delete".
                seen.Add(top.GetType().Name + ":" + top.Text + ":" + string.Join("|", All(top).OfType<Label>().Select(l => l.Text)) + top.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(top));
                // The step is posted with BeginInvoke, so it runs after this tick returns, inside
                // the dialog's own loop. A dialog with no step left is closed, which for a file
                // dialog means cancelling it.
                if (queue.Count > 0) { var step = queue.Dequeue(); top.BeginInvoke((Action)(() => step(top))); }
                else top.Close();
            };
            timer.Start();
            // Stopping the timer in finally keeps it from answering a later action's dialogs if
            // act throws.
            try { act(); } finally { timer.Stop(); }
            // Lets posted steps and closes finish before the record list is returned.
            Application.DoEvents();
            return seen;
        }

        /// <summary> Types a file name into the (Mono) file dialog and presses its Save button. </summary>
        private static Action<Form> SaveAs(string path)
        {
            return f =>
            {
                // The editable combo box is the file name field; the first one with the DropDown
                // style is filled.
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Button captions may carry '&' mnemonic markers, which are removed before
                // comparing.
                All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
        }

        private static Action<Form> Press(string button)
        {
            // Matches a button either by control Name, such as m_btnOK, or by visible caption,
            // such as Yes.
            return f => All(f).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "") == button).PerformClick();
        }

        private static DocSweep SweepWithData(MainForm form, double[] y = null)
        {
            // Creating a new Sweep document must open no dialog or message box, so nothing may be
            // recorded.
            Assert.Empty(Click(form, "fileNewSweepToolStripMenuItem"));
            var doc = Assert.IsType<DocSweep>(form.ActiveDocument);
            var channel = new Lorvovia.Data.DataChannel("Deflection", "Deflection", "V");
            var p = new SweepParameters
            {
                SweepChannel = new ChannelDefinition("Z", "Z", "um", -10, 10), Start = 0, End = 1, Duration = TimeSpan.FromSeconds(1),
                AcqChannels = new List<Lorvovia.Data.DataChannel> { channel }, Resolution = 5, NumIterations = 1, TimeStamp = DateTime.Now
            };
            // the sweep manager hands a finished sweep to the active Sweep document this way
            var data = new SweepData { xChannel = p.SweepChannel, yChannel = channel, xStart = 0, xIncrement = 0.25, yData = y ?? new[] { 0.0, 8, 0, 8, 0 } };
            doc.CaptureSweepData(p, new[] { data });
            Application.DoEvents();
            return doc;
        }

        private static T Field<T>(object o, string name)
        {
            // GetField returns null for a wrong name, so that case throws here instead of
            // returning a default value.
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
        }

        private static List<DocAXD> Documents(MainForm form)
        {
            // Documents are listed from the private dock panel, not from the window's child
            // controls, and only the DocAXD ones are kept.
            return Field<WeifenLuo.WinFormsUI.Docking.DockPanel>(form, "dockPanel").Documents.OfType<DocAXD>().ToList();
        }

        private static void Close(MainForm form)
        {
            // Clearing Dirty on every document avoids the close prompt. Answer still closes any
            // dialog that appears anyway.
            foreach (var d in Documents(form)) d.Dirty = false; // no "save before closing?" box
            Answer(() => form.Close());
        }

        private static List<double[]> Curves(DocAXD doc)
        {
            // Returns the Data array of each 1-D plug-in data item in the document's order. Index
            // 0 is the captured curve; pasted copies and smoothing results come after it.
            return doc.GetAllPlugInData(false).OfType<Lorvovia.PlugIns.PlugInData1D>().Select(d => d.Data).ToList();
        }

        [Fact]
        public void NewDocuments_SweepSavedAsAxz_ClosedAndReopenedFromRecentFiles()
        {
            using (var form = Start())
            {
                // Each new-document command is checked to open its own document type without any
                // dialog.
                Assert.Empty(Click(form, "fileNewNanoIRToolStripMenuItem"));
                Assert.IsType<DocIR>(form.ActiveDocument);
                Assert.Empty(Click(form, "fileExportToSweepDocToolStripMenuItem")); // (no spectrum selected: an empty scan group)
                // After the export, the new Sweep document holds a single top-level node: the
                // group it received.
                Assert.Single(Field<TreeView>(Assert.IsType<DocSweep>(form.ActiveDocument), "m_dataTree").Nodes);
                Assert.Empty(Click(form, "fileNewTTMToolStripMenuItem"));
                Assert.IsType<AnalysisStudio.NanoTA.DocMap>(form.ActiveDocument);
                var doc = SweepWithData(form);

                string axz = Path.Combine(Dir, "sweep.axz");
                // Save As opens exactly one dialog, which SaveAs answers. The document then
                // carries the chosen path as its Text and is no longer dirty.
                Assert.Single(Click(form, "FileSaveAsToolStripMenuItem", SaveAs(axz))); // the file dialog only
                Assert.Equal(axz, doc.Text);
                Assert.False(doc.Dirty);
                Assert.Equal(new byte[] { 0x1f, 0x8b }, File.ReadAllBytes(axz).Take(2)); // gzip, as .axz is written

                Assert.Empty(Click(form, "FileCloseToolStripMenuItem"));
                // Closing disposes the document and removes it from the dock panel's list.
                Assert.True(doc.IsDisposed);
                Assert.DoesNotContain(doc, Documents(form));

                // The recent-files list is a submenu of a top-level menu. Its first entry is the
                // path just saved.
                var recent = (ToolStripMenuItem)form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(i => i.Name == "FileRecentFilesToolStripMenuItem").DropDownItems[0];
                Assert.Equal(axz, recent.Text);
                // Reopening from the recent list must raise no dialog. The reopened curve must
                // equal the captured y values, which shows the compressed file round-trips.
                Assert.Empty(Answer(recent.PerformClick));
                var opened = Assert.IsType<DocSweep>(form.ActiveDocument);
                Assert.Equal(axz, opened.Text);
                Assert.Equal(new[] { 0.0, 8, 0, 8, 0 }, Curves(opened).Single());
                Close(form);
            }
        }

        [Fact]
        public void SweepExportedToCsvTsvAndImage_AndItsPrintedPageDrawn()
        {
            using (var form = Start())
            {
                var doc = SweepWithData(form);
                string csv = Path.Combine(Dir, "sweep.csv"), tsv = Path.Combine(Dir, "sweep.txt"), png = Path.Combine(Dir, "sweep.png");
                // Export CSV opens two dialogs in turn: an options dialog confirmed with m_btnOK,
                // then the file dialog.
                Click(form, "fileExportCSVToolStripMenuItem", Press("m_btnOK"), SaveAs(csv));
                // The file has one header row, then one row per point pairing x with y, for
                // example "0.25,8". Numbers appear in shortest form, so 0 rather than 0.0.
                Assert.Equal(new[] { "Voltage,Deflection 1", "0,0", "0.25,8", "0.5,0", "0.75,8", "1,0" }, File.ReadAllLines(csv));
                Click(form, "fileExportTSVToolStripMenuItem", Press("m_btnOK"), SaveAs(tsv));
                // Index 2 is the second data row after the header, with its fields separated by a
                // tab.
                Assert.Equal("0.25\t8", File.ReadAllLines(tsv)[2]);
                Click(form, "fileExportImageToolStripMenuItem", Press("m_btnExport"), SaveAs(png));
                // The test only checks that a readable image larger than one pixel was written.
                using (var image = System.Drawing.Image.FromFile(png))
                    Assert.True(image.Width > 1 && image.Height > 1);

                // Print: Mono has no printer here ("No printers are installed."), so the page the menu's PrintPage handler draws goes to a bitmap.
                using (var page = new System.Drawing.Bitmap(400, 300))
                using (var g = System.Drawing.Graphics.FromImage(page))
                {
                    g.Clear(System.Drawing.Color.White);
                    // The margin bounds (10, 10, 380, 280) lie inside the 400 by 300 page. The
                    // private handler is then invoked by reflection with a null sender.
                    var args = new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(10, 10, 380, 280), new System.Drawing.Rectangle(0, 0, 400, 300), null);
                    typeof(MainForm).GetMethod("Document_PrintPage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, args });
                    // Every pixel inside the margins is scanned; at least one must differ from
                    // white, meaning something was drawn there.
                    Assert.Contains(Enumerable.Range(10, 380).SelectMany(x => Enumerable.Range(10, 280).Select(y => page.GetPixel(x, y).ToArgb())), c => c != System.Drawing.Color.White.ToArgb());
                }
                Close(form);
            }
        }

        [Fact]
        public void Edit_CursorCopyPasteFolderCutDelete_AndUndoRedoOfASmooth()
        {
            using (var form = Start())
            {
                var doc = SweepWithData(form);
                var tree = Field<TreeView>(doc, "m_dataTree");
                // SelectNode is looked up on the tree's runtime type and invoked by reflection.
                Action<TreeNode> select = n => tree.GetType().GetMethod("SelectNode").Invoke(tree, new object[] { n }); // as a click on the node
                // Node 0 is the scan group, and its first child is the captured curve.
                TreeNode group = tree.Nodes[0];

                select(group.Nodes[0]);
                // The cursor is added under the selected curve node, so that node gains exactly
                // one child.
                Assert.Empty(Click(form, "editInsertCursorToolStripMenuItem"));
                Assert.Single(group.Nodes[0].Nodes);
                Assert.Empty(Click(form, "editCopyToolStripMenuItem"));
                select(group);
                // Pasting onto the group adds a second curve whose data equals the first one.
                Assert.Empty(Click(form, "editPasteToolStripMenuItem"));
                Assert.Equal(2, group.Nodes.Count);
                Assert.Equal(Curves(doc)[0], Curves(doc)[1]);
                Assert.Empty(Click(form, "editInsertScanGroupToolStripMenuItem"));
                Assert.Equal(2, tree.Nodes.Count);
                select(group.Nodes[1]);
                // Cutting the pasted curve leaves the group with only its original curve.
                Assert.Empty(Click(form, "editCutToolStripMenuItem"));
                Assert.Single(group.Nodes);
                select(tree.Nodes[1]);
                // Delete asks for confirmation. The Yes step answers it, and the recorded message
                // box shows the prompt appeared.
                Assert.Contains(Click(form, "editDeleteToolStripMenuItem", Press("Yes")), a => a.StartsWith("MessageBoxForm:Confirm Delete"));
                Assert.Single(tree.Nodes);

                // Smooth adds a smoothed copy of the curve; undo takes it away, redo brings it back.
                select(group.Nodes[0]);
                Click(form, "analysisSmoothToolStripMenuItem", Press("m_btnAccept"));
                double[] smoothed = Curves(doc)[1];
                // The values match a three-point mean with the end values repeated. Index 1 is
                // (0+8+0)/3 = 8/3, index 2 is (8+0+8)/3 = 16/3, and index 0 is (0+0+8)/3 = 8/3.
                Assert.Equal(new[] { 8 / 3.0, 8 / 3.0, 16 / 3.0, 8 / 3.0, 8 / 3.0 }, smoothed);
                Assert.Empty(Click(form, "editUndoToolStripMenuItem"));
                Assert.Equal(new[] { new[] { 0.0, 8, 0, 8, 0 } }, Curves(doc));
                Assert.Empty(Click(form, "editRedoToolStripMenuItem"));
                // Both sides are rounded to 5 decimals, because 8/3 stored as a float differs from
                // the double after about 7 digits.
                Assert.Equal(smoothed.Select(v => Math.Round(v, 5)), Curves(doc)[1].Select(v => Math.Round(v, 5))); // the undo record keeps floats
                Close(form);
            }
        }

        /// <summary> Edit > Delete on the data grid: the selected first row is sliced off, the selected rows 2..5 are joined by a straight line. </summary>
        [Fact]
        public void DataGridDelete_FirstRowAndAMiddleRun_SlicedAndInterpolated()
        {
            using (var form = Start())
            {
                // Rows 3 and 4 hold the outlier 99s. Rows 1 and 6 (10 and 60) stay unselected and
                // serve as the line's anchors.
                var doc = SweepWithData(form, new[] { 0.0, 10, 20, 99, 99, 50, 60 });
                var tree = Field<TreeView>(doc, "m_dataTree");
                tree.GetType().GetMethod("SelectNode").Invoke(tree, new object[] { tree.Nodes[0].Nodes[0] });
                // Tab 1 shows the data grid for the selected curve.
                Field<TabControl>(doc, "m_tabControl").SelectedIndex = 1;
                var grid = Field<DataGridView>(doc, "m_dataGrid");
                grid.ClearSelection();
                // Column 1 holds the y values. Rows 0 and 2 to 5 are selected.
                foreach (int row in new[] { 0, 2, 3, 4, 5 }) grid[1, row].Selected = true;
                Assert.Empty(Click(form, "editDeleteToolStripMenuItem"));
                // Row 0 is removed at the edge. Rows 2 to 5 are refilled along the line from 10 to
                // 60, rising 10 per row: 20, 30, 40, 50. So 0, 10, 20, 99, 99, 50, 60 becomes 10,
                // 20, 30, 40, 50, 60.
                Assert.Equal(new[] { 10.0, 20, 30, 40, 50, 60 }, Curves(doc).Single());
                Close(form);
            }
        }

        [Fact]
        public void InsertFolder_OnANanoTADocument_AddsOneFolder()
        {
            using (var form = Start())
            {
                Assert.Empty(Click(form, "fileNewNanoTAToolStripMenuItem"));
                var doc = (AnalysisStudio.NanoTA.DocNanoTA)form.ActiveDocument;
                Assert.Empty(Click(form, "editInsertScanGroupToolStripMenuItem"));
                // The new folder must appear as exactly one node in the document's
                // ControlDataTree, which is found by its type name.
                Assert.Single(All(doc).OfType<TreeView>().Single(t => t.GetType().Name == "ControlDataTree").Nodes);
                Close(form);
            }
        }

        [Fact]
        public void SelectedMapExportedToGwyddion_AsAGsfFileHandedToTheProgramItsRegistryKeyNames()
        {
            // the Gwyddion the registry names here is a script that keeps a copy of the file it is handed
            Directory.CreateDirectory(Dir);
            string gwyddion = Path.Combine(Dir, "gwyddion.exe"), got = Path.Combine(Dir, "got.gsf");
            // The "executable" is a shell script that copies its first argument to got.gsf, so the
            // test can read what was handed over.
            File.WriteAllText(gwyddion, "#!/bin/sh\ncp \"$1\" \"" + got + "\"\n");
            // The script needs its execute bit set before the process start can run it.
            System.Diagnostics.Process.Start("chmod", "+x " + gwyddion).WaitForExit();
            // These keys map .gwy to a file type whose open command runs the script with the file
            // path as %1. The finally block removes them even if the test fails.
            using (var type = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".gwy")) type.SetValue("", "Gwyddion.TestFile");
            using (var open = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Gwyddion.TestFile\shell\open\command")) open.SetValue("", gwyddion + " \"%1\"");
            try
            {
                using (var form = Start())
                {
                    Assert.Empty(Click(form, "fileNewNanoTAToolStripMenuItem"));
                    var doc = (AnalysisStudio.NanoTA.DocNanoTA)form.ActiveDocument;
                    // The 4 by 3 map has 12 cells, filled with 0 to 11 so the data is not
                    // constant.
                    var map = new Lorvovia.Plot2D.PlotFactory2D().CreateHeightMap(4, 3, 2, 1.5f, 0, 0);
                    for (int i = 0; i < 12; i++) map.Data[i] = i;
                    doc.SetPlugInData(new Lorvovia.PlugIns.PlugInDataCollection(new[] { new Lorvovia.PlugIns.Analysis2D.PlugInData2D(map, false) { Name = "height", DataType = "Height" } }));
                    doc.ShowAFM = true;
                    // Every item of the first non-empty list view is selected, which marks the map
                    // as the one to export.
                    foreach (ListViewItem item in All(doc).OfType<ListView>().First(l => l.Items.Count > 0).Items) item.Selected = true;
                    Application.DoEvents();

                    Assert.Empty(Click(form, "fileExportGwyddionToolStripMenuItem"));
                    // Waits up to 100 × 50 ms, about 5 seconds, for the script to finish its copy.
                    for (int wait = 0; wait < 100 && !File.Exists(got); wait++) System.Threading.Thread.Sleep(50);
                    var gsf = File.ReadAllBytes(got);
                    // The header is the ASCII text before the first zero byte; the binary data
                    // follows that byte.
                    var header = System.Text.Encoding.ASCII.GetString(gsf, 0, Array.IndexOf(gsf, (byte)0));
                    Assert.StartsWith("Gwyddion Simple Field 1.0\n", header);
                    Assert.Contains("XRes=4\n", header);
                    Assert.Contains("YRes=3\n", header);
                    // the program deletes its temporary file 5 s on, on a pool thread: Mono aborts that thread at the host's exit and its error box stalls it
                    string temp = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Path.GetFileName(doc.Text)), ".gsf");
                    // Waits up to 200 × 50 ms, about 10 seconds, for that file to disappear.
                    for (int wait = 0; wait < 200 && File.Exists(temp); wait++) System.Threading.Thread.Sleep(50);
                    Assert.False(File.Exists(temp));
                    Close(form);
                }
            }
            finally
            {
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(".gwy", false);
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("Gwyddion.TestFile", false);
            }
        }
    }
}
