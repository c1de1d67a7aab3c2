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
        internal static void Menu(MainForm form, string name) // once the menu's update has enabled it
        {
            var item = Items(form.MainMenuStrip.Items).Single(i => i.Name == name);
            InitializeTests.Pump(() => { form.MainMenuStrip.Invalidate(); return item.Enabled; }, Stopwatch.StartNew(), 10); // as the pointer's redraw does
            item.PerformClick();
        }

        /// <summary> Takes WithInitialized's modal boxes for the tool T: each tick posts the next step to it (not while one runs: a box
        /// it opens comes in between); a step returning false runs again on the next tick. A file dialog is answered with 'file'.
        /// Once all steps ran, or after 90 s, the tool is left to the box closer. </summary>
        internal static Func<Form, bool> Steps<T>(string file, params Func<T, bool>[] steps) where T : Form
        {
            int i = 0;
            bool busy = false;
            var answered = new HashSet<Form>();
            var clock = Stopwatch.StartNew();
            Func<Form, bool> dialog = file == null ? null : ToolsTests.FileDialog(file);
            return f =>
            {
                if (dialog != null && f.GetType().Name == "DialogForm") // Mono's file dialog: answered once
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
            }, answer: answer); // a fresh StageIR.config: no sample-stage axis enabled, the tool's stage boxes stay disabled
        }

        [Fact]
        public void IRTimeWindow_ARingdownsDecay_FoundByItsWaveletTransform_SetsThePanelsTimeWindow()
        {
            double start = 0, width = 0;
            var answer = Steps<UtilityIRTimeWindow>(null, tool =>
            {
                if (!Field<Button>(tool, "buttonAccept").Enabled) return false; // the transform and its decay fit are done
                start = tool.WindowStart.Value;
                width = tool.WindowWidth.Value;
                Field<Button>(tool, "buttonAccept").PerformClick();
                return true;
            });
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                var nir = form.RTDirector.NanoIR;
                var panel = form.GetNanoIRControls();
                var laser = System.Threading.Tasks.Task.Run(() => nir.IRStartLaser(TimeSpan.FromSeconds(30), new System.Threading.ManualResetEvent(false)));
                InitializeTests.Pump(() => laser.IsCompleted, Stopwatch.StartNew(), 30); // the panel's plots take the sample rate
                double dt = 1e3 / nir.IR6455Config.SampleRateValue(); // ms
                // a cantilever ring-down as the co-averager hands it on: 300 kHz, decaying in 20 us
                var ring = Enumerable.Range(0, 2048).Select(i => Math.Sin(2 * Math.PI * 300 * i * dt) * Math.Exp(-i * dt / 0.02)).ToArray();
                typeof(ManagerRealTimeNanoIR).GetProperty("LastDeflectionRingdown").SetValue(nir, ring);
                Handler(panel, "btnTimeWindowConfig_Click");
                nir.IRStopLaser(true);
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.True(width > 10e-6 && width < 40e-6, "decay " + width + " s from " + start); // the ring's 20 us
                Assert.Equal(start, Field<Lorvovia.Metric.DataTextBox>(panel, "m_tbTimeDelay").Value);
                Assert.Equal(width, Field<Lorvovia.Metric.DataTextBox>(panel, "m_tbTimeWindow").Value);
            }, answer: answer);
        }

        [Fact]
        public void PulseTune_PulseRateSweptThroughTheSweepManager_EachChannelsPointsArrive_OKHandsTheRateToThePanel()
        {
            var counts = new List<int>();
            double rate = 0;
            string layout = null;
            var answer = Steps<AnalysisStudio.CantileverTune.UtilityPulseTune>(null,
                tool =>
                {
                    try { Layout.AssertLaidOut(tool); layout = ""; } catch (Exception e) { layout = e.Message; } // a step's assertion doesn't carry out
                    Field<Lorvovia.Metric.DataTextBox>(tool, "tbSweepDuration").Value = 1;
                    Field<Button>(tool, "btnAcquire").PerformClick();
                    return true;
                },
                tool =>
                {
                    if (!Field<System.Threading.WaitHandle>(tool, "m_asyncComplete").WaitOne(0)) return false;
                    counts.AddRange(Field<Dictionary<string, NationalInstruments.UI.WaveformPlot>>(tool, "m_plotList").Values.Select(p => p.GetYData().Length));
                    rate = tool.PulseRateKHz;
                    Field<Button>(tool, "btnOK").PerformClick();
                    return true;
                });
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                Menu(form, "laserPulseTuneToolStripMenuItem");
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.Equal("", layout);
                Assert.NotEmpty(counts);
                Assert.All(counts, n => Assert.True(n > 1, n + " points"));
                Assert.Equal(rate, form.GetNanoIRControls().GetPulseParams().PulseRate_kHz);
            }, answer: answer);
        }

        [Fact]
        public void PulseTune_ChirpSpectraTest_SweepsAroundTheRate_LeavesTheLaserAtTheTunedRate()
        {
            double[] points = null;
            double rate = 0;
            var shown = new Stopwatch();
            var answer = Steps<AnalysisStudio.CantileverTune.UtilityPulseTune>(null,
                tool =>
                {
                    if (Field<bool>(tool, "m_doSuspendUpdate")) return false; // until Shown has read the settings
                    Field<RadioButton>(tool, "rbAutoTuneChirp").Checked = true;
                    Field<CheckBox>(tool, "chkChanOverride").Checked = true; // the graph shows the tune's threshold signal
                    var channel = Field<ComboBox>(tool, "cbChan1");
                    channel.SelectedItem = channel.Items.OfType<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == "amplitude2");
                    shown.Start();
                    return true;
                },
                tool =>
                {
                    // a user's moment over the window before typing: the update Shown starts has by then set the laser to the rate shown
                    // and written its result back to the box (a rate put in at once, while it ran, was overwritten with 100 kHz)
                    if (shown.Elapsed < TimeSpan.FromSeconds(1)) return false;
                    NanoIRTests.Type(tool, "tbPulseRate", "200"); // kHz
                    return true;
                },
                tool =>
                {
                    if (Field<DirectorOfRealtimeManagement>(tool, "m_rtDirector").NanoIR.PulseRate != 200) return false; // the tool's update took it to the laser
                    Field<Button>(tool, "btnAutoTuneTestSpectra").PerformClick();
                    return true;
                },
                tool =>
                {
                    if (!Field<Button>(tool, "btnOK").Enabled || !Field<System.Threading.WaitHandle>(tool, "m_asyncComplete").WaitOne(0)) return false;
                    points = Field<Dictionary<string, NationalInstruments.UI.WaveformPlot>>(tool, "m_plotList")["amplitude2"].GetYData();
                    rate = tool.PulseRateKHz;
                    Field<Button>(tool, "btnOK").PerformClick();
                    return true;
                });
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                Menu(form, "laserPulseTuneToolStripMenuItem");
                Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                Assert.Equal(20, points.Length); // the sweep's points
                Assert.Equal(new[] { 200.0, 200.0 }, new[] { rate, form.RTDirector.NanoIR.PulseRate }); // a flat response: the rate it was centred on
            }, configure: () =>
            {
                ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource = ConfigFileIR6455.LaserPulse.Dac5; // the pulse source the retune requires
                ConfigFile<ConfigFileIR6455>.Serialize();
            }, answer: answer);
        }

        [Fact]
        public void TestPanel_FromTheToolsMenu_FitsTheScreenLaidOut_CloseClosesIt()
        {
            InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
            {
                Menu(form, "testPanelToolStripMenuItem"); // Tools > Show Test Panel...
                var panel = Application.OpenForms.OfType<AnalysisStudio.AFMPlus.TestPanel>().Single();
                InitializeTests.Pump(() => false, Stopwatch.StartNew(), 1);
                var close = Field<Button>(panel, "m_btnClose");
                Assert.True(Screen.PrimaryScreen.Bounds.Contains(panel.Bounds), panel.Bounds.ToString()); // was 538x1528, Close below the screen
                Field<Control>(panel, "tableLayoutPanel5").Visible = false; // the Digital In group's empty 0x0 table
                Layout.AssertLaidOut(panel);
                close.PerformClick();
                InitializeTests.Pump(() => panel.IsDisposed, Stopwatch.StartNew(), 5);
                Assert.True(panel.IsDisposed && boxes.Count == 0, string.Join("\n", boxes));
            }, configure: () =>
            {
                ConfigFile<ConfigFileHardware>.Config.AdminMode = true; // the menu shows the Test Panel in admin mode
                ConfigFile<ConfigFileHardware>.Serialize();
            });
        }

        [Fact]
        public void IROptimize_WinFormsScan_RastersTheSteeringAndFillsItsMap()
        {
            int points = 0;
            var answer = Steps<UtilityIROptimize>(null,
                tool =>
                {
                    Field<Lorvovia.Metric.DataTextBox>(tool, "m_tbResolution").Value = 3;
                    Field<Button>(tool, "m_btnCalibrate").PerformClick();
                    return true;
                },
                tool =>
                {
                    if (!Field<System.Threading.WaitHandle>(tool, "scanComplete").WaitOne(0)) return false;
                    points = Field<int>(tool, "m_curPt"); // co-averaged ring-downs taken, one per steering position
                    Field<Button>(tool, "m_btnCancel").PerformClick();
                    return true;
                });
            try
            {
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    Handler(form.GetNanoIRControls(), "m_btnOptimizeIRToolStripButton2_Click");
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    Assert.Equal(9, points); // 3 x 3
                }, configure: () =>
                {
                    ConfigFile<ConfigFileActuators>.Reload(); // the OAP's steering, on two analog outputs of the DAQ board
                    var oap = new[] { "OAPX", "OAPY" }.Select(n => new AnalysisStudio.Actuators.NIDAQmxAnalogOutput.AdjustmentAxis
                        { enabled = true, name = n, PhysicalChannel = "Dev1/ao" + (n == "OAPX" ? 0 : 1), MinVolts = -10, MaxVolts = 10, UmPerVoltAtTip = 10 });
                    ConfigFile<ConfigFileActuators>.Config.serializedActuators = ConfigFile<ConfigFileActuators>.Config.Actuators.Concat(oap).ToArray();
                    ConfigFile<ConfigFileActuators>.Serialize();
                }, answer: answer);
            }
            finally { ConfigFile<ConfigFileActuators>.Reload(); }
        }

        [Fact]
        public void IROptimize_BeamShapeIntegral_OfAFlatBeam_IsItsArea()
        {
            var flat = Enumerable.Range(0, 3).Select(_ => new[] { 1.0, 1, 1 }).ToArray(); // 3 x 3 samples over 3 x 3 um
            Assert.Equal(4.0, UtilityIROptimize.CalculateBeamShapeIntegral(flat, 3, 3), 9); // trapezoids over the 2 x 2 um between the samples
        }

        [Fact]
        public void IRBackground_Collected_SavedAsIrb_BecomesTheSystemsBackground()
        {
            string irb = Path.Combine(Path.GetTempPath(), "as-irtools-" + Guid.NewGuid().ToString("N") + ".irb");
            string layout = null;
            var answer = Steps<UtilityCollectIRBackground>(irb,
                tool =>
                {
                    try
                    {
                        Assert.True(tool.Width <= 1600 && tool.Height <= 1000, tool.Size.ToString()); // the tool fits a 1600x1000 screen
                        Layout.AssertLaidOut(tool);
                        layout = "";
                    }
                    catch (Exception ex) { layout = ex.Message; } // a step's fault doesn't carry its message out
                    NanoIRTests.Type(tool, "m_tbStartWavenumber", "1000"); // cm-1, as typed
                    NanoIRTests.Type(tool, "m_tbEndWavenumber", "1200");
                    Field<RadioButton>(tool, "m_rbSpectraPointRes").PerformClick();
                    NanoIRTests.Type(tool, "m_tbSpectraPointRes", "20");
                    Field<ComboBox>(tool, "cbCoaveragesLog2").SelectedIndex = 2; // 4 pulses a point
                    Field<Button>(tool, "m_btnAcquire").PerformClick();
                    return true;
                },
                tool =>
                {
                    if (!Field<Button>(tool, "m_btnSave").Enabled) return false;
                    Field<Button>(tool, "m_btnSave").PerformClick(); // its file dialog gets the .irb path
                    return true;
                });
            try
            {
                InitializeTests.WithInitialized(SystemConfig.NANOIR, (form, setup, status, boxes) =>
                {
                    Menu(form, "setupControlPanelsNanoIRToolStripMenuItem");
                    Menu(form, "toolsIRBackgroundNewToolStripMenuItem");
                    Assert.True(boxes.Count == 0, string.Join("\n", boxes));
                    Assert.Equal("", layout);
                    var saved = AnalysisStudio.Document.Calibration.IRBackground.Deserialize(irb);
                    Assert.Equal(new double[] { 1000, 1200, 11 }, new double[] { saved.StartWavenumber, saved.EndWavenumber, saved.Table.Length });
                    Assert.Equal(saved.Table, form.RTDirector.NanoIR.IRBackground.Table);
                    form.RTDirector.NanoIR.IRBackground = null;
                }, answer: answer);
            }
            finally { File.Delete(irb); }
        }

        [Fact]
        public void IRBackground_FlatDuplicated_StaysFlatWithItsScaleFactorUnderANewID()
        {
            // a hyperspectral document's background may be flat: DocIR smooths or correlates a Duplicate of it
            var flat = new AnalysisStudio.Document.Calibration.IRBackgroundFlat(2.5) { Table = new[] { 1.0, 2, 4 }, StartWavenumber = 1000, EndWavenumber = 1200 };
            var copy = flat.Duplicate();
            Assert.IsType<AnalysisStudio.Document.Calibration.IRBackgroundFlat>(copy);
            Assert.Equal(new[] { 2.5, 2.5, 2.5 }, new[] { 1000, 1150, 1300 }.Select(w => copy.Scale(w))); // not 1 / the table
            Assert.NotEqual(flat.ID, copy.ID);
        }
    }
}
