using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalysisStudio;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> AFM jobs after Setup > Initialize on AFM+ (the IR6455 controller stand-in), through the control panels' own buttons. </summary>
    public class AFMTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void Scan_LinesReachTheChannelViews_FrameCompletes_StopStops()
        {
            InitializeTests.WithAFMPlus((form, setup, status, boxes) =>
            {
                var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls;
                var afm = form.RTDirector.AFM;
                var signals = new List<string>();
                bool frame = false;
                afm.ScanRxLine += (signal, line) => { lock (signals) signals.Add(signal); };
                afm.ScanFrameComplete += () => frame = true;
                // Setup's channel list (a fresh configuration has none): the height channel, as the program defines it
                var config = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                config.ChannelsList = new List<Lorvovia.Data.DataChannel> { Lorvovia.Data.DefaultChannels.FromDataSignal("height", StringComparison.InvariantCulture) };
                try
                {
                    var channels = Field<ComboBox>(afm.Inputs[0], "m_cbChannel");
                    channels.SelectedItem = channels.Items.Cast<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == "height");
                    afm.DoEnableZFeedback();
                    Field<ToolStripButton>(scan, "m_toolStripButtonScan").PerformClick();
                    InitializeTests.Pump(() => frame, Stopwatch.StartNew());
                    Assert.True(frame, string.Join("; ", boxes));
                    Field<ToolStripButton>(scan, "m_toolStripButtonStop").PerformClick();
                    Assert.False(afm.IsScanning);
                    var view = Application.OpenForms.OfType<MainFormMicroscope>().Single().InputViews[0];
                    Assert.Contains(view.DataSignal, signals);
                    Assert.Empty(boxes);
                }
                finally { config.ChannelsList = saved; }
            });
        }
    }
}
