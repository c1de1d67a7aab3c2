using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> nanoIR tools on an initialized nanoIR system (IR6455 controller stand-in, virtual laser), each opened as
    /// MainForm's menu or the IR control panel opens it and clicked through as a user would. </summary>
    public class IRToolsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
        private static void Handler(object o, string name) => o.GetType().GetMethod(name, Any).Invoke(o, new object[] { o, EventArgs.Empty });
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        private static void Menu(MainForm form, string name) => Items(form.MainMenuStrip.Items).Single(i => i.Name == name).PerformClick();

        /// <summary> Takes WithInitialized's modal boxes for the tool T: each tick posts the next step to it (not while one runs: a box
        /// it opens comes in between); a step returning false runs again on the next tick. A file dialog is answered with 'file'.
        /// Once all steps ran, or after 90 s, the tool is left to the box closer. </summary>
        private static Func<Form, bool> Steps<T>(string file, params Func<T, bool>[] steps) where T : Form
        {
            int i = 0;
            bool busy = false;
            var answered = new HashSet<Form>();
            var clock = Stopwatch.StartNew();
            Func<Form, bool> dialog = file == null ? null : ToolsTests.FileDialog(file);
            return f =>
            {
                if (dialog != null && f.GetType().Name.Contains("FileDialog")) // Mono's: answered once
                    return answered.Add(f) ? f.BeginInvoke((Action)(() => dialog(f))) != null : true;
                if (!(f is T)) return false;
                if (busy) return true;
                if (i == steps.Length || clock.Elapsed > TimeSpan.FromSeconds(90)) return false;
                busy = true;
                f.BeginInvoke((Action)(() => { try { if (steps[i]((T)f)) i++; } finally { busy = false; } }));
                return true;
            };
        }

        [Fact]
        public void IRSweep_M12SweptOverItsRange_APeakToPeakPointArrivesForEachPosition()
        {
            double[] points = null;
            var answer = Steps<UtilityIRSweep>(null,
                tool =>
                {
                    Field<ComboBox>(tool, "m_cbMirror").SelectedIndex = 0; // M12
                    Field<Lorvovia.Metric.DataTextBox>(tool, "m_tbStartValue").Value = 0;
                    Field<Lorvovia.Metric.DataTextBox>(tool, "m_tbEndValue").Value = 4;
                    Field<Lorvovia.Metric.DataTextBox>(tool, "m_tbResolution").Value = 1;
                    Field<Button>(tool, "m_btnAcquire").PerformClick();
                    return true;
                },
                tool =>
                {
                    if (!Field<Button>(tool, "m_btnAcquire").Enabled) return false;
                    points = Field<NationalInstruments.UI.WaveformPlot>(tool, "m_calPlot").GetYData();
                    Field<Button>(tool, "m_btnCancel").PerformClick();
                    return true;
                });
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                Menu(form, "toolsIRMirrorSweepToolStripMenuItem");
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.Equal(5, points.Length);
            }, configure: () =>
            {
                var stage = ConfigFileStage.Deserialize(Program.FilePath("StageIR.config")); // the sample stage's X and Y on the controller's motor axes
                stage.X = new AxisConfig { Type = "IR6455", strIndex = "1" };
                stage.Y = new AxisConfig { Type = "IR6455", strIndex = "2" };
                stage.strDefeatAutoInit = "true"; // not homed at the start: no question
                stage.Serialize();
            }, answer: answer);
        }
    }
}
