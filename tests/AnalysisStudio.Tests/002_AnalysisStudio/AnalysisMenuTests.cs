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
        static Action<Form> Act;
        static Timer Dialogs;

        static MainForm Start()
        {
            System.IO.Directory.CreateDirectory(Program.DefaultConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            Shown.Clear();
            Dialogs = new Timer { Interval = 50 };
            Dialogs.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (dialog == null) return;
                Shown.Add(dialog.Text);
                var act = Act;
                Act = null;
                act?.Invoke(dialog);
                if (dialog.Visible) dialog.DialogResult = DialogResult.OK;
            };
            Dialogs.Start();
            var form = new MainForm(new string[0]);
            Program.TheMainForm = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        // Clicks the menu item as the user does; act runs on the first modal form that comes up, before its OK.
        static void Click(MainForm form, string item, Action<Form> act = null)
        {
            Act = act;
            form.MainMenuStrip.Invalidate(); // as opening the menu repaints it: MainForm sets the items' states then
            Items(form.MainMenuStrip.Items).First(i => i.Name == item).PerformClick();
            Application.DoEvents();
        }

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
                var curve = new PlugInData1D(Enumerable.Range(0, 101).Select(i => 0.01 * i * i).ToArray(), 0, 10) { Name = "curve", DataType = "Deflection" };
                doc.AddPlugInData(new PlugInDataCollection(new PlugInData[] { curve }), tree.Nodes[0], new Lorvovia.AXD.Ramp { DataRate = "10 pt/s" }, new Lorvovia.AXD.Calibration(), null);
                tree.GetType().GetMethod("SelectAll").Invoke(tree, null);

                Click(form, "analysisDerivativeToolStripMenuItem");
                Assert.Equal(new[] { "Derivative" }, Shown); // the plug-in's dialog, no error box
                var result = (PlugInData1D)doc.GetPlugInData().Single();
                Assert.Equal(new[] { 2.0, 10, 18 }, new[] { result.Data[10], result.Data[50], result.Data[90] }.Select(v => Math.Round(v, 6)));
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
            }
            finally { Close(form, doc); }
        }
    }
}
