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
        static IEnumerable<ToolStripMenuItem> Modes(IEnumerable<ToolStripMenuItem> setup) => setup.First(i => i.Name == "setupControlPanelsToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>();

        static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        static ToolStripItem Tool(Control parent, string name) => Descendants(parent).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripItem>()).First(i => i.Name == name);

        static IEnumerable<Control> Descendants(Control c) => new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Descendants));

        static void Select(Control box, string signal)
        {
            var cb = (ComboBox)box;
            cb.SelectedItem = cb.Items.OfType<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == signal);
        }

        [Fact]
        public void ForceCurve_AcquireFromTheForcePanel_PutsTheApproachAndRetractIntoDocSweep()
        {
            InitializeTests.WithInitialized(SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                // Setup's channel list (a fresh configuration has none): deflection and height, as the program defines them
                var config = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                config.ChannelsList = new[] { "deflection", "height" }.Select(c => Lorvovia.Data.DefaultChannels.FromDataSignal(c, StringComparison.Ordinal)).ToList();
                Modes(setup).First(i => i.Name == "setupControlPanelsForceToolStripMenuItem").PerformClick();
                var panel = form.GetForceControls();
                InitializeTests.Pump(() => panel.Visible, Stopwatch.StartNew());
                var doc = form.CreateNewSweepDocument();
                Find(panel, "m_tbZRange").Text = "1000 nm";
                Find(panel, "m_tbRate").Text = "2 Hz";
                Find(panel, "m_tbResolution").Text = "40";
                Tool(panel, "m_toolStripButtonSettings").PerformClick();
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
                    InitializeTests.Pump(() => complete || boxes.Any(), Stopwatch.StartNew(), 30);
                    Assert.True(complete, string.Join("\n", boxes));
                    Assert.Empty(boxes);
                    // an approach and a retract per channel: the swept height runs down 1000 nm and back up, the stand-in's deflection reads 0 V
                    var curves = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().ToList();
                    Assert.Equal(4, curves.Count);
                    Assert.All(curves, c => Assert.Equal(40, c.YData.Length));
                    var height = curves.Where(c => c.Name.StartsWith("Height")).Select(c => new[] { c.YData[0], c.YData[39] }.Select(v => Math.Round(v, 2))).ToList();
                    Assert.Equal(new[] { 1000.0, 0.0 }, height[0]);
                    Assert.Equal(new[] { 0.0, 1000.0 }, height[1]);
                }
                finally { form.RTDirector.Force.ScanComplete -= onComplete; doc.Dirty = false; doc.Close(); config.ChannelsList = saved; }
            });
        }
    }
}
