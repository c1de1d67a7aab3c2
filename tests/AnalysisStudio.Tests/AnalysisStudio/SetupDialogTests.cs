/*
 * Exercises the Setup menu's dialogs, the firmware updates and the Analysis menu's data-type
 * question through MainForm, driving each modal dialog from a timer. Run is the core: while open()
 * blocks in a dialog's modal loop, a 100 ms WinForms timer finds the topmost visible form other
 * than the main form. It closes message boxes and records their captions, and it posts the test's
 * step to the dialog until that step returns true. Click, Handler and ClickRefused wrap Run for an
 * enabled menu item, a private handler invoked by reflection, and an OK that must be refused.
 * Config files go to a fresh temporary folder set in the static constructor and are read back with
 * Reload or Deserialize, and tests that switch the shared hardware config's System restore it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio;
using Lorvovia.Config;
using Lorvovia.Data;
using Xunit;

namespace AnalysisStudio.Tests.Setup
{
    /// <summary> Setup menu dialogs through MainForm's handlers: each saves its config file and a bad value is handled as the code
    /// does; firmware updates on the controller stand-ins; the Analysis menu's question on data of mixed types. </summary>
    public class SetupDialogTests
    {
        /// <summary>
        /// Runs once, before the class is first used; ConfigurationFolder points at a new
        /// GUID-named temp folder, so the files these dialogs save land there.
        /// </summary>
        static SetupDialogTests()
        {
            Program.ConfigurationFolder = Path.Combine(Path.GetTempPath(), "as-setup-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.ConfigurationFolder);
            Directory.CreateDirectory(Program.DefaultConfigurationFolder); // the logger's config lives there, as Program.Main makes it
            // The logger's config path comes from Program.FilePath, resolved after the folders
            // above exist.
            Lorvovia.Logger.Logger.Instance.StartLogger(Program.FilePath(Lorvovia.Logger.LoggerConfiguration.FileName));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws on a missing or duplicated name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static MainForm Start()
        {
            var main = new MainForm(new string[0]);
            // Registered as the main form so Run's timer skips it when looking for the dialog on
            // top.
            Program.TheMainForm = main;
            main.Show();
            // Lets the form finish showing before a test clicks anything.
            Application.DoEvents();
            return main;
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Flattens the menu tree depth first, each parent before its children.
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        /// <summary> Runs 'open' (which shows a modal dialog); 'step' runs at each tick on that dialog until it returns true.
        /// Message boxes are closed, their captions returned. Anything still open after 60 s is closed. </summary>
        private static List<string> Run(Action open, Func<Form, bool> step)
        {
            var boxes = new List<string>();
            // done stops stepping once a step returns true. busy keeps a second step from being
            // posted while one is still running, including while it waits on a message box it
            // opened.
            bool done = false, busy = false;
            Exception failure = null;
            DateTime stop = DateTime.Now.AddSeconds(60);
            // A WinForms timer ticks on the UI thread, and the modal loop of the dialog that
            // open() shows keeps dispatching its ticks.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible open form other than the main form is taken as the top one;
                // with no such form yet, the tick does nothing.
                var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Program.TheMainForm && f.Visible);
                if (top == null) return;
                // After 60 s whatever is on top is closed, so a stuck dialog ends open() instead
                // of hanging the test.
                if (DateTime.Now > stop) top.Close();
                else if (top.GetType().Name == "MessageBoxForm") { boxes.Add(top.Text); top.Close(); }
                else if (!done && !busy) // the step runs after this tick: a message box it brings up is closed by a later tick
                {
                    busy = true;
                    // BeginInvoke runs the step after this tick returns. A step that blocks inside
                    // a message box therefore still lets later ticks close that box, since the
                    // MessageBoxForm branch ignores busy.
                    top.BeginInvoke(new Action(() =>
                    {
                        try { done = step(top); }
                        catch (Exception ex) { failure = ex; done = true; top.Close(); }
                        busy = false;
                    }));
                }
            };
            timer.Start();
            // open() returns only once the modal dialog it showed has closed; the timer is
            // disposed even if open() throws.
            try { open(); }
            finally { timer.Dispose(); }
            // One more pass handles messages left over from the closed dialog.
            Application.DoEvents();
            if (failure != null) throw new Exception("dialog step failed", failure);
            return boxes;
        }

        /// <summary> Clicks a main-menu item (it must be enabled, as for a user). </summary>
        private static List<string> Click(MainForm main, string item, Func<Form, bool> step)
        {
            // First takes the earliest match in the depth-first walk.
            var menuItem = Items(main.MainMenuStrip.Items).First(i => i.Name == item);
            // The item name is the failure message.
            Assert.True(menuItem.Enabled, item);
            return Run(menuItem.PerformClick, step);
        }

        /// <summary> Runs a Setup-menu handler whose item the menu leaves disabled here (hidden by design, or enabled only once
        /// the hardware is initialized). </summary>
        private static List<string> Handler(MainForm main, string handler, Func<Form, bool> step)
        {
            // Only non-public instance methods are found; a wrong name gives null, and the Invoke
            // below throws NullReferenceException.
            var method = typeof(MainForm).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Handlers take (sender, EventArgs); an exception the handler throws arrives wrapped
            // in TargetInvocationException.
            return Run(() => method.Invoke(main, new object[] { null, EventArgs.Empty }), step);
        }

        /// <summary> Clicks a menu item, edits, presses OK: the dialog refuses (a message box) and stays open; it is then cancelled. </summary>
        private static List<string> ClickRefused(MainForm main, string item, Action<Form> edit)
        {
            // Trace: the first step edits and presses OK, a tick closes the refusal's message box,
            // and the step returns false. The next step finds the dialog still open, cancels it
            // and returns true.
            bool pressed = false;
            return Click(main, item, d =>
            {
                if (pressed) { d.DialogResult = DialogResult.Cancel; return true; }
                edit(d);
                // Press always returns true, so this sets pressed and returns false.
                return !(pressed = Press(d, "m_btnOK"));
            });
        }

        private static bool Press(Form dialog, string button)
        {
            // Returns true so a step can end with return Press(...).
            Find<Button>(dialog, button).PerformClick();
            return true;
        }

        /// <summary> Types into a number field and leaves it, as the user does. </summary>
        private static void Type(Form dialog, string field, string text)
        {
            var box = Find<Lorvovia.Metric.DataTextBox>(dialog, field);
            box.SelectAll();
            box.SelectedText = text; // typed: the edit's own text, not the Text property that parses at once
            // UpdateValue commits the typed text as leaving the field would; an empty text is what
            // the keeps-its-value tests type.
            box.UpdateValue();
        }

        [Fact]
        public void HardwareConfiguration_SavesToHardwareConfig_EmptyPortRefused()
        {
            using (var main = Start())
            {
                // The first OK must raise no message box.
                Assert.Empty(Click(main, "setupHardwareToolStripMenuItem", d =>
                {
                    Layout.AssertLaidOut(d);
                    Find<ComboBox>(d, "m_cbSystem").SelectedItem = SystemConfig.AFMPLUS;
                    Find<ComboBox>(d, "m_cbLaser").SelectedItem = Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType.VIRTUAL;
                    Find<TextBox>(d, "m_tbControllerPort").Text = "/tmp/as-ctrl";
                    Find<CheckBox>(d, "m_chkSweep").CheckState = CheckState.Unchecked;
                    return Press(d, "m_btnOK");
                }));
                // Reload reads the file again, showing that OK saved the values rather than only
                // changing the config in memory.
                ConfigFile<ConfigFileHardware>.Reload();
                Assert.Equal(SystemConfig.AFMPLUS, ConfigFile<ConfigFileHardware>.Config.System);
                Assert.Equal(Lorvovia.IRLaserCtrl.ConfigFileLaser.LaserType.VIRTUAL, ConfigFile<ConfigFileHardware>.Config.Laser);
                Assert.Equal("/tmp/as-ctrl", ConfigFile<ConfigFileHardware>.Config.ControllerPort.Port);
                Assert.False(ConfigFile<ConfigFileHardware>.Config.HasSweep);

                // A blank stage port is refused with one Configuration Error box, after which the
                // dialog is cancelled.
                Assert.Equal(new[] { "Configuration Error" }, ClickRefused(main, "setupHardwareToolStripMenuItem", d => Find<TextBox>(d, "m_tbStagePort").Text = " "));
                ConfigFile<ConfigFileHardware>.Reload();
                // The stage port the first OK saved is still in the file; the refused edit never
                // reached it.
                Assert.Equal("COM5", ConfigFile<ConfigFileHardware>.Config.StagePort.Port);
                main.Close();
            }
        }

        [Fact]
        public void AddOns_SavedToAddOnsConfig_AnEmptiedTimeoutKeepsItsValue()
        {
            using (var main = Start())
            {
                // The menu hides Add-ons (menuStripMain_Invalidated); its handler stays.
                Assert.Empty(Handler(main, "setupAddOnsToolStripMenuItem_Click", d =>
                {
                    Find<CheckBox>(d, "m_cbDisableAddOns").Checked = false;
                    Find<TextBox>(d, "m_tbBeforeHeatingFileName").Text = "/bin/true";
                    Type(d, "m_tbBeforeHeatingTimeout", "25");
                    // An emptied after-cooling timeout, expected to keep its earlier value.
                    Type(d, "m_tbAfterCoolingTimeout", "");
                    return Press(d, "m_btnOK");
                }));
                main.Close();
            }
            // Read from disk after the form has closed.
            var cfg = ConfigFileAddOns.Deserialize(Program.FilePath("AddOns.config"));
            Assert.True(cfg.Enabled);
            Assert.Equal("/bin/true", cfg.BeforeHeating.FileName);
            // 25 as typed; 100 is the after-cooling timeout kept despite the emptied field.
            Assert.Equal(new[] { 25.0, 100.0 }, new[] { cfg.BeforeHeating.Timeout, cfg.AfterCooling.Timeout });
            // With add-ons enabled and /bin/true as the before-heating program, RunBeforeHeating
            // reports true.
            Assert.True(cfg.RunBeforeHeating());
        }

        [Fact]
        public void AFMAutomation_SavedToAFMConfig_AndReloadedByItsManager_AnEmptiedSetpointKeepsItsValue()
        {
            using (var main = Start())
            {
                Assert.Empty(Click(main, "setupAFMAutomationToolStripMenuItem", d =>
                {
                    Find<CheckBox>(d, "m_chkEnableAFMAutomation").Checked = true;
                    Find<CheckBox>(d, "m_chkKeepFeedbackOn").Checked = true;
                    Type(d, "m_tbTappingSetpoint", "0.25");
                    return Press(d, "m_btnOK");
                }));
                // A second OK with the setpoint emptied must not overwrite 0.25.
                Assert.Empty(Click(main, "setupAFMAutomationToolStripMenuItem", d =>
                {
                    Type(d, "m_tbTappingSetpoint", "");
                    return Press(d, "m_btnOK");
                }));
                var cfg = ConfigFileAFMAutomation.Deserialize(Program.FilePath("AFM.config"));
                Assert.True(cfg.AutomationEnabled && cfg.NanoTA.KeepFeedbackOn);
                Assert.Equal(0.25, cfg.NanoTA.TappingSetpoint);
                main.Close();
            }
        }

        [Fact]
        public void ControllerConfiguration_OKSavesConfigFileIR6455_CancelRestoresIt()
        {
            // hw is the shared in-memory hardware config; System is changed without saving and put
            // back in finally so other tests see the old value.
            var hw = ConfigFile<ConfigFileHardware>.Config;
            SystemConfig system = hw.System;
            hw.System = SystemConfig.AFMPLUS; // an IR6455 controller
            try
            {
                using (var main = Start())
                {
                    bool gain = ConfigFile<ConfigFileIR6455>.Config.HSInput2.Gain10xEnabled;
                    double settle = ConfigFile<ConfigFileIR6455>.Config.SettleTime;
                    Assert.Empty(Click(main, "setupControllerConfigurationToolStripMenuItem", d =>
                    {
                        var tabs = Find<TabControl>(d, "tabControl1");
                        foreach (TabPage page in tabs.TabPages) { tabs.SelectedTab = page; Layout.AssertLaidOut(d); } // each tab as a user sees it
                        tabs.SelectedIndex = 0;
                        Find<CheckBox>(d, "m_cb10xGain2").Checked = !gain;
                        // An emptied settle time must keep the value read before the dialog
                        // opened.
                        Type(d, "m_tbSettleTime", "");
                        return Press(d, "m_btnOK");
                    }));
                    ConfigFile<ConfigFileIR6455>.Reload();
                    Assert.Equal(!gain, ConfigFile<ConfigFileIR6455>.Config.HSInput2.Gain10xEnabled);
                    Assert.Equal(settle, ConfigFile<ConfigFileIR6455>.Config.SettleTime);

                    // The Cancel pass reverts the checkbox in the dialog only; the saved flag must
                    // stay !gain.
                    Click(main, "setupControllerConfigurationToolStripMenuItem", d =>
                    {
                        Find<CheckBox>(d, "m_cb10xGain2").Checked = gain;
                        return Press(d, "m_btnCancel");
                    });
                    Assert.Equal(!gain, ConfigFile<ConfigFileIR6455>.Config.HSInput2.Gain10xEnabled);
                    main.Close();
                }
            }
            finally { hw.System = system; }
        }

        /// <summary> A firmware image in Intel HEX, the text the .hex files hold (the update sends them byte for byte). </summary>
        private static string HexImage(int records)
        {
            // Each record is a standard Intel HEX data line: byte count 16, the 16-bit address
            // i×16 as a high and a low byte, record type 0, sixteen 0xAA data bytes and a
            // checksum, written as uppercase hex after a colon. For i = 2 the address is 32 (00
            // 20), and the bytes sum to 16 + 32 + 16×170 = 2768.
            return string.Concat(Enumerable.Range(0, records).Select(i =>
            {
                var bytes = new List<byte> { 16, (byte)(i * 16 >> 8), (byte)(i * 16), 0 }.Concat(Enumerable.Repeat((byte)0xAA, 16)).ToList();
                // 2768 mod 256 = 208, so the checksum is 256 − 208 = 48; a sum that is a multiple
                // of 256 gives 256, which casts to byte 0.
                bytes.Add((byte)(256 - bytes.Sum(b => b) % 256)); // checksum
                // 21 bytes make 42 hex digits, so each line is 45 characters with CRLF and 100
                // records make 4500 bytes.
                return ":" + BitConverter.ToString(bytes.ToArray()).Replace("-", "") + "\r\n";
            }));
        }

        [Fact]
        public void UpdateFirmware_IR6455_UploadsTheImageWithProgress_AndRestartsTheController()
        {
            var device = new IR6455Controller { FirmwareVersion = "1.0.2" }; // a build other than the one IR6455Info requires
            // The bus list is copied so the finally block can restore it after this device
            // replaces every entry.
            var bus = CyUSBBus.Devices.ToList();
            CyUSBBus.Devices.Clear();
            CyUSBBus.Devices.Add(device);
            int received = 0;
            // Keeps the last count the device reports.
            device.DataReceived += n => received = n;
            string image = Program.FilePath("IR6455.hex");
            // Written where Program.FilePath puts IR6455.hex.
            File.WriteAllText(image, HexImage(100));
            var hw = ConfigFile<ConfigFileHardware>.Config;
            SystemConfig system = hw.System;
            hw.System = SystemConfig.AFMPLUS; // an IR6455 controller
            try
            {
                using (var main = Start())
                {
                    bool started = false;
                    string status = null;
                    var progress = new List<int>();
                    Assert.Empty(Handler(main, "setupUpdateFirmwareToolStripMenuItem_Click", d =>
                    {
                        // Update is pressed on the first step only; each step samples the progress
                        // bar, and until OK shows it returns false so stepping goes on.
                        if (!started) started = Press(d, "m_btnUpdate");
                        progress.Add(Find<ProgressBar>(d, "m_pbarLoad").Value);
                        if (!Find<Button>(d, "m_btnOK").Visible) return false;
                        status = Find<Label>(d, "m_lblStatus").Text;
                        return Press(d, "m_btnOK");
                    }));
                    Assert.Equal("Done", status);
                    Assert.Contains(progress, p => p > 0 && p < 100);
                    Assert.Equal(100, progress.Last());
                    // The device must have received at least as many bytes as the file holds.
                    Assert.True(received >= new FileInfo(image).Length);
                    Assert.Equal(Lorvovia.Ir6455Usb.UploadStatus.ProgrammingComplete, main.RTDirector.NanoIR.IR6455.getUploadStatus());
                    Assert.Equal("1.0.1", main.RTDirector.NanoIR.IR6455.getVersion()); // it runs the image: the build the program requires
                    // Disconnected by hand before closing the form.
                    main.RTDirector.Hardware.ControllerDisconnect();
                    main.Close();
                }
            }
            finally
            {
                hw.System = system;
                File.Delete(image);
                CyUSBBus.Devices.Clear();
                CyUSBBus.Devices.AddRange(bus);
            }
        }

        [Fact]
        public void UpdateFirmware_TA6711_SendsTheImageOverTheSerialLineWithProgress()
        {
            byte[] image = System.Text.Encoding.ASCII.GetBytes(HexImage(100));
            string path = Program.FilePath("nanoTA6711.hex");
            File.WriteAllBytes(path, image);
            var hw = ConfigFile<ConfigFileHardware>.Config;
            SystemConfig system = hw.System;
            string port = hw.ControllerPort.Port;
            // The device is disposed only after the finally block has restored the config.
            using (var device = new SerialDevices.TA6711())
            try
            {
                // Changed in memory only and restored in finally, together with the port.
                hw.System = SystemConfig.NANOTA2; // a TA6711 controller
                hw.ControllerPort.Port = device.PortName;
                using (var main = Start())
                {
                    main.RTDirector.NanoTA.LoadHardwareConfig(); // as Setup > Initialize does
                    // Connected by hand, since no Setup > Initialize runs here.
                    main.RTDirector.Hardware.ControllerConnect();
                    bool started = false;
                    var progress = new List<int>();
                    Assert.Empty(Handler(main, "setupUpdateFirmwareToolStripMenuItem_Click", d =>
                    {
                        if (!started) started = Press(d, "m_btnUpdate");
                        progress.Add(Find<ProgressBar>(d, "m_pbarLoad").Value);
                        // The && presses OK only once the status reads updated; until then the
                        // step returns false and keeps sampling.
                        return Find<Label>(d, "m_lblStatus").Text == "updated" && Press(d, "m_btnOK");
                    }));
                    // The device must hold exactly the bytes of the file.
                    Assert.Equal(image, device.Firmware);
                    Assert.Contains(progress, p => p > 0 && p < 100);
                    main.RTDirector.Hardware.ControllerDisconnect();
                    main.Close();
                }
            }
            finally
            {
                hw.System = system;
                hw.ControllerPort.Port = port;
                File.Delete(path);
            }
        }

        [Fact]
        public void VideoSettings_SavedToTheVideoConfigOnClose_AnEmptiedResolutionKeepsItsValue()
        {
            // Setup > Video Settings calls the microscope window's video DoPropertiesDialog; that window comes with Setup > Initialize,
            // so the video control is hosted here, its camera the uEye stand-in.
            using (var main = Start())
            {
                // A bare VideoCtrl on the main form, started so its properties dialog has an
                // active camera.
                var video = new AnalysisStudio.Video.VideoCtrl();
                main.Controls.Add(video);
                video.VideoStart();
                Assert.True(video.CameraIsActive);
                bool autoGain = video.UseAutoGain;
                double resolution = ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX;
                // The step closes the dialog without pressing OK; the values checked below are
                // saved on that close.
                Assert.Empty(Run(() => video.DoPropertiesDialog(true), d =>
                {
                    Find<CheckBox>(d, "m_cbAutoGain").Checked = !autoGain;
                    // An emptied resolution must keep its earlier value.
                    Type(d, "tbResolutionX", "");
                    d.Close();
                    return true;
                }));
                video.VideoStop();
                ConfigFile<ConfigFileVideo>.Reload();
                Assert.Equal(!autoGain, ConfigFile<ConfigFileVideo>.Config.UseAutoGain);
                Assert.Equal(resolution, ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX);
                main.Close();
            }
        }

        [Fact]
        public void DataChannelsEditor_SavesChannel_BadNumberRefused()
        {
            using (var main = Start())
            {
                Assert.Empty(Click(main, "setupAFMChannelsToolStripMenuItem", d =>
                {
                    Layout.AssertLaidOut(d);
                    // Cells follow the grid's column order; the fourth, 2.5, is read back below as
                    // the channel's Scale.
                    Find<DataGridView>(d, "m_grid").Rows.Add("//DAQmx/ai7", "Aux 7", "V", "2.5", "0", "3", "Red");
                    return Press(d, "m_btnOK");
                }));
                ConfigFile<ConfigFileDataChannels>.Reload();
                Assert.Equal(2.5, ConfigFile<ConfigFileDataChannels>.Config.Channels.Single(c => c.DataSignal == "//DAQmx/ai7").Scale);

                // abc in that column is refused with one Data Channels Error box, after which the
                // dialog is cancelled.
                Assert.Equal(new[] { "Data Channels Error" }, ClickRefused(main, "setupAFMChannelsToolStripMenuItem",
                    d => Find<DataGridView>(d, "m_grid").Rows.Add("//DAQmx/ai8", "Aux 8", "V", "abc", "0", "3", "Red")));
                ConfigFile<ConfigFileDataChannels>.Reload();
                // The refused row never reached the file.
                Assert.DoesNotContain(ConfigFile<ConfigFileDataChannels>.Config.Channels, c => c.DataSignal == "//DAQmx/ai8");
                main.Close();
            }
        }

        [Fact]
        public void AnalysisOfMixedData_AsksWhichTypeAndDirection_AndAnalysesTheChoiceOnly()
        {
            using (var main = Start())
            {
                var doc = main.CreateNewSweepDocument();
                var sweep = (AnalysisStudio.Sweep.ISweepConsumer)doc;
                var amp = new DataChannel("//ZI/*/DEMODS/0/R", "Amp") { Units = "V" };
                var height = new DataChannel("height", "Height") { Units = "m" };
                sweep.DataBegin(new AnalysisStudio.Sweep.SweepParameters { Start = 0, End = 3, Resolution = 4, IsBiDirectional = true, AcqChannels = new List<DataChannel> { amp, height } });
                foreach (uint line in new uint[] { 0, 1 }) // up, then down
                {
                    sweep.ReceiveData(line, amp, new double[] { 0, 1, 4, 9 });
                    sweep.ReceiveData(line, height, new double[] { 5, 5, 5, 5 });
                }
                sweep.DataComplete();
                var tree = (TreeView)doc.Controls.Find("m_dataTree", true).Single();
                // SelectNode is found by reflection on the tree's runtime type and invoked with
                // the sweep's node.
                tree.GetType().GetMethod("SelectNode").Invoke(tree, new object[] { tree.Nodes[0] }); // a click on the sweep's node
                // The menus are invalidated and pumped so they follow the new selection before the
                // click.
                main.MainMenuStrip.Invalidate(); // the menus follow the document's selection
                Application.DoEvents();

                List<string> choices = null;
                // Two dialogs come up in turn: the data-type list, then the derivative's own
                // dialog.
                Assert.Empty(Click(main, "analysisDerivativeToolStripMenuItem", d =>
                {
                    if (d is ActionFormSelectAnalysisDataType)
                    {
                        var list = Find<CheckedListBox>(d, "m_list");
                        Layout.AssertLaidOut(d);
                        choices = list.Items.Cast<string>().ToList();
                        // Index 1 is Amp (V) Dn, given the order asserted below.
                        list.SetItemChecked(1, true);
                        // Returns false after OK so Run keeps stepping and reaches the
                        // derivative's dialog.
                        return !Press(d, "m_btnOK");
                    }
                    d.DialogResult = DialogResult.OK; // the derivative's own dialog
                    return true;
                }));
                // Each channel is listed in acquisition order, up before down.
                Assert.Equal(new[] { "Amp (V) Up", "Amp (V) Dn", "Height (m) Up", "Height (m) Dn" }, choices);
                // Single: only the one checked choice was analysed.
                var result = doc.GetPlugInData().Single(); // the derivative of the one choice
                Assert.Equal("Amp 1 Dn (derivative)", result.Name);
                Assert.Equal(amp.DataSignal + " derivative", result.DataType);
                doc.Dirty = false;
                main.Close();
            }
        }
    }
}
