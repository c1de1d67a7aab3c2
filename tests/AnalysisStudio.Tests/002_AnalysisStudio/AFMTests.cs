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
        public void Scan_LinesReachTheChannelViews_FrameCompletes_StopStops_CaptureMakesAnAFMImageInTheDocument()
        {
            InitializeTests.WithAFMPlus((form, setup, status, boxes) =>
            {
                var scan = Application.OpenForms.OfType<MainFormControlPanel>().Single().AFMScanControls;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "1\n");
                var afm = form.RTDirector.AFM;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "2\n");
                var signals = new List<string>();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "3\n");
                bool frame = false;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "4\n");
                afm.ScanRxLine += (signal, line) => { lock (signals) signals.Add(signal); };
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "5\n");
                afm.ScanFrameComplete += () => frame = true;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "6\n");
                // Setup's channel list (a fresh configuration has none): the height channel, as the program defines it
                var config = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "7\n");
                var saved = config.Channels.Cast<Lorvovia.Data.DataChannel>().ToList();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "8\n");
                config.ChannelsList = new List<Lorvovia.Data.DataChannel> { Lorvovia.Data.DefaultChannels.FromDataSignal("height", StringComparison.InvariantCulture) };
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "9\n");
                try
                {
                var channels = Field<ComboBox>(afm.Inputs[0], "m_cbChannel");
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "10\n");
                channels.SelectedItem = channels.Items.Cast<Lorvovia.Data.DataChannel>().First(c => c.DataSignal == "height");
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "11\n");
                afm.DoEnableZFeedback();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "12\n");
                Field<ToolStripButton>(scan, "m_toolStripButtonScan").PerformClick();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "13\n");
                InitializeTests.Pump(() => frame, Stopwatch.StartNew());
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "14\n");
                Assert.True(frame, string.Join("; ", boxes));
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "15\n");
                Field<ToolStripButton>(scan, "m_toolStripButtonStop").PerformClick();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "16\n");
                Assert.False(afm.IsScanning);
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "17\n");
                var view = Application.OpenForms.OfType<MainFormMicroscope>().Single().InputViews[0];
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "18\n");
                Assert.Contains(view.DataSignal, signals);
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "19\n");

                Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> items = null;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "20\n");
                items = c => c.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(items(i.DropDownItems)));
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "21\n");
                items(form.MainMenuStrip.Items).Single(i => i.Name == "fileNewNanoIRToolStripMenuItem").PerformClick();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "22\n");
                var doc = form.ActiveDocument;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "23\n");
                Field<ToolStripButton>(Application.OpenForms.OfType<MainFormMicroscope>().Single(), "afmCaptureToolStripButton").PerformClick();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "24\n");
                InitializeTests.Pump(() => doc.Dirty, Stopwatch.StartNew());
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "25\n");
                Assert.True(doc.Dirty, string.Join("; ", boxes));
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "26\n");
                Assert.Empty(boxes);
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "27\n");
                doc.Dirty = false;
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "28\n");
                doc.Close();
                System.IO.File.AppendAllText("/tmp/afm-trace.txt", "29\n");
                }
                finally { config.ChannelsList = saved; }
            });
        }
    }
}
