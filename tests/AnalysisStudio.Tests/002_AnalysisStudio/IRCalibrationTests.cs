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

        /// <summary> M13/M14 as the IR6455's tilt-mirror motors on axes 1 and 2, in the test folder's actuators.config; its data channels
        /// (an installed system's DataChannels.config lists them). </summary>
        private static void AddTiltMirrors()
        {
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.ChannelsList = Lorvovia.Data.DefaultChannels.Items;
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Serialize();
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
            bool started = false, backup = false;
            Func<Form, bool> answer = f =>
            {
                if (f is UtilityCalibrateIRMirrors ucim)
                {
                    if (!started) ucim.BeginInvoke((Action)(() =>
                    {
                        Field<ListBox>(ucim, "m_lbCalibrationPoints").SelectedIndex = 1; // 1200 cm-1
                        ucim.OptimalX = 0.25;
                        ucim.OptimalY = 0.75;
                        Field<Button>(ucim, "m_btnUpdate").PerformClick();
                        ucim.Close();
                    }));
                    return started = true;
                }
                return f.Text == "Create backup?" && !backup && (backup = Press(f, "Yes"));
            };
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                MenuItem(form, "toolsIRMirrorCalibrateToolStripMenuItem").PerformClick(); // Tools > IR Calibration Tools > Calibrate Mirror Table...
                Assert.True(started && backup && boxes.Count == 0, string.Join("\n", boxes));
                var rows = File.ReadAllLines(Program.FilePath("MirrorCalibration.tbl")).Select(l => l.Split('\t').Select(double.Parse).ToArray()).ToArray();
                Assert.Equal(new[] { 0.25, 0.75 }, rows[1].Skip(1).Where(v => v != 0.5).Distinct());
                Assert.All(rows[0].Skip(1), v => Assert.Equal(0.5, v));
                Assert.Equal(rows[1], form.RTDirector.NanoIR.IRLaser.LaserCtrl.CalFile.Table.Select(column => column[1])); // the laser reads it back
                Assert.Equal(2, Directory.GetFiles(Program.ConfigurationFolder, "MirrorCalibration*.tbl").Length); // and its backup
            }, configure: AddTiltMirrors, answer: answer);
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
        }
    }
}
