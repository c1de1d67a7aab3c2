using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Mirage;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> mIRage jobs from the program's start: the mIRage panel and background tool on the IR6455 controller stand-in and the virtual laser. </summary>
    public class MirageTests
    {
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        [Fact]
        public void MiragePanel_StartIRThenStopIR_TheLaserEmitsThenStops()
        {
            InitializeTests.WithInitialized(SystemConfig.Mirage, (form, setup, status, boxes) =>
            {
                var panel = form.GetMirageControls();
                ILaserControl laser = form.RTDirector.NanoIR;
                Field<ToolStripButton>(panel, "btnStartIR").PerformClick();
                InitializeTests.Pump(() => laser.IsEmitting, Stopwatch.StartNew(), 30);
                Assert.True(laser.IsEmitting, string.Join("\n", boxes));
                Field<ToolStripButton>(panel, "btnStopIR").PerformClick();
                InitializeTests.Pump(() => !laser.IsEmitting, Stopwatch.StartNew(), 30);
                Assert.False(laser.IsEmitting);
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
            });
        }

        [Fact]
        public void MiragePanel_Acquire_SweptSpectrumFillsTheDocIR()
        {
            InitializeTests.WithInitialized(SystemConfig.Mirage, (form, setup, status, boxes) =>
            {
                var panel = form.GetMirageControls();
                var nir = form.RTDirector.NanoIR;
                nir.IRLaser.LaserCtrl.FocusOffsets.Add(new Lorvovia.IRLaserCtrl.IRLaserOffset(1500, 0, 0, 1, 1)); // as an IR optimize leaves one
                nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackground { fastIRSweepResolution = 10, fastIRSweepSpeed = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate };
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                Field<ToolStripButton>(panel, "btnAcquire").PerformClick();
                InitializeTests.Pump(() => doc.SelectedNodes.Any() && form.RTDirector.NanoIR.ArrayMode == false, Stopwatch.StartNew(), 60);
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                var spectrum = doc.SelectedNodes.Single();
                var plots = spectrum.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                doc.Dirty = false;
            });
        }

        [Fact]
        public void MirageBackground_Acquire_ProbeLaserBackgroundSavedAndReadBack()
        {
            InitializeTests.WithInitialized(SystemConfig.Mirage, (form, setup, status, boxes) =>
            {
                var tool = new UtilityCollectMirageBackground(form.RTDirector, form.GetMirageControls().Configuration); // Tools > IR Background > Collect
                try
                {
                    tool.Show(form);
                    Field<Button>(tool, "btnAcquire").PerformClick();
                    var save = Field<Button>(tool, "btnSave");
                    InitializeTests.Pump(() => save.Enabled, Stopwatch.StartNew(), 60);
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    string path = System.IO.Path.Combine(Program.ConfigurationFolder, "mirage.irb");
                    typeof(UtilityCollectMirageBackground).GetMethod("SaveBackground", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, new object[] { path });
                    var bkg = AnalysisStudio.Document.Calibration.IRBackground.Deserialize(path);
                    Assert.NotEmpty(bkg.Table);
                }
                finally { tool.Close(); }
            });
        }
    }
}
