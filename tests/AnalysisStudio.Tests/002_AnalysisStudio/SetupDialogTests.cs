// Waiting for 002 to join the test project (parts/002_AnalysisStudio.props): move to tests/AnalysisStudio.Tests/002_AnalysisStudio/.
// Passed 3/3 on a trial build of 002 (setup + nanoir/afm/snomta branches) under Mono/Xvfb.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Xunit;

namespace AnalysisStudio.Tests.Setup
{
    /// <summary> Setup menu dialogs: each edits its config file, a bad value keeps the dialog open. </summary>
    public class SetupDialogTests
    {
        static SetupDialogTests()
        {
            Program.ConfigurationFolder = Path.Combine(Path.GetTempPath(), "as-setup-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.ConfigurationFolder);
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
        }

        /// <summary> Shows the dialog modally on an STA thread, runs 'act' once it is up; a message box is closed (its caption returned) and then the dialog. </summary>
        private static string RunDialog(Form dialog, Action act)
        {
            string message = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var boxes = Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList();
                        foreach (Form f in boxes) { message = f.Text; f.Close(); }
                        if (boxes.Count == 0 && message != null) dialog.DialogResult = DialogResult.Cancel;
                    };
                    dialog.Shown += (s, e) => { timer.Start(); act(); };
                    dialog.ShowDialog();
                    timer.Stop();
                }
                catch (Exception ex) { failure = ex; }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "dialog did not close");
            if (failure != null) throw new Exception("dialog thread failed", failure);
            return message;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void HardwareConfiguration_SavesToHardwareConfig_EmptyPortRefused()
        {
            var form = new ConfigFormHardware();
            RunDialog(form, () =>
            {
                Find<ComboBox>(form, "m_cbSystem").SelectedItem = SystemConfig.AFMPLUS;
                Find<TextBox>(form, "m_tbControllerPort").Text = "/tmp/as-ctrl";
                Find<CheckBox>(form, "m_chkSweep").CheckState = CheckState.Unchecked;
                Find<Button>(form, "m_btnOK").PerformClick();
            });
            ConfigFile<ConfigFileHardware>.Reload();
            Assert.Equal(SystemConfig.AFMPLUS, ConfigFile<ConfigFileHardware>.Config.System);
            Assert.Equal("/tmp/as-ctrl", ConfigFile<ConfigFileHardware>.Config.ControllerPort.Port);
            Assert.False(ConfigFile<ConfigFileHardware>.Config.HasSweep);

            form = new ConfigFormHardware();
            string error = RunDialog(form, () =>
            {
                Find<TextBox>(form, "m_tbStagePort").Text = " ";
                Find<Button>(form, "m_btnOK").PerformClick();
            });
            Assert.Equal("Configuration Error", error);
            ConfigFile<ConfigFileHardware>.Reload();
            Assert.Equal("COM5", ConfigFile<ConfigFileHardware>.Config.StagePort.Port);
        }

        [Fact]
        public void DataChannelsEditor_SavesChannel_BadNumberRefused()
        {
            var editor = new ChannelsEditor();
            RunDialog(editor, () =>
            {
                var grid = Find<DataGridView>(editor, "m_grid");
                grid.Rows.Add("//DAQmx/ai7", "Aux 7", "V", "2.5", "0", "3", "Red");
                Find<Button>(editor, "m_btnOK").PerformClick();
            });
            ConfigFile<ConfigFileDataChannels>.Reload();
            var ch = ConfigFile<ConfigFileDataChannels>.Config.Channels.Single(c => c.DataSignal == "//DAQmx/ai7");
            Assert.Equal(2.5, ch.Scale);

            editor = new ChannelsEditor();
            string error = RunDialog(editor, () =>
            {
                var grid = Find<DataGridView>(editor, "m_grid");
                grid.Rows.Add("//DAQmx/ai8", "Aux 8", "V", "abc", "0", "3", "Red");
                Find<Button>(editor, "m_btnOK").PerformClick();
            });
            Assert.Equal("Data Channels Error", error);
            ConfigFile<ConfigFileDataChannels>.Reload();
            Assert.DoesNotContain(ConfigFile<ConfigFileDataChannels>.Config.Channels, c => c.DataSignal == "//DAQmx/ai8");
        }

        [Fact]
        public void AnalysisOfMixedData_AsksWhichTypeAndDirection()
        {
            Func<string, string, PlugInData> mk = (n, t) => new PlugInData1D(new double[] { 1, 2 }) { Name = n, DataType = t };
            var input = new PlugInDataCollection(new[] { mk("Amp Up", "Amp"), mk("Amp Dn", "Amp"), mk("Height", "Height") });
            Assert.True(ActionFormSelectAnalysisDataType.HasMultipleDataTypes(input));
            Assert.Equal(new[] { "Amp" }, ActionFormSelectAnalysisDataType.GetUpAndDownTypes(input));

            var dlg = new ActionFormSelectAnalysisDataType(input, false);
            RunDialog(dlg, () =>
            {
                Find<CheckedListBox>(dlg, "m_list").SetItemChecked(1, true);
                Find<Button>(dlg, "m_btnOK").PerformClick();
            });
            Assert.Equal(new[] { "Amp Dn" }, dlg.PlugInData.Select(d => d.Name));
        }
    }
}
