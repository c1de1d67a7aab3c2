using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Xunit;

namespace AnalysisStudio.Tests.Start
{
    /// <summary> Setup > Initialize through MainForm's own menu item, the IR6455 controller stand-in on the USB bus. </summary>
    public class InitializeTests
    {
        [Fact]
        public void SetupInitialize_AFMPlus_ConnectsIR6455_StatusIdle_ThenDeinitialize()
        {
            Program.ConfigurationFolder = Path.Combine(Path.GetTempPath(), "as-init-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.ConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
            Program.Initialize();
            // AFM+: the IR6455 controller and no IR laser, the system with the fewest other devices on that controller
            ConfigFile<ConfigFileHardware>.Reload();
            ConfigFile<ConfigFileHardware>.Config.System = SystemConfig.AFMPLUS;
            ConfigFile<ConfigFileHardware>.Serialize();

            using (var form = new MainForm(new string[0]))
            {
                Program.TheMainForm = form;
                form.Show();
                Application.DoEvents();
                var setup = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Setup").DropDownItems.OfType<ToolStripMenuItem>();
                var status = (ToolStripStatusLabel)typeof(MainForm).GetField("m_initStatus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

                string failure = null;
                setup.First(i => i.Name == "setupInitializeToolStripMenuItem").PerformClick();
                var clock = Stopwatch.StartNew();
                // the worker thread Invokes onto this one: pump until the status says so, or an error box shows (closed here)
                while (status.Text != "Idle" && failure == null && clock.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Initialization Failed" || f.Text == "Error");
                    if (box != null) { failure = box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box); box.Close(); }
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(failure == null, failure);
                Assert.Equal("Idle", status.Text);
                Assert.True(HardwareContainer.GetInstance().IR6455.IsConnected());
                while (!form.Enabled && clock.Elapsed < TimeSpan.FromSeconds(60)) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

                setup.First(i => i.Name == "setupDeinitializeToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.Equal("Not Initialized", status.Text);
                Assert.False(HardwareContainer.GetInstance().IR6455.IsConnected());
                form.Close();
            }
        }
    }
}
