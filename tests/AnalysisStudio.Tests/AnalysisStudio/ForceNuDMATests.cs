/*
 * Runs force-curve and nuDMA acquisitions from the control panels after
 * InitializeTests.WithInitialized has started the program for an AFMPLUS system. Each acquisition
 * test checks the panel's layout and then the curves that arrive in a new Sweep document. It swaps
 * the configured channel list for two default channels, picks them in the panel's settings window,
 * and starts from the panel's tool strip. It then pumps events until ScanComplete fires or a
 * message box is recorded. The finally block unsubscribes, closes the document without a prompt
 * and restores the channel list, which is a static setting shared across the process. A last test
 * drives the dual plot meter's gain slider on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> Force curves and nuDMA from the program's start (Setup > Initialize on the IR6455 controller stand-in, stubs/CyAPI). </summary>
    public class ForceNuDMATests
    {
        /// <summary>
        /// Mode items live in the Control Panels submenu, among the Setup items that
        /// WithInitialized passes in.
        /// </summary>
        static IEnumerable<ToolStripMenuItem> Modes(IEnumerable<ToolStripMenuItem> setup) => setup.First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>();

        /// <summary>
        /// Single requires the name to occur exactly once anywhere beneath parent.
        /// </summary>
        static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Tool strip buttons are items, not controls, so the items of every ToolStrip in the tree
        /// are searched.
        /// </summary>
        static ToolStripItem Tool(Control parent, string name) => Descendants(parent).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripItem>()).First(i => i.Name == name);

        /// <summary>
        /// Yields the control itself first, then its descendants depth-first.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) => new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Descendants));

        static void Select(Control box, string signal)
        {
            var cb = (ComboBox)box;
            // Picks the first DataChannel item with a matching DataSignal; if nothing matches,
            // First throws.
            cb.SelectedItem = cb.Items.OfType<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == signal);
        }

        [Fact]
        public void ForceCurve_AcquireFromTheForcePanel_PutsTheApproachAndRetractIntoDocSweep()
        {
            InitializeTests.WithInitialized(SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                // Setup's channel list (a fresh configuration has none): deflection and height, as the program defines them
                var config = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                // The channels are copied into a list before being replaced, so finally can
                // restore them.
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                config.ChannelsList = new[] { "deflection", "height" }.Select(c => Lorvovia.Data.DefaultChannels.FromDataSignal(c, StringComparison.Ordinal)).ToList();
                Modes(setup).First(i => i.Name == "setupControlPanelsForceToolStripMenuItem").PerformClick();
                var panel = form.GetForceControls();
                InitializeTests.Pump(() => panel.Visible, Stopwatch.StartNew());
                Layout.AssertLaidOut(panel);
                // its columns of groups and its graph fit the width the control-panel window gives it: no scrolling sideways, a graph to read
                Assert.True(!panel.HorizontalScroll.Visible && panel.Controls.Cast<Control>().Where(c => c.Visible).All(c => c.Right <= panel.ClientSize.Width) && panel.Controls["m_graph"].Width >= 300, string.Join(" ", panel.Controls.Cast<Control>().Select(c => c.Name + c.Bounds)) + " in " + panel.ClientSize);
                // The document is created before the scan starts, and the curves are read back
                // from it afterwards.
                var doc = form.CreateNewSweepDocument();
                Find(panel, "m_tbZRange").Text = "1000 nm";
                Find(panel, "m_tbRate").Text = "2 Hz";
                Find(panel, "m_tbResolution").Text = "40";
                Tool(panel, "m_toolStripButtonSettings").PerformClick();
                // The settings button opens a separate window, found among the open forms; Single
                // fails if none or several are open.
                var settings = Application.OpenForms.OfType<AnalysisStudio.Force.ControlPanelForceSettings>().Single();
                Select(Find(settings, "m_cbChannel0"), "deflection");
                Select(Find(settings, "m_cbChannel1"), "height");
                settings.Hide();
                bool complete = false;
                ScanCompleteHandler onComplete = () => complete = true;
                form.RTDirector.Force.ScanComplete += onComplete;
                try
                {
                    Tool(panel, "m_btnAcquire").PerformClick();
                    // Stops waiting as soon as the scan completes or any message box is recorded,
                    // so a failure reports the boxes rather than just a timeout.
                    InitializeTests.Pump(() => complete || boxes.Any(), Stopwatch.StartNew(), 30);
                    Assert.True(complete, string.Join("\n", boxes));
                    Assert.Empty(boxes);
                    // an approach and a retract per channel: the swept height runs down 1000 nm and back up, the stand-in's deflection reads 0 V
                    var curves = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().ToList();
                    // Two channels, each with an approach and a retract, give 4 curves, each with
                    // 40 points as set by the resolution.
                    Assert.Equal(4, curves.Count);
                    Assert.All(curves, c => Assert.Equal(40, c.YData.Length));
                    // Takes the first and last point of each Height curve, rounded to 0.01. The
                    // approach runs from 1000 to 0 and the retract from 0 to 1000, matching the
                    // 1000 nm range.
                    var height = curves.Where(c => c.Name.StartsWith("Height")).Select(c => new[] { c.YData[0], c.YData[39] }.Select(v => Math.Round(v, 2))).ToList();
                    Assert.Equal(new[] { 1000.0, 0.0 }, height[0]);
                    Assert.Equal(new[] { 0.0, 1000.0 }, height[1]);
                }
                finally { form.RTDirector.Force.ScanComplete -= onComplete; doc.Dirty = false; doc.Close(); config.ChannelsList = saved; }
            });
        }

        [Fact]
        public void NuDMARamp_FromTheNuDMAPanel_PutsOnePointPerHeatingStepIntoDocSweep()
        {
            InitializeTests.WithInitialized(SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                var config = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                config.ChannelsList = new[] { "deflection", "vs" }.Select(c => Lorvovia.Data.DefaultChannels.FromDataSignal(c, StringComparison.Ordinal)).ToList();
                Modes(setup).First(i => i.Name == "setupControlPanelsNuDMAToolStripMenuItem").PerformClick();
                var panel = form.GetNuDMAControls();
                InitializeTests.Pump(() => panel.Visible, Stopwatch.StartNew());
                Layout.AssertLaidOut(panel);
                var graphs = panel.Controls.Find("m_graph", true).Cast<NationalInstruments.UI.WindowsForms.WaveformGraph>().ToList(); // the scope's and the meter's two
                Action whole = () =>
                {
                    foreach (var g in graphs) // plot areas of 44 px (as the IR panel meter's) and their y captions, centred on them, whole
                        using (var gr = g.CreateGraphics())
                            Assert.True(g.PlotAreaBounds.Height >= 44 && g.PlotAreaBounds.Top + (g.PlotAreaBounds.Height - gr.MeasureString(g.YAxes[0].Caption, g.Font).Width) / 2 >= 0, g.YAxes[0].Caption + " " + g.PlotAreaBounds);
                };
                whole();
                // Three graphs must be found: the scope's and the meter's two.
                Assert.Equal(3, graphs.Count);
                var reset = Find(panel, "m_btnReset"); // the meter's Reset at least its text's height (Mono laid it out 9 px tall)
                Assert.True(reset.Height >= reset.Font.Height, reset.Bounds.ToString());
                var scope = (Lorvovia.Controls.ControlTAGroupBox)Find(panel, "m_gbScope"); // collapsed to its header (Mono held it at its 176 px minimum)
                scope.Collapse();
                // When collapsed, the group box's height must equal its CollapseWidth.
                Assert.True(scope.Height == scope.CollapseWidth, scope.Bounds.ToString());
                scope.Expand();
                whole(); // the meter back under it (Mono's row took the 141 px asked, then the 176 expanded: 35 px more)
                var doc = form.CreateNewSweepDocument();
                ((RadioButton)Find(panel, "rbPointRes")).Checked = true;
                Find(panel, "m_tbCycleRate").Text = "20 Hz";
                Find(panel, "m_tbTA2Start").Text = "1 V";
                Find(panel, "m_tbTA2End").Text = "3 V";
                // From 1 V to 3 V in 0.5 V steps gives 5 points: 1, 1.5, 2, 2.5 and 3.
                Find(panel, "m_tbTA2PointResolution").Text = "0.5 V";
                Tool(panel, "m_toolStripButtonSettings").PerformClick();
                var settings = Application.OpenForms.OfType<AnalysisStudio.NuDMA.ControlPanelNuDMASettings>().Single();
                Select(Find(settings, "m_cbChannel1"), "vs");
                Select(Find(settings, "m_cbChannel2"), "deflection");
                settings.Hide();
                bool complete = false;
                ScanCompleteHandler onComplete = () => complete = true;
                form.RTDirector.NuDMA.ScanComplete += onComplete;
                try
                {
                    Tool(panel, "m_toolStripButtonRamp").PerformClick();
                    InitializeTests.Pump(() => complete || boxes.Any(), Stopwatch.StartNew(), 30);
                    Assert.True(complete, string.Join("\n", boxes));
                    var curves = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().ToList();
                    Assert.Empty(boxes);
                    // after the pre-ramps, a point per heating step from 1 V to 3 V: the probe voltage follows the heating waveform the program sent
                    Assert.True(curves[0].Name.StartsWith("Probe Voltage") && curves[1].Name.StartsWith("Deflection") && curves.Count == 2);
                    Assert.Equal(new[] { 1.0, 1.5, 2.0, 2.5, 3.0 }, curves[0].YData.Select(v => Math.Round(v, 2)));
                    // Both curves start their x axis at 1, the ramp's start voltage.
                    Assert.Equal(new[] { 1.0, 1.0 }, curves.Select(c => c.Start));
                }
                finally { form.RTDirector.NuDMA.ScanComplete -= onComplete; doc.Dirty = false; doc.Close(); config.ChannelsList = saved; }
            });
        }

        [Fact]
        public void ContactResonanceGain_MovedOnItsSlider_IsTheGainReportedToThePanel()
        {
            using (var meter = new AnalysisStudio.Controls.ControlDualPlotMeter())
            {
                double reported = 0;
                meter.GainChanged += gain => reported = gain;
                // The gain starts at 1, so a report of 4 can only come from the slider.
                meter.Gain = 1;
                var bar = (TrackBar)Find(meter, "m_trkGain");
                bar.Value = 4; // the user drags the slider to 4
                // Setting Value raises ValueChanged but not Scroll. OnScroll is invoked by
                // reflection to raise Scroll as a drag by the user would.
                typeof(TrackBar).GetMethod("OnScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
                Assert.Equal(4, reported);
                // The meter's Gain property must follow the slider, not only the event.
                Assert.Equal(4, meter.Gain);
            }
        }
    }
}
