using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Logger;
using Lorvovia.IR328;
using System.Threading;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AnalysisStudio
{
    /// <summary>
    /// Update the firmware of an IR328.
    /// </summary>
    public class UtilityUpdateIR328 : Form
    {
        #region Members

        /// <summary>
        /// State machine for update steps.
        /// </summary>
        private enum FlashState
        {
            /// <summary>
            /// The order and values carry meaning: each state before Finishing owns one third of
            /// the progress bar, and Finishing (3) is the divisor in ProgressOffset and
            /// ProcessAvrDudeStdErrLine. A state added before Finishing changes both calculations.
            /// </summary>
            Reading = 0,
            Flashing = 1,
            Validating = 2,
            Finishing = 3,
            StatesNum,
        }

        /// <summary>
        /// Local copy of the controller class, so we can disconnect and reconnect during the update.
        /// </summary>
        protected IR328Serial m_usb;

        /// <summary>
        /// Should we immediately start the update when this form loads?
        /// </summary>
        private bool m_doStartImmediately;

        /// <summary>
        /// Where is the avrdude executable?
        /// </summary>
        private string m_avrDudePath = null;

        /// <summary>
        /// Update state machine status.
        /// </summary>
        private FlashState m_flashState = FlashState.Reading;

        /// <summary>
        /// Passed to avrdude as the programmer type (-c), while m_processor is passed as the part
        /// (-p).
        /// </summary>
        private string m_device = "arduino";
        private string m_processor = "atmega328p";

        #endregion

        #region Properties

        private int ProgressOffset
        {
            // Integer arithmetic gives Reading 0, Flashing 33, Validating 66 and Finishing 100.
            get { return (int)m_flashState * 100 / (int)FlashState.Finishing; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// With doStartImmediately the keep-open box starts unchecked, so the window closes itself
        /// after a successful update unless the user ticks it first.
        /// </summary>
        public UtilityUpdateIR328(IR328Serial usb, bool doStartImmediately = false)
        {
            this.InitializeComponent();
            this.m_usb = usb;

            this.m_doStartImmediately = doStartImmediately;
            this.m_cbDoKeepWindowOpen.Checked = !doStartImmediately;

            // The temporary avrdude folder is removed when the form closes.
            this.Closing += WindowClosing;

            // The tools are extracted here, before Load, so an immediate start in
            // UtilityUpdateIR328_Load finds them on disk. Any failure to delete, create or write
            // propagates out of the constructor.
            CreateAvrDude();
        }

        private void UtilityUpdateIR328_Load(object sender, EventArgs e)
        {
            //kick off update immediately if so configured
            if (m_doStartImmediately)
            {
                // Sender and args are not read by the handler, so passing null is enough.
                this.m_btnUpdate_Click(null, null);
            }
        }

        /// <summary>
        /// Extract the files necessary for the update process and write them to disk.
        /// To keep with practice this step is performed at load time, avoiding any unexpected processing at update time.
        /// </summary>
        private void CreateAvrDude()
        {
            // get a temporary directory for the avrdude files ...
            this.m_avrDudePath = $"{Path.GetTempPath()}/avrdude";
            // The folder name is fixed, so every run shares this folder and clears it. The "/"
            // separator is accepted by Windows path APIs alongside "\".
            LogInfo($"avrdude path will be {this.m_avrDudePath}");

            // remove any existing files, as these might have been left behind inadvertantly from a previous run (usually indicative of program aborting)
            if (Directory.Exists(m_avrDudePath))
            {
                Lorvovia.Logger.Logger.Instance.LogInfo($"Deleting stale avrdude instance at {this.m_avrDudePath}");
                // The delete is recursive, so the whole previous tool set is removed before a
                // fresh copy is written.
                Directory.Delete(m_avrDudePath, true);
            }

            LogInfo($"Creating fresh avrdude instance at {this.m_avrDudePath}");
            Directory.CreateDirectory(m_avrDudePath);

            // note: these files are embedded as resources, this needs:
            // 1) add each necessary files to folder avrdude in the project and set property build action = "embedded resource" 
            // 2) the name of the resource as used here must be in full: the full directory name relative to a fixed root, the root is marked by the application namespace.

            //extract avrdute files from embedded resources
            // ... grab the assembly that contains the avrdude files as resources ...
            Assembly assembly = Assembly.GetExecutingAssembly();
            // ... grab the file avrdude.exe ... 
            Stream strm = assembly.GetManifestResourceStream("AnalysisStudio.Controllers.IR328.avrdude.avrdude.exe");
            // ... write it out in the avrdude folder ...
            byte[] data = new byte[strm.Length];
            // The buffer is sized to the full resource length. The executable and the DLL are
            // copied as raw bytes, while the conf below goes through text.
            strm.Read(data, 0, data.Length);
            File.WriteAllBytes(string.Format("{0}/avrdude.exe", m_avrDudePath), data);
            strm.Dispose();

            // ... grab the file libusb0.dll ...
            Stream strm2 = assembly.GetManifestResourceStream("AnalysisStudio.Controllers.IR328.avrdude.libusb0.dll");
            // ... write it out in the avrdude folder ...
            data = new byte[strm2.Length];
            strm2.Read(data, 0, data.Length);
            File.WriteAllBytes(string.Format("{0}/libusb0.dll", m_avrDudePath), data);
            strm2.Dispose();

            // ... grab the file avrdude.conf ...
            Stream strm3 = assembly.GetManifestResourceStream("AnalysisStudio.Controllers.IR328.avrdude.avrdude.conf");
            // ... write it out in the avrdude folder ...
            StreamReader reader = new StreamReader(strm3);
            // The conf is text, so it is read and rewritten as a string. avrdude later finds it
            // through the relative -C argument.
            string text = reader.ReadToEnd(); 
            File.WriteAllText(string.Format("{0}/avrdude.conf", m_avrDudePath), text);
            reader.Dispose();
            strm3.Dispose();
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            //delete the avrdude folder if it still exists
            if(Directory.Exists(this.m_avrDudePath))
            {
                LogInfo($"Deleting no-longer-needed avrdude instance from {this.m_avrDudePath}");
                Directory.Delete(this.m_avrDudePath, true);
            }

            // The handler unsubscribes itself so the cleanup runs only once for this form.
            this.Closing -= WindowClosing;
        }

        /// <summary>
        /// Execute the update process on a background thread.
        /// </summary>
        private void m_btnUpdate_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled for the whole update. Only NotifyFail and
            // NotifyDeviceNotResponding enable them again, so a flash cannot be started twice or
            // cancelled halfway.
            try
            {
                this.m_btnUpdate.Enabled = false;
                this.m_btnCancel.Enabled = false;

                this.m_lblInstructions.Visible = false;
                this.m_lblWarning.Visible = true;

                // The update blocks for up to two minutes, so it runs on a pool thread. Every UI
                // change from there goes through Invoke or BeginInvoke. A false return becomes an
                // exception that is handled by the outer catch.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            this.PerformUpdate();

                            if (!this.m_cbDoKeepWindowOpen.Checked)
                            {
                                // The short pause leaves the completed state on screen before the
                                // form closes.
                                Thread.Sleep(TimeSpan.FromSeconds(0.200));
                                // Close must run on the UI thread, and this code runs on the pool
                                // thread.
                                this.BeginInvoke(new Action(() => { this.Close(); }));
                            }
                        }
                        catch (Exception ex)
                        {
                            LogError(ex);
                            // On failure the progress bar is reset and the retry UI is shown. This
                            // covers errors from PerformUpdate and from UpdateFirmware.
                            this.BeginInvoke(new Action(() => { this.UpdateProgress(0.0); this.NotifyFail(); this.UpdateLabel(this.m_lblStatus, "Error"); }));
                            Program.ShowErrorMessage(ex, "Error");
                        }
                    }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                this.LogError(ex);
                Program.ShowErrorMessage(ex, "Firmware Update Error");
            }
        }

        /// <summary>
        /// Invoke any update-related tasks necessary.
        /// </summary>
        private void PerformUpdate()
        {
            string ir328InoHexPath = Program.FilePath("ir328.ino.hex");

            // Check if firmware is already up to date
            if (this.m_usb == null)
            {
                this.LogError("No connection to IR328.");
                this.NotifyDeviceNotResponding();
                return;
            }
            else
            {
                this.LogError("test usb connection");
                if(!this.m_usb.IsConnected)
                {
                    // Connect is given null here and again after flashing.
                    this.m_usb.Connect(null);
                }
                // This is checked again because Connect may return without connecting. That case
                // is reported as "not responding" and no exception is raised.
                if ( !this.m_usb.IsConnected ) 
                {
                    this.LogError("cannot connect to usb device");
                    this.NotifyDeviceNotResponding();
                    return;
                }
            }

            double dreqVersion = IR328Info.RequiredFirmwareVersion;
            double dcurVersion = IR328Info.GetFirmwareVersion(this.m_usb);

            this.LogError($"current fw: {dcurVersion}, required fw: {dreqVersion}");

            // Any mismatch triggers a flash, including a device version newer than the required
            // one. When the versions match, nothing is flashed but success is still reported.
            if (dcurVersion != dreqVersion)
            {
                try
                {
                    this.UpdateFirmware(this.m_usb, ir328InoHexPath);
                }
                catch (Exception ex)
                {
                    // The wrapper is logged here and then rethrown to the worker's catch, which
                    // shows the failure UI.
                    throw this.CreateAndLogException("Firmware update failed.", ex);
                }
            }
            this.LogError("Firmware Update Successful");
            // tell UI update is done
            this.NotifyComplete();
        }
        
        /// <summary>
        /// Perform a firmware update to an IR328 through its serial port interface.
        /// </summary>
        /// <param name="usb"></param>
        /// <param name="filename"></param>
        private void UpdateFirmware(IR328Serial usb, string filename)
        {
            this.LogError("Updating Firmware");

            // Close serial port
            this.LogInfo("Disconnecting COM Port for update");
            // The serial port is released first so avrdude can open the same port given by -P.
            usb.Disconnect();

            // Save current dir, change to avr update folder
            string currentDirectory = Directory.GetCurrentDirectory();
            this.LogInfo($"Changing current directory from {currentDirectory} to {m_avrDudePath}");
            // avrdude inherits this process's current directory, and "-C avrdude.conf" is a
            // relative path. The change affects the whole process until the finally below restores
            // it.
            Directory.SetCurrentDirectory(m_avrDudePath);

            //setup avrdude process
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(m_avrDudePath, "avrdude.exe");
            process.StartInfo.Arguments = $"-C avrdude.conf -v -p { m_processor } -c { m_device } -P { m_usb.Config.Port } -b { m_usb.Config.Baud } -D -Uflash:w:\"{ filename }\":i";
            // avrdude's progress text is read from stderr. Redirecting it requires UseShellExecute
            // = false.
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;

            //specify standard error handler to parse progress information 
            //documentation has examples of using arguments for an event handler: https://msdn.microsoft.com/en-us/library/system.diagnostics.process.erroroutputreadline
            DataReceivedEventHandler process_ErrorDataReceived = (sender, e) =>
            {
                // This runs on a thread-pool thread once per line, and once more with null when
                // the stream ends.
                this.ProcessAvrDudeStdErrLine(e.Data);
            };
            process.ErrorDataReceived += process_ErrorDataReceived;

            //start avrdude process and wait for completion
            this.m_flashState = FlashState.Reading;
            this.UpdateLabel(this.m_lblStatus, $"{this.m_flashState}...");

            //launch process
            try
            {
                if (!process.Start())
                {
                    throw new Exception("Failed to start update process");
                }
                // Asynchronous reading can only start after Start has succeeded.
                process.BeginErrorReadLine();
            }
            catch(Exception ex)
            {
                throw new Exception("avrdude process failure", ex);
            }

            // After 120 seconds, exited is false. The port is still reopened, and the failure is
            // raised only at the end.
            bool exited = process.WaitForExit(120 * 1000); //primary completion step -- wait for process to exit (or timeout)

            // Re-open serial port
            this.LogInfo("Reconnecting to COM port");
            try
            {
                // The port is reopened before the exit code is checked, so the controller
                // connection comes back even when avrdude failed.
                usb.Connect(null);
                if (!usb.TestConnection())
                {
                    throw new Exception("Failed to verify version after update");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to reopen connection to IR328 COM port", ex);
            }
            finally
            {
                this.LogInfo($"Returning to previous directory {currentDirectory}");
                // The working directory is restored whether or not reconnecting succeeded.
                Directory.SetCurrentDirectory(currentDirectory);
                process.ErrorDataReceived -= process_ErrorDataReceived;
            }

            // Short-circuit evaluation means ExitCode is read only after the process has exited;
            // reading it on a running process throws.
            if (!exited || process.ExitCode != 0)
            {
                throw new Exception("avrdude did not complete successfully");
            }
        }

        /// <summary>
        /// Parse progress information from avrdude's standard output and update the GUI.
        /// </summary>
        /// <param name="line">A string of output text (single line).</param>
        private void ProcessAvrDudeStdErrLine(string line)
        {
            // A null line marks the end of stderr.
            if(line == null) { return; }
            this.LogInfo(line);

            //percentage attributed to the current flash step ('writing flash' etc.)
            Group matches = Regex.Match(line, @"(?<percentage>-?\d+(?:\.\d+)?)%").Groups["percentage"];
            int percentage;
            if (matches.Length > 0 && int.TryParse(matches.Value, out percentage))
            {
                // Reaching 100% ends one avrdude phase and moves the state on by one.
                bool stepComplete = (percentage == 100);

                //percentage calculated as the fraction of the step completed
                percentage /= (int)FlashState.Finishing;

                //percentage contributed from the operations that have already completed
                if (this.m_flashState < FlashState.Finishing)
                {
                    this.UpdateProgress(percentage + this.ProgressOffset);
                }

                //when a step finishes, transition to the next
                if (stepComplete)
                {
                    // The pre-increment means the label shows the name of the new state, for
                    // example "Flashing...".
                    this.UpdateLabel(this.m_lblStatus, $"{++this.m_flashState}...");
                }
            }
        }

        /// <summary>
        /// Update the progress bar, possibly calling from a non-GUI thread.
        /// </summary>
        private void UpdateProgress(double percentComplete)
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the caller waits until the bar has been updated.
                this.Invoke(new Action<double>(this.UpdateProgress), percentComplete);
                return;
            }

            // Rounding keeps fractional values on the nearest whole step. Math.Round rounds halves
            // to even, so 66.5 becomes 66.
            this.m_pbarLoad.Value = (int)Math.Round(percentComplete);
        }

        /// <summary>
        /// Update a label's text, possibly calling from a non-GUI thread.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                // The method re-invokes itself on the label's own thread, where the check is
                // false.
                label.Invoke(new Action<Label, string>(this.UpdateLabel), label, text);
                return;
            }

            label.Text = text;
        }

        /// <summary>
        /// Notify the user that the update was successful.
        /// </summary>
        private void NotifyComplete()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(NotifyComplete));
                return;
            }

            // Only OK stays visible. Its DialogResult.OK closes the dialog.
            this.m_btnUpdate.Visible = false;
            this.m_btnOK.Visible = true;
            this.m_btnCancel.Visible = false;
            this.m_lblWarning.Visible = false;

            this.m_lblInstructions.Visible = true;
            this.m_lblInstructions.Text = "Your controller is updated.";

            // The bar is forced to the end, because an update that is skipped or has a short log
            // may never reach 100 on its own.
            this.UpdateProgress(100.0);
        }

        /// <summary>
        /// Notify the user that the update failed.
        /// </summary>
        private void NotifyFail()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(NotifyFail));
                return;
            }

            this.LogError("fail notify!");

            // Update and Cancel become usable again, so the user can retry or close through
            // Cancel's DialogResult.Cancel. The form has no control box.
            this.m_btnUpdate.Visible = true;
            this.m_btnUpdate.Enabled = true;
            this.m_btnCancel.Visible = true;
            this.m_btnCancel.Enabled = true;
            this.m_btnOK.Visible = false;
            this.m_lblWarning.Visible = false;

            this.m_lblInstructions.Visible = true;
            this.m_lblInstructions.Text = "The update has failed.\nPlease try again or contact the manufacturer.";
        }

        /// <summary>
        /// Notify the user that communication failed.
        /// </summary>
        private void NotifyDeviceNotResponding()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(NotifyDeviceNotResponding));
                return;
            }

            // This restores the same retry state as NotifyFail, but with a connection message.
            this.m_btnUpdate.Visible = true;
            this.m_btnCancel.Visible = true;
            this.m_btnOK.Visible = false;
            this.m_btnUpdate.Enabled = true;
            this.m_btnCancel.Enabled = true;
            this.m_lblWarning.Visible = false;
            this.m_lblInstructions.Visible = true;
            this.m_lblInstructions.Text = "Cannot communicate with the IR328 controller.\nPlease make sure GP USB cable is plugged in.";
        }
        #endregion

        #region Logging
        /// <summary>
        /// Shortcut method for logging information to the debug logger.
        /// </summary>
        /// <param name="s">String to log.</param>
        public void LogInfo(string s, [CallerMemberName]string memberName = "", [CallerFilePath]string fileName = "", [CallerLineNumber]int lineNumber = -1)
        {
            Logger.Instance.LogInfo(s);
        }

        /// <summary>
        /// Log an error message.
        /// </summary>
        /// <param name="s">String to log.</param>
        public void LogError(string s, [CallerMemberName]string memberName = "", [CallerFilePath]string fileName = "", [CallerLineNumber]int lineNumber = -1)
        {
            Logger.Instance.LogError(s);
        }

        /// <summary>
        /// Log an error based on an exception.
        /// </summary>
        /// <param name="ex">Exception to log.</param>
        protected void LogError(Exception ex, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogError(ex);
        }

        /// <summary>
        /// Create a new exception and log it.
        /// </summary>
        /// <param name="msg">Message for the exception to carry.</param>
        protected Exception LogAndCreateException(string msg, [CallerMemberName]string memberName = "", [CallerFilePath]string fileName = "", [CallerLineNumber]int lineNumber = -1)
        {
            // The caller information is passed on, so the log line names the original caller and
            // not this helper.
            this.LogError(msg, memberName, fileName, lineNumber);
            return new Exception(msg);
        }

        /// <summary>
        /// Create a new exception with an inner exception, and log it.
        /// </summary>
        /// <param name="msg">Message for the exception to carry.</param>
        /// <param name="innerEx">Inner exception.</param>
        protected Exception CreateAndLogException(string msg, Exception innerEx, [CallerMemberName]string memberName = "", [CallerFilePath]string fileName = "", [CallerLineNumber]int lineNumber = -1)
        {
            Exception ex = new Exception(msg, innerEx);
            // The wrapper is logged, so the inner exception is logged with it.
            this.LogError(ex);
            return ex;
        }
        #endregion

        #region Designer

        private IContainer components = null;
        private Label m_lblStatus;
        private Label m_lblWarning;
        private Label m_lblInstructions;
        private Button m_btnCancel;
        private Button m_btnUpdate;
        private ProgressBar m_pbarLoad;
        private Button m_btnOK;
        private TableLayoutPanel m_tableLayoutButtons;
        private TableLayoutPanel m_tableLayoutMain;
        private CheckBox m_cbDoKeepWindowOpen;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is off, so while both buttons are disabled during an update the form can only
        /// be closed from code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblStatus = new Label();
            this.m_lblWarning = new Label();
            this.m_lblInstructions = new Label();
            this.m_btnCancel = new Button();
            this.m_btnUpdate = new Button();
            this.m_pbarLoad = new ProgressBar();
            this.m_btnOK = new Button();
            this.m_tableLayoutButtons = new TableLayoutPanel();
            this.m_cbDoKeepWindowOpen = new CheckBox();
            this.m_tableLayoutMain = new TableLayoutPanel();
            this.m_tableLayoutButtons.SuspendLayout();
            this.m_tableLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStatus.Location = new Point(12, 76);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new Size(43, 13);
            this.m_lblStatus.TabIndex = 12;
            this.m_lblStatus.Text = "Ready";
            // 
            // m_lblWarning
            // 
            this.m_lblWarning.AutoSize = true;
            this.m_lblWarning.Location = new Point(12, 22);
            this.m_lblWarning.Name = "m_lblWarning";
            this.m_lblWarning.Size = new Size(387, 13);
            this.m_lblWarning.TabIndex = 11;
            this.m_lblWarning.Text = "WARNING: do not disconnect GP USB cable or shut down the software while system is updating";
            this.m_lblWarning.Visible = false;
            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.AutoSize = true;
            this.m_lblInstructions.Location = new Point(12, 9);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new Size(126, 13);
            this.m_lblInstructions.TabIndex = 10;
            this.m_lblInstructions.Text = "When you are ready to update, press the update button";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Enabled = false;
            this.m_btnCancel.Location = new Point(312, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.TabIndex = 9;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_btnUpdate.Enabled = true;
            this.m_btnUpdate.Location = new Point(231, 3);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new Size(75, 23);
            this.m_btnUpdate.TabIndex = 8;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.UseVisualStyleBackColor = true;
            this.m_btnUpdate.Click += new EventHandler(this.m_btnUpdate_Click);
            // 
            // m_pbarLoad
            // 
            this.m_pbarLoad.Dock = DockStyle.Top;
            this.m_pbarLoad.Location = new Point(12, 92);
            this.m_pbarLoad.Name = "m_pbarLoad";
            this.m_pbarLoad.Size = new Size(465, 18);
            this.m_pbarLoad.TabIndex = 7;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = DialogResult.OK;
            this.m_btnOK.Location = new Point(393, 3);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new Size(75, 23);
            this.m_btnOK.TabIndex = 13;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Visible = false;
            // 
            // m_tableLayoutButtons
            // 
            this.m_tableLayoutButtons.AutoSize = true;
            this.m_tableLayoutButtons.ColumnCount = 4;
            this.m_tableLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutButtons.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutButtons.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutButtons.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutButtons.Controls.Add(this.m_btnCancel, 2, 0);
            this.m_tableLayoutButtons.Controls.Add(this.m_btnOK, 3, 0);
            this.m_tableLayoutButtons.Controls.Add(this.m_btnUpdate, 1, 0);
            this.m_tableLayoutButtons.Controls.Add(this.m_cbDoKeepWindowOpen, 0, 0);
            this.m_tableLayoutButtons.Dock = DockStyle.Bottom;
            this.m_tableLayoutButtons.Location = new Point(9, 113);
            this.m_tableLayoutButtons.Margin = new Padding(0);
            this.m_tableLayoutButtons.Name = "m_tableLayoutButtons";
            this.m_tableLayoutButtons.RowCount = 1;
            this.m_tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.m_tableLayoutButtons.Size = new Size(471, 29);
            this.m_tableLayoutButtons.TabIndex = 14;
            // 
            // m_cbDoKeepWindowOpen
            // 
            this.m_cbDoKeepWindowOpen.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.m_cbDoKeepWindowOpen.AutoSize = true;
            this.m_cbDoKeepWindowOpen.Location = new Point(3, 3);
            this.m_cbDoKeepWindowOpen.Name = "m_cbDoKeepWindowOpen";
            this.m_cbDoKeepWindowOpen.Size = new Size(122, 23);
            this.m_cbDoKeepWindowOpen.TabIndex = 14;
            this.m_cbDoKeepWindowOpen.Text = "Keep Window Open";
            this.m_cbDoKeepWindowOpen.UseVisualStyleBackColor = true;
            // 
            // m_tableLayoutMain
            // 
            this.m_tableLayoutMain.AutoSize = true;
            this.m_tableLayoutMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutMain.ColumnCount = 1;
            this.m_tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutMain.Controls.Add(this.m_lblInstructions, 0, 0);
            this.m_tableLayoutMain.Controls.Add(this.m_lblStatus, 0, 2);
            this.m_tableLayoutMain.Controls.Add(this.m_tableLayoutButtons, 0, 4);
            this.m_tableLayoutMain.Controls.Add(this.m_pbarLoad, 0, 3);
            this.m_tableLayoutMain.Controls.Add(this.m_lblWarning, 0, 1);
            this.m_tableLayoutMain.Dock = DockStyle.Fill;
            this.m_tableLayoutMain.Location = new Point(0, 0);
            this.m_tableLayoutMain.Name = "m_tableLayoutMain";
            this.m_tableLayoutMain.Padding = new Padding(9);
            this.m_tableLayoutMain.RowCount = 5;
            this.m_tableLayoutMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutMain.Size = new Size(489, 151);
            this.m_tableLayoutMain.TabIndex = 15;
            // 
            // UtilityUpdateIR328
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(489, 151);
            this.ControlBox = false;
            this.Controls.Add(this.m_tableLayoutMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "UtilityUpdateIR328";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Update IR328 Controller";
            this.Load += new EventHandler(this.UtilityUpdateIR328_Load);
            this.m_tableLayoutButtons.ResumeLayout(false);
            this.m_tableLayoutButtons.PerformLayout();
            this.m_tableLayoutMain.ResumeLayout(false);
            this.m_tableLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
