using System;
using System.Collections.Generic;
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
    /// <summary> Tools > IR Calibration Tools on an initialized nanoIR: the IR6455 controller stand-in drives the beam-path motors. </summary>
    public class IRCalibrationTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

        private static ToolStripMenuItem MenuItem(MainForm form, string name) => (ToolStripMenuItem)typeof(MainForm).GetField(name, Any).GetValue(form);

        /// <summary> M13/M14 as the IR6455's tilt-mirror motors on axes 1 and 2, in the test folder's actuators.config. </summary>
        private static void AddTiltMirrors()
        {
            ConfigFile<ConfigFileActuators>.Reload();
            var mirrors = new[] { "M13", "M14" }.Select((n, i) => new AnalysisStudio.Actuators.IR6455TiltMirror { enabled = true, name = n, strIndex = (i + 1).ToString() });
            ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(mirrors).ToArray();
            ConfigFile<ConfigFileActuators>.Serialize();
        }

        /// <summary> Clicks the first button whose text is one of 'texts' on a modal box; true if there was one. </summary>
        private static bool Press(Form box, params string[] texts)
        {
            var button = box.Controls.OfType<Button>().FirstOrDefault(b => texts.Contains(b.Text.Replace("&", "")));
            if (button == null) return false;
            box.BeginInvoke((Action)button.PerformClick);
            return true;
        }

        [Fact]
        public void MirrorTable_UpdateWithABackup_TableWrittenAndReadBackByTheLaser()
        {
            bool started = false, done = false;
            var questions = new List<string>();
            Func<Form, bool> answer = f =>
            {
                if (f is UtilityCalibrateIRMirrors ucim)
                {
                    if (started) return !done; // once updated: closed by the box closer
                    started = true;
                    ucim.BeginInvoke((Action)(() =>
                    {
                        Field<ListBox>(ucim, "m_lbCalibrationPoints").SelectedIndex = 1; // 1200 cm-1
                        ucim.OptimalX = 0.25;
                        ucim.OptimalY = 0.75;
                        Field<Button>(ucim, "m_btnUpdate").PerformClick();
                        done = true;
                    }));
                    return true;
                }
                if (f.Text == "Create backup?" && !questions.Contains(f.Text)) { questions.Add(f.Text); return Press(f, "Yes"); }
                return false;
            };
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                try { var u = new UtilityCalibrateIRMirrors(form.RTDirector); u.Show(); u.Close(); } catch (Exception ex) { File.WriteAllText("/tmp/mirror-ex.txt", ex.ToString()); }
                MenuItem(form, "toolsIRMirrorCalibrateToolStripMenuItem").PerformClick(); // Tools > IR Calibration Tools > Calibrate Mirror Table...
                Assert.True(done && questions.Count == 1, string.Join("\n", boxes));
                var rows = File.ReadAllLines(Program.FilePath("MirrorCalibration.tbl")).Select(l => l.Split('\t').Select(double.Parse).ToArray()).ToArray();
                Assert.Contains(0.25, rows[1]);
                Assert.Contains(0.75, rows[1]);
                Assert.All(rows[0].Skip(1), v => Assert.Equal(0.5, v));
                Assert.Equal(2, Directory.GetFiles(Program.ConfigurationFolder, "MirrorCalibration*.tbl").Length); // and its backup
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            }, configure: AddTiltMirrors, answer: answer);
        }
    }
}
