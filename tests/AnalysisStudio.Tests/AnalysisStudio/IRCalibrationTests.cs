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

        /// <summary> Started 'job' on a tool window once (true); true while it runs, until 'seconds' have passed: then the box closer closes it. </summary>
        private static bool Drive(Form tool, ref System.Diagnostics.Stopwatch clock, Action job, int seconds = 30)
        {
            if (clock == null) { clock = System.Diagnostics.Stopwatch.StartNew(); tool.BeginInvoke(job); }
            return clock.Elapsed < TimeSpan.FromSeconds(seconds);
        }

        private static ToolStripMenuItem MenuItem(MainForm form, string name) => (ToolStripMenuItem)typeof(MainForm).GetField(name, Any).GetValue(form);

        /// <summary> M13/M14 as the IR6455's tilt-mirror motors on axes 1 and 2 (align-laser positions 1000, 2000), in the test folder's
        /// actuators.config; the data channels of a new DataChannels.config; admin mode. </summary>
        private static void AddTiltMirrors()
        {
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
            ConfigFile<ConfigFileActuators>.Reload();
            var mirrors = new[] { "M13", "M14" }.Select((n, i) => new AnalysisStudio.Actuators.IR6455TiltMirror { enabled = true, name = n, strIndex = (i + 1).ToString(), GreenLaserPosition = 1000 * (i + 1) });
            ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(mirrors).ToArray();
            ConfigFile<ConfigFileActuators>.Serialize();
            ConfigFile<ConfigFileHardware>.Config.adminModeStr = "true"; // the service tools
            ConfigFile<ConfigFileHardware>.Serialize();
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
            bool backup = false, completed = false;
            string layout = null, coaverages = null;
            System.Diagnostics.Stopwatch started = null, built = null;
            Func<Form, bool> answer = f =>
            {
                if (f is UtilityCalibrateIRMirrors ucim)
                {
                    return Drive(ucim, ref started, () =>
                    {
                        try { Layout.AssertLaidOut(ucim); layout = ""; } catch (Exception e) { layout = e.Message; } // a job's assertion doesn't carry out
                        Field<ListBox>(ucim, "m_lbCalibrationPoints").SelectedIndex = 1; // 1200 cm-1
                        ucim.OptimalX = 0.25;
                        ucim.OptimalY = 0.75;
                        Field<Button>(ucim, "m_btnUpdate").PerformClick();
                        Field<Button>(ucim, "m_btnBuildDefaultTable").PerformClick();
                        Field<ListBox>(ucim, "m_lbCalibrationPoints").SelectedIndex = 3; // 2000 cm-1: Auto Scan (the meter's strategy), one scan
                        Field<Button>(ucim, "m_btnAutoScan").PerformClick();
                        InitializeTests.Pump(() => completed, System.Diagnostics.Stopwatch.StartNew(), 60);
                        coaverages = Field<ComboBox>(ucim, "m_cbOversample").Text; // the co-averages it set last (2^8 for the tip)
                        ucim.Close();
                    }, 90);
                }
                if (f is ActionFormBuildDefaultTableByOffset table) // the tip columns: align-laser position + offset
                {
                    return Drive(table, ref built, () =>
                    {
                        foreach (var name in new[] { "chkM13Power", "chkM14Power", "chkM20", "chkM30", "chkMREFX", "chkMREFY", "chkDisplayOnExecute" })
                            Field<CheckBox>(table, name).Checked = false;
                        Field<TextBox>(table, "tbM13TipOffset").Text = "100";
                        Field<TextBox>(table, "tbM14TipOffset").Text = "-100";
                        Field<Button>(table, "buttonExecute").PerformClick();
                    });
                }
                if (f.Text == "Completed") return completed = Press(f, "OK"); // the Auto Scan's end
                return f.Text == "Create backup?" && !backup && (backup = Press(f, "Yes"));
            };
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                MenuItem(form, "toolsIRMirrorCalibrateToolStripMenuItem").PerformClick(); // Tools > IR Calibration Tools > Calibrate Mirror Table...
                Assert.True(started != null && backup && built != null, string.Join("\n", boxes));
                Assert.Equal("", layout);
                Assert.True(completed && coaverages == "256x", coaverages + "\n" + string.Join("\n", boxes));
                // the default-table form reads every mirror's align-laser position: M20/M30 aren't on this bench, it says so and goes on
                Assert.True(boxes.All(b => b.StartsWith("Error Loading Green Positions")), string.Join("\n", boxes));
                var rows = File.ReadAllLines(Program.FilePath("MirrorCalibration.tbl")).Select(l => l.Split('\t').Select(double.Parse));
                var table = form.RTDirector.NanoIR.IRLaser.LaserCtrl.CalFile.Table; // the laser reads the file back
                Assert.Equal(rows, Enumerable.Range(0, 4).Select(i => table.Select(column => column[i])));
                Func<Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn, double[]> col = c => table[(int)c];
                Assert.Equal(new[] { 0.5, 0.25, 0.5 }, col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M13METER).Take(3)); // 1200 cm-1 updated
                Assert.Equal(new[] { 0.5, 0.75, 0.5 }, col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M14METER).Take(3));
                Assert.NotEqual(new[] { 0.5, 0.5 }, new[] { col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M13METER)[3], col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M14METER)[3] }); // 2000 cm-1 auto-scanned
                Assert.All(col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M13TIP), v => Assert.Equal(1100, v)); // the default table
                Assert.All(col(Lorvovia.IRLaserCtrl.ConfigFileMirrorCalibration.TableColumn.M14TIP), v => Assert.Equal(1900, v));
                Assert.Equal(3, Directory.GetFiles(Program.ConfigurationFolder, "MirrorCalibration*.tbl").Length); // and the backups of both
            }, configure: AddTiltMirrors, answer: answer);
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
        }

        [Fact]
        public void MotorTest_M13_StepsBackToItsHomeFlagBeforeAndAfterHoming_NoStepsLost()
        {
            string result = null;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            Func<Form, bool> answer = f =>
            {
                if (f is UtilityMotorTest test)
                {
                    var run = Field<Button>(test, "buttonTest");
                    if (result == null) { Field<ComboBox>(test, "m_dlMotor").SelectedIndex = 0; run.PerformClick(); result = ""; clock.Restart(); } // M13
                    else if (result != "" && run.Enabled || clock.Elapsed > TimeSpan.FromSeconds(30)) test.BeginInvoke((Action)test.Close); // its thread done (or stuck)
                    return true;
                }
                if (f.Text != "Test Results" || result != "") return false;
                result = (string)f.GetType().GetField("msgbox_text", Any).GetValue(f);
                return Press(f, "OK");
            };
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                MenuItem(form, "motorTestToolStripMenuItem").PerformClick(); // Tools > IR Calibration Tools > Motor Test...
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.Equal("No steps lost. Opto pulse detected at 0.", result);
                Assert.Equal(0, form.RTDirector.Actuators.M13.Position); // left on the flag's edge
            }, configure: AddTiltMirrors, answer: answer);
            ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Reload();
        }

        [Fact]
        public void MeshAttenuator_RebuiltTableSaved_TheClearCombinationAtFullPower()
        {
            System.Diagnostics.Stopwatch built = null;
            Func<Form, bool> answer = f => f is UtilityCalibrateMeshAttenuator mesh && Drive(mesh, ref built, () =>
            {
                Field<Button>(mesh, "buttonBuildTable").PerformClick();
                Field<Button>(mesh, "buttonSaveAndClose").PerformClick();
            });
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                MenuItem(form, "calibrateMeshAttenuatorToolStripMenuItem").PerformClick(); // Tools > IR Calibration Tools > Calibrate Mesh Attenuator...
                Assert.True(built != null && boxes.Count == 0, string.Join("\n", boxes));
                ConfigFile<ConfigFileIR6455>.Reload(); // as written
                var table = ConfigFile<ConfigFileIR6455>.Config.MeshAttenuator.PowerPositions;
                Assert.Equal(36, table.Length); // 6 x 6 positions
                Assert.Equal(new[] { 1.0 }, table.Select(p => p.Power).Where(p => p != 0));
            }, configure: () =>
            {
                ConfigFile<ConfigFileIR6455>.Config.EnableMeshAttenuator = true;
                ConfigFile<ConfigFileIR6455>.Config.MeshAttenuator = new MeshAttenuatorDescriptor { WheelMotors = new[] { "5", "6" }.Select(i =>
                    new AnalysisStudio.Actuators.IR6455PolarMotorParams { enabled = true, name = "Mesh Wheel " + i, strIndex = i }).ToArray(),
                    PowerPositions = new[] { new MeshConfig { Power = 1, WheelPositions = new[] { 0.0, 0.0 } } } }; // as installed: the clear position
                ConfigFile<ConfigFileIR6455>.Serialize();
            }, answer: answer);
        }

        [Fact]
        public void BeamProfile_SpotInMillivolts_ProfileAxisCaptionedInMicrovoltsAsPlotted()
        {
            // a 20 x 20 Gaussian spot over 19 x 19 um, in mV: SetData converts it to micro volts before profiling it
            var spot = Enumerable.Range(0, 20).Select(x => Enumerable.Range(0, 20).Select(y => Math.Exp(-((x - 9.5) * (x - 9.5) + (y - 9.5) * (y - 9.5)) / 20)).ToArray()).ToArray();
            using (var beam = new AnalysisStudio.Controls.BeamProfileForm())
            {
                beam.SetData(new Lorvovia.PlugIns.PlugInDataCollection { new Lorvovia.PlugIns.Analysis2D.PlugInData2D(spot, "um", 0, 19, "um", 0, 19, "mV") });
                var graph = Field<NationalInstruments.UI.WindowsForms.WaveformGraph>(beam, "m_profileGraph");
                Assert.Equal("(\u03bcV)", graph.YAxes[0].Caption); // DataUnit writes micro as the Greek small mu
            }
        }
    }
}
