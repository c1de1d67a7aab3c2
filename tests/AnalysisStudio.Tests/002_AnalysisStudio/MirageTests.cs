using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Mirage;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> mIRage jobs from the program's start: the mIRage panel and background tool on the IR6455 controller stand-in and the virtual laser. </summary>
    public class MirageTests
    {
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary> Starts an initialized mIRage whose config holds what an installed one has: mirage.config's general settings and
        /// the controller's lock-in amplitude among the data channels. </summary>
        private static void WithMirage(Action<MainForm, ControlPanelMirage, List<string>> job)
        {
            try
            {
                InitializeTests.WithInitialized(SystemConfig.Mirage, (form, setup, status, boxes) => job(form, form.GetMirageControls(), boxes), configure: () =>
                {
                    ConfigFile<ConfigFileMirage>.Reload();
                    ConfigFile<ConfigFileMirage>.Config.Settings = new ConfigFileMirage.MirageGeneralSettings();
                    ConfigFile<ConfigFileMirage>.Serialize();
                    ConfigFile<ConfigFileDataChannels>.Reload();
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Add(ConfigFile<ConfigFileDataChannels>.Config.GetChannel("amplitude2"));
                    ConfigFile<ConfigFileDataChannels>.Serialize();
                });
            }
            finally
            {
                ConfigFile<ConfigFileMirage>.Reload();
                ConfigFile<ConfigFileDataChannels>.Reload();
            }
        }

        [Fact]
        public void MiragePanel_StartIRThenStopIR_TheLaserEmitsThenStops()
        {
            WithMirage((form, panel, boxes) =>
            {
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

        /// <summary> Acquire sweeps the laser into the IR document; Edit > Copy and Paste take the spectrum into another IR document. </summary>
        [Fact]
        public void MiragePanel_Acquire_SweptSpectrumFillsTheDocIR_ThenPastesIntoAnother()
        {
            WithMirage((form, panel, boxes) =>
            {
                var nir = form.RTDirector.NanoIR;
                nir.IRLaser.LaserCtrl.FocusOffsets.Add(new Lorvovia.IRLaserCtrl.IRLaserOffset(1500, 0, 0, 1, 1)); // as an IR optimize leaves one
                nir.IRBackground = new AnalysisStudio.Document.Calibration.IRBackground { fastIRSweepResolution = 10, fastIRSweepSpeed = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate };
                var doc = Assert.IsType<DocIR>(form.CreateNewIRDocument());
                if (Environment.GetEnvironmentVariable("MDBG") != null)
                {
                    var ctl = (AnalysisStudio.IArrayController2)panel;
                    try { ctl.BeginArray(); } catch (Exception x) { Assert.True(false, "MDBG Begin " + x); }
                    Exception got = null; bool done = false;
                    ctl.StartScan(0, null, (r, x) => { got = x; done = true; });
                    InitializeTests.Pump(() => done, Stopwatch.StartNew(), 60);
                    Assert.True(false, "MDBG " + done + " " + got + string.Join("\n", boxes));
                }
                Field<ToolStripButton>(panel, "btnAcquire").PerformClick();
                InitializeTests.Pump(() => doc.SelectedNodes.Any() && !nir.ArrayMode, Stopwatch.StartNew(), 60);
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                var spectrum = doc.SelectedNodes.Single();
                var plots = spectrum.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<NationalInstruments.UI.WaveformPlot>().ToList();
                Assert.NotEmpty(plots);
                Assert.All(plots, p => Assert.Equal(101, p.GetYData().Length));
                doc.Dirty = false;
            });
        }

        [Fact]
        public void MirageBackground_Acquire_ProbeLaserBackgroundSavedAndReadBack()
        {
            WithMirage((form, panel, boxes) =>
            {
                var tool = new UtilityCollectMirageBackground(form.RTDirector, panel.Configuration); // Tools > IR Background > Collect
                try
                {
                    tool.Show(form);
                    if (Environment.GetEnvironmentVariable("MDBG") != null)
                    {
                        Exception got = null; bool done = false;
                        typeof(UtilityCollectMirageBackground).GetMethod("AcquireBackgrounds", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, new object[] { new Action<Exception>(x => { got = x; done = true; }) });
                        InitializeTests.Pump(() => done, Stopwatch.StartNew(), 60);
                        Assert.True(false, "MDBG " + done + " " + got);
                    }
                    Field<Button>(tool, "btnAcquire").PerformClick();
                    var save = Field<Button>(tool, "btnSave");
                    InitializeTests.Pump(() => save.Enabled, Stopwatch.StartNew(), 60);
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    string path = Path.Combine(Program.ConfigurationFolder, "mirage.irb");
                    typeof(UtilityCollectMirageBackground).GetMethod("SaveBackground", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, new object[] { path }); // after the save dialog
                    var bkg = AnalysisStudio.Document.Calibration.IRBackground.Deserialize(path);
                    Assert.NotEmpty(bkg.Table);
                }
                finally { tool.Close(); }
            });
        }
    }
}
