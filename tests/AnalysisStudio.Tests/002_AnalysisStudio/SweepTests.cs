using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// <summary> The first message box the program showed during a job (closed by the watchdog), else null. </summary>
        private static string Message;

        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "as-sweep-tests-" + Guid.NewGuid().ToString("N"));

        static SweepTests()
        {
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory(Program.DefaultConfigurationFolder); // the logger's config lives there, as Program.Main makes it
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
        }

        /// <summary> Runs 'job' after Setup > Initialize (MainForm's menu) of 'system' on the IR6455 controller, with the lock-in at 127.0.0.1 and its
        /// demodulator 0 R as a data channel; then deinitializes, closes all and gives back the configuration folder. </summary>
        private static void WithHardware(SystemConfig system, Action<MainForm, DirectorOfRealtimeManagement, DataChannel> job)
        {
            string oldFolder = Program.ConfigurationFolder;
            using (var server = new ZIServer(0))
            {
                Program.Initialize();
                if (string.IsNullOrEmpty(oldFolder)) oldFolder = Program.ConfigurationFolder;
                Program.ConfigurationFolder = Folder;   // after Initialize, which sets it from the registry
                ConfigFile<ConfigFileHardware>.Reload();
                ConfigFile<ConfigFileHardware>.Config.System = system;
                ConfigFile<ConfigFileHardware>.Config.AcqMode = DirectorOfRealtimeManagement.AcqMode.AFM;   // as a system set up before keeps them
                ConfigFile<ConfigFileHardware>.Config.AFMMode = AnalysisStudio.AFM.AFMMode.Contact;
                ConfigFile<ConfigFileHardware>.Config.ZurichConfig = new ZurichConnection { Hostname = "127.0.0.1", Port = (ushort)server.Port };
                ConfigFile<ConfigFileHardware>.Serialize();
                ConfigFile<ConfigFileDataChannels>.Reload();
                var channels = ConfigFile<ConfigFileDataChannels>.Config.Channels;
                channels.RemoveAll(c => c.DataSignal == "//ZI/*/DEMODS/0/R");
                channels.Add(new DataChannel("//ZI/*/DEMODS/0/R", "Zurich R") { Units = "V" });
                ConfigFile<ConfigFileDataChannels>.Serialize();

                var form = new MainForm(new string[0]);
                Program.TheMainForm = form;
                Message = null;
                var watchdog = new System.Windows.Forms.Timer { Interval = 200 };
                watchdog.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Message = Message ?? box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                        box.Close();
                    }
                };
                var setup = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup").DropDownItems.OfType<ToolStripMenuItem>();
                try
                {
                    watchdog.Start();
                    form.Show();
                    Application.DoEvents();
                    var status = (ToolStripStatusLabel)typeof(MainForm).GetField("m_initStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    setup.First(i => i.Name == "setupInitializeToolStripMenuItem").PerformClick();
                    WaitFor(() => status.Text == "Idle" && form.Enabled, "Setup > Initialize did not finish");
                    Assert.Null(Message);
                    job(form, form.RTDirector, ConfigFile<ConfigFileDataChannels>.Config.Channels.Single(c => c.IsZI));
                    Assert.Null(Message);
                }
                finally
                {
                    setup.First(i => i.Name == "setupDeinitializeToolStripMenuItem").PerformClick();
                    Application.DoEvents();
                    watchdog.Stop();
                    foreach (var doc in Application.OpenForms.OfType<DocAXD>().ToList()) { doc.Dirty = false; doc.Close(); }
                    form.Close();
                    form.Dispose();
                    ConfigFile<ConfigFileHardware>.Config.ZurichConfig = null;      // nothing of this job reaches another folder's files
                    ConfigFile<ConfigFileDataChannels>.Config.Channels.RemoveAll(c => c.IsZI);
                    Program.ConfigurationFolder = oldFolder;
                    ConfigFile<ConfigFileHardware>.Reload();
                    ConfigFile<ConfigFileDataChannels>.Reload();
                }
            }
        }

        private static void WaitFor(Func<bool> done, string what)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && Message == null)
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ParameterSweep_FromTheSweepPanel_StreamsZurichSamplesIntoDocSweep()
        {
            WithHardware(SystemConfig.AFMPLUS, (form, rt, zr) =>
            {
                rt.Hardware.MeterZI.SetValueD("/dev1234/sigouts/0/amplitudes/0", 0.25);
                var doc = form.CreateNewSweepDocument();
                var panel = form.GetSweepControls();
                Find(panel, "m_tbStart").Text = "0 V";
                Find(panel, "m_tbEnd").Text = "2 V";
                Find(panel, "m_tbSweepRate").Text = "4 V/s";
                Find(panel, "m_tbDataRate").Text = "100 pts/s";
                ((ComboBox)Find(panel.SweepSettings, "m_cbChannel0")).SelectedItem = zr;
                bool complete = false;
                ScanCompleteHandler onComplete = () => complete = true;
                rt.Sweep.ScanComplete += onComplete;
                try
                {
                    panel.StartSweep();
                    WaitFor(() => complete, "sweep did not complete");
                }
                finally { rt.Sweep.ScanComplete -= onComplete; }

                var r = doc.GetAllPlugInData().OfType<Lorvovia.PlugIns.PlugInData1D>().Single();
                Assert.Equal(50, r.YData.Length);
                Assert.All(r.YData, y => Assert.Equal(0.25, y, 6));
            });
        }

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
                Find(panel, "tbStart").Text = "100 kHz";
                Find(panel, "tbEnd").Text = "200 kHz";
                Find(panel, "tbSweepRate").Text = "200 kHz/s";
                Find(panel, "tbDataRate").Text = "60 pts/s";
                var strip = Descendants(panel).OfType<ToolStrip>().First(t => t.Items.ContainsKey("buttonSweep"));
                strip.Items["buttonSettings"].PerformClick();
                var settings = Application.OpenForms.OfType<AnalysisStudio.LCR.ControlPanelLCRSettings>().Single();
                ((ComboBox)Find(settings, "m_cbChannel0")).SelectedItem = zr;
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

        private static IEnumerable<Control> Descendants(Control c)
        {
            return new[] { c }.Concat(c.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
