using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Xunit;

namespace AnalysisStudio.Tests.Analysis2D
{
    // The 2D plug-ins as the Analysis menu runs them: ShowDialog, the user acts in the dialog, then OK.
    public class Analysis2DTests
    {
        // z = f(column, row) on a 0..(n-1) um square map
        static PlugInData2D Map(int n, Func<int, int, double> f, string name = "a", string z = "V")
        {
            var data = Enumerable.Range(0, n).Select(c => Enumerable.Range(0, n).Select(r => f(c, r)).ToArray()).ToArray();
            return new PlugInData2D(data, "um", 0, n - 1, "um", 0, n - 1, z) { Name = name };
        }

        // Shows the plug-in's dialog, runs act on it once it is up, then presses OK.
        static DialogResult Dialog(PlugIn plugIn, Action<Form> act = null, params PlugInData[] input)
        {
            plugIn.Input = new PlugInDataCollection(input);
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                timer.Stop();
                try { act?.Invoke(form); } catch (Exception ex) { error = ex; }
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
            DialogResult result = plugIn.ShowDialog(null);
            timer.Dispose();
            if (error != null) throw error;
            return result;
        }

        static double[][] Z(PlugIn p, int i = 0) { return ((PlugInData2D)p.Output[i]).Data; }

        [Fact]
        public void PlaneFit_RemovesTheTilt_FittedOutsideTheMaskedRectangle()
        {
            // a tilted plane with a 5-high block on columns/rows 2..4; the block is masked out of the fit
            var plugIn = new PlugInPlaneFit();
            Dialog(plugIn, f => ((FormPlugInModify2D)f).m_ctrlHeightMap.m_map_AreaSelected(new PlotVertex(1.5f, 3.5f, 0), new PlotVertex(4.5f, 6.5f, 0)),
                Map(10, (c, r) => 0.5 * c + 0.25 * r + (c >= 2 && c <= 4 && r >= 3 && r <= 5 ? 5 : 0)));
            var z = Z(plugIn);
            Assert.Equal(0, z[8][1], 4);
            Assert.Equal(0, z[0][9], 4);
            Assert.Equal(5, z[3][4], 4);
        }
    }
}
