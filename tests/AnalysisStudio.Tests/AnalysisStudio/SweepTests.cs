/*
 * Runs sweeps end to end from MainForm after Setup > Initialize. Each test fills the sweep or LCR
 * panel's text boxes, picks the acquired channel and starts the sweep. It then pumps the message
 * loop until the real-time director's Sweep raises ScanComplete and checks the single 1D plug-in
 * result in the new sweep document. WithHardware first adds a local ZIServer and a Zurich R data
 * channel to the hardware and channel configuration. The heating test instead swaps the channel
 * list for a vheat channel and restores it afterwards. A message box shown during a job ends any
 * wait early, and the tests assert that no box appeared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio;
using AnalysisStudio.Sweep;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Start.Sweep
{
    /// <summary> Sweeps from the program's start: the IR6455 controller (stubs/CyAPI) runs the sweep, the Zurich lock-in (stubs/ziAPI) streams its samples. </summary>
    public class SweepTests
    {
        /// <summary> The message boxes the program showed during a job (closed by InitializeTests' box closer). </summary>
        private static List<string> Boxes = new List<string>();

        /// <summary> Runs 'job' after Setup > Initialize (InitializeTests.WithInitialized) of 'system' on the IR6455 controller, with the lock-in
        /// at 127.0.0.1 and its demodulator 0 R as a data channel. </summary>
        private static void WithHardware(SystemConfig system, Action<MainForm, DirectorOfRealtimeManagement, DataChannel> job)
        {
            // The server stays alive for the whole initialize-and-job run, and its Port is read
            // back in configure to point the lock-in at it.
            using (var server = new ZIServer(0))
                InitializeTests.WithInitialized(system, (form, setup, status, boxes) =>
                {
                    // Points the shared field at this run's list, so WaitFor, which cannot see the
                    // lambda's parameters, stops as soon as a box appears.
                    Boxes = boxes;
                    Assert.Empty(boxes);
                    // Single relies on configure having added exactly one Zurich channel. The
                    // finally below clears Dirty on every open DocAXD so closing them does not ask
                    // to save.
                    try { job(form, form.RTDirector, ConfigFile<ConfigFileDataChannels>.Config.Channels.Single(c => c.IsZI)); }
                    finally { foreach (var doc in Application.OpenForms.OfType<DocAXD>().ToList()) { doc.Dirty = false; doc.Close(); } }
                    // Checked again after the job, so a box raised by the sweep or by closing the
                    // documents also fails the test.
                    Assert.Empty(boxes);
                }, configure: () =>
                {
                    // Serialized so the configuration file, and not just the in-memory copy, names
                    // the local server.
                    ConfigFile<ConfigFileHardware>.Config.ZurichConfig = new ZurichConnection { Hostname = "127.0.0.1", Port = (ushort)server.Port };
                    ConfigFile<ConfigFileHardware>.Serialize();
                    // Reloaded before the add, so the new channel joins the file's current channel
                    // list rather than an older in-memory one.
                    ConfigFile<ConfigFileDataChannels>.Reload();
                    // Demodulator 0's R output, the channel the Zurich tests select as the
                    // acquired signal.
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.Add(new DataChannel("//ZI/*/DEMODS/0/R", "Zurich R") { Units = "V" });
                    ConfigFile<ConfigFileDataChannels>.Serialize();
                });
        }

        /// <summary>
        /// Polls every 20 ms while pumping messages, until 'done' is true or a message box has
        /// appeared. It fails with 'what' once 30 s have passed. An appeared box returns without
        /// failing, and the callers' later assertions report it.
        /// </summary>
        private static void WaitFor(Func<bool> done, string what)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && Boxes.Count == 0)
            {
                Assert.True(DateTime.Now < end, what);
                // The wait runs on the UI thread, so messages must be pumped here; otherwise
                // anything posted to that thread would wait until the test returns.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ParameterSweep_FromTheSweepPanel_StreamsZurichSamplesIntoDocSweep()
        {
            WithHardware(SystemConfig.AFMPLUS, (form, rt, zr) =>
            {
                // Every streamed R sample is expected to read back this amplitude, as the
                // assertion on YData below checks.
                rt.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                var doc = form.CreateNewSweepDocument();
                var panel = form.GetSweepControls();
                // 0 V to 2 V at 4 V/s takes 0.5 s, and at 100 pts/s that gives the 50 points
                // asserted below.
                Find(panel, "m_tbStart").Text = "0 V";
                Find(panel, "m_tbEnd").Text = "2 V";
                Find(panel, "m_tbSweepRate").Text = "4 V/s";
                Find(panel, "m_tbDataRate").Text = "100 pts/s";
                ((ComboBox)Find(panel.SweepSettings, "m_cbChannel0")).SelectedItem = zr;
                bool complete = false;
                // Kept in a variable so the finally can unsubscribe this same delegate; otherwise
                // the handler would stay attached to the director's Sweep.
                ScanCompleteHandler onComplete = () => complete = true;
                rt.Sweep.ScanComplete += onComplete;
                try
                {
                    panel.StartSweep();
                    WaitFor(() => complete, "sweep did not complete");
                }
                finally { rt.Sweep.ScanComplete -= onComplete; }

                // Single requires the new sweep document to hold exactly one 1D result.
                var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                Assert.Equal(50, r.YData.Length);
                // Compared to 6 decimal places.
                Assert.All(r.YData, y => Assert.Equal(0.25, y, 6));
            });
        }

        [Fact]
        public void HeatingVoltageSweep_FromTheSweepPanel_TheAcquiredVheatFollowsTheSweep()
        {
            InitializeTests.WithInitialized(SystemConfig.AFMPLUS, (form, setup, status, boxes) =>
            {
                Boxes = boxes;
                var config = ConfigFile<ConfigFileDataChannels>.Config;
                var saved = config.Channels.Cast<DataChannel>().ToList();
                // With the list reduced to vheat, m_cbChannel0 offers that channel. 'saved'
                // restores the original list in the finally.
                config.ChannelsList = new List<DataChannel> { DefaultChannels.FromDataSignal("vheat", StringComparison.Ordinal) };
                var doc = form.CreateNewSweepDocument();
                try
                {
                    var panel = form.GetSweepControls();
                    var swept = (ComboBox)Find(panel, "m_cbSweepChannel");
                    // Matched exactly: the swept definition's signal is "VHeat", while the
                    // acquired channel's is "vheat".
                    swept.SelectedItem = swept.Items.Cast<ChannelDefinition>().Single(c => c.DataSignal == "VHeat");
                    // 1 V to 3 V at 4 V/s is 0.5 s, so 100 pts/s again gives 50 points. Rounded to
                    // two decimals, the readback must start at 1.0 and end at 3.0.
                    Find(panel, "m_tbStart").Text = "1 V";
                    Find(panel, "m_tbEnd").Text = "3 V";
                    Find(panel, "m_tbSweepRate").Text = "4 V/s";
                    Find(panel, "m_tbDataRate").Text = "100 pts/s";
                    var acquired = (ComboBox)Find(panel.SweepSettings, "m_cbChannel0");
                    acquired.SelectedItem = acquired.Items.Cast<DataChannel>().Single(c => c.DataSignal == "vheat");
                    bool complete = false;
                    ScanCompleteHandler onComplete = () => complete = true;
                    form.RTDirector.Sweep.ScanComplete += onComplete;
                    try
                    {
                        panel.StartSweep();
                        WaitFor(() => complete, "sweep did not complete");
                    }
                    finally { form.RTDirector.Sweep.ScanComplete -= onComplete; }
                    var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                    Assert.Equal(50, r.YData.Length); // the heating voltage the controller swept, read back on its vheat input
                    Assert.Equal(new[] { 1.0, 3.0 }, new[] { r.YData.First(), r.YData.Last() }.Select(v => Math.Round(v, 2)));
                    // Pairs each sample with the next, so the read-back voltage must rise strictly
                    // across the whole sweep.
                    Assert.True(r.YData.Zip(r.YData.Skip(1), (a, b) => b > a).All(up => up));
                    Assert.Empty(boxes);
                }
                finally { doc.Dirty = false; doc.Close(); config.ChannelsList = saved; }
            });
        }

        /// <summary>
        /// Searches all nested controls by name and demands exactly one match, so a missing or
        /// duplicated name fails.
        /// </summary>
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void LCRSweep_FromItsPanel_SweepsTheDriveFrequencyIntoDocSweep()
        {
            WithHardware(SystemConfig.AFMPLUS, (form, rt, zr) =>
            {
                var doc = form.CreateNewSweepDocument();
                var panel = form.GetLCRControls();
                // 100 kHz to 200 kHz at 200 kHz/s takes 0.5 s, and at 60 pts/s that gives the 30
                // points asserted below, starting at 100e3 Hz.
                Find(panel, "tbStart").Text = "100 kHz";
                Find(panel, "tbEnd").Text = "200 kHz";
                Find(panel, "tbSweepRate").Text = "200 kHz/s";
                Find(panel, "tbDataRate").Text = "60 pts/s";
                // The strip holding buttonSweep also holds buttonSettings, which opens the
                // separate LCR settings form where the acquired channel is chosen.
                var strip = Descendants(panel).OfType<ToolStrip>().First(t => t.Items.ContainsKey("buttonSweep"));
                strip.Items["buttonSettings"].PerformClick();
                var settings = Application.OpenForms.OfType<AnalysisStudio.LCR.ControlPanelLCRSettings>().Single();
                Layout.AssertLaidOut(settings);
                ((ComboBox)Find(settings, "m_cbChannel0")).SelectedItem = zr;
                // Hide leaves the settings form and its selection alive, unlike Close, which would
                // dispose it.
                settings.Hide();

                bool complete = false;
                ScanCompleteHandler onComplete = () => complete = true;
                rt.Sweep.ScanComplete += onComplete;
                try
                {
                    strip.Items["buttonSweep"].PerformClick();
                    WaitFor(() => complete, "LCR sweep did not complete");
                }
                finally { rt.Sweep.ScanComplete -= onComplete; }

                var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                Assert.Equal(30, r.YData.Length);
                Assert.Equal(100e3, r.Start, 3);
            });
        }

        /// <summary>
        /// Yields the control itself and then every nested control depth-first, so a ToolStrip at
        /// any depth within the panel is found.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c)
        {
            return new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
