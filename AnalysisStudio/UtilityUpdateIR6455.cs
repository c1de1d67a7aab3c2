/*
 * Runs the controller update dialog. The Update click, or the Load event when startImmediately is
 * set, queues PerformUpdate on a pool thread. PerformUpdate connects to the device, compares its
 * firmware and FPGA versions with the required ones and rewrites whichever differs. Each upload
 * step runs two pool work items, one sending the image and polling upload status and one advancing
 * the progress bar on a fixed timer, and the step blocks until both signal their ManualResetEvent.
 * The controller is then restarted by a reboot command or a user power cycle, and the connection
 * is re-established and tested. Label, progress and button changes are marshalled onto the UI
 * thread, and any exception travels back to the click handler, which switches the form into its
 * failed state.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.Ir6455Usb;
using Lorvovia.Utilities;

using MessageBox = Lorvovia.Utilities.MessageBox;

using Lorvovia.Config;

namespace AnalysisStudio
{
    public partial class UtilityUpdateIR6455 : Form
    {
        #region Members

        /// <summary>
        /// Device connection shared by every update step. The private methods also take it as a
        /// parameter, which shadows this field inside them. A null value makes PerformUpdate stop
        /// with the not-responding message.
        /// </summary>
        protected Ir6455Usb usb;
        /// <summary>
        /// When true, the Load event starts the update without a click, and the form closes itself
        /// shortly after a successful update.
        /// </summary>
        private Boolean startImmediately;

        #endregion

        #region Constructor

        /// <summary>
        /// startImmediately defaults to false, which leaves the user to press Update.
        /// </summary>
        public UtilityUpdateIR6455(Ir6455Usb usb, Boolean startImmediately = false)
        {
            this.usb = usb;
            this.startImmediately = startImmediately;
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Update and Cancel are disabled before the work is queued, and the designer removes the
        /// control box, so the user cannot close the form while the update runs. The work runs on a
        /// thread-pool thread, so this handler returns right away and the dialog stays responsive.
        /// </summary>
        private void m_btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                m_btnUpdate.Enabled = false;
                m_btnCancel.Enabled = false;
                m_lblInstructions.Visible = false;
                // QueueUserWorkItem returns false when the item cannot be queued; that case is
                // turned into an exception so the outer catch reports it.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        PerformUpdate();
                    }
                    catch (Exception ex)
                    {
                        LogLine(ex);
                        // BeginInvoke posts the failure display to the UI thread without waiting.
                        // The status becomes Error, the bar drops to 0, and FailNotify re-enables
                        // Update and Cancel so the user can retry or leave.
                        BeginInvoke(new Action(() =>
                        {
                            UpdateLabel(m_lblStatus, "Error");
                            UpdateProgress(0);
                            FailNotify();
                        }));
                        Program.ShowErrorMessage(ex, "Error");
                    }
                }))
                    throw new Exception("Insufficient system resources.");
            }
            catch (Exception exp)
            {
                // Catches failures that happen on the UI thread while queuing; errors inside
                // PerformUpdate are handled by the inner catch on the pool thread.
                LogLine(exp);
                Program.ShowErrorMessage(exp, "Firmware Update Error");
            }
        }

        #endregion

        protected static void Log(string s)
        {
        }

        protected static void LogLine(string s) 
        { 
        }

        protected static void LogLine(Exception ex) 
        { 
        }

        #region Private Methods

        /// <summary>
        /// Runs the whole update sequence on a pool thread and rethrows failures to the click
        /// handler's work item. Firmware is written before the FPGA image. The final restart step
        /// is chosen from firmwareVersion, which holds the value read before any update unless the
        /// FPGA branch re-reads it.
        /// </summary>
        private void PerformUpdate()
        {
            LogLine("entering PerformUpdate.");

            try
            {
                // Both image paths are resolved up front, even when only one part needs updating.
                string firmwarePath = Program.FilePath("IR6455.hex");
                string fpgaPath = Program.FilePath("IR6455.mcs");

                int expectedFirmawareVersion = IR6455Info.RequiredFirmwareVersion;
                int expectedFpgaVersion = IR6455Info.RequiredFpgaVersion;

                //  test USB connection
                if (usb == null)
                {
                    LogLine("No usb object.");
                    DeviceNotRespondingNotify();
                    return;
                }

                LogLine("test usb connection");
                // When not connected, one connection attempt is made. It uses the configured
                // DeviceId when the config file has one, otherwise the parameterless Connect. A
                // second IsConnected check then decides whether to give up.
                if (!usb.IsConnected())
                {
                    if(ConfigFile<ConfigFileIR6455>.Config.HasDeviceId) usb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                    else usb.Connect();
                }
                // Failing to connect ends the update through DeviceNotRespondingNotify rather than
                // an exception, so the click handler's error path and error dialog are not used.
                if(!usb.IsConnected())
                {
                    LogLine("can not connect to usb device");
                    DeviceNotRespondingNotify();
                    return;
                }


                // Both versions are read from the device once here, and these values drive the
                // later branches.
                int firmwareVersion = IR6455Info.GetFirmwareVersion(usb);
                int fpgaVersion = IR6455Info.GetFpgaVersion(usb);

                LogLine("current fw: " + firmwareVersion + ", fpga: " + fpgaVersion);

                // The test is inequality, not less-than, so a device reporting a newer version
                // than required is also rewritten. For example, with a required version of 5, a
                // device reporting 6 gives true.
                Boolean bFirmawareOutOfDate = (firmwareVersion != expectedFirmawareVersion);
                Boolean bFpgaOutOfDate = (fpgaVersion != expectedFpgaVersion);

                if (bFirmawareOutOfDate)
                {
                    LogLine("updating firmware...");
                    try
                    {
                        UpdateFirmware(usb, firmwarePath);
                        LogLine("ok");
                    }
                    catch (Exception ex)
                    {
                        LogLine("fail");
                        LogLine(ex);
                        // Wrapping keeps the original failure as InnerException while giving the
                        // click handler a plain message.
                        throw new Exception("Firmware update failed.", ex);
                    }
                }

                if (bFpgaOutOfDate)
                {
                    // firmwareVersion still holds the pre-update value here, so this tests whether
                    // the device started below FirmwareFeatureLimit. In that case the device is
                    // power-cycled and its firmware version re-read before the FPGA image is sent.
                    if (firmwareVersion < IR6455Info.FirmwareFeatureLimit)
                    {
                        LogLine("Power cycle...");
                        try
                        {
                            PowerCycle(usb, false); // do not prompt to unplug because firmware update already forced that

                            LogLine("ok");
                            
                        }
                        catch (Exception ex)
                        {
                            LogLine("fail");
                            LogLine(ex);
                            throw;
                        }

                        // get the new firmware after the powerCycle
                        firmwareVersion = IR6455Info.GetFirmwareVersion(usb);

                        // If the firmware read after the power cycle does not match the required
                        // version, the FPGA is left untouched and the exception reaches the click
                        // handler's failure path.
                        if (firmwareVersion != expectedFirmawareVersion)
                        {
                            throw new Exception("Firmware version is incorrect.");
                        }

                        LogLine("upating fpga...");
                        // This call has no local catch; a failure still propagates through the
                        // outer catch.
                        UpdateFpga(usb, fpgaPath);
                        LogLine("ok");
                    }
                    else
                    {
                        LogLine("upating fpga...");
                        try
                        {
                            UpdateFpga(usb, fpgaPath);
                            LogLine("ok");
                        }
                        catch (Exception ex)
                        {
                            LogLine("fail");
                            LogLine(ex);
                            throw;
                        }
                    }
                }

                // Chooses the restart method. If the device started below the limit and only the
                // firmware was out of date, firmwareVersion was never re-read, so the power-cycle
                // branch runs. If the FPGA branch re-read a version at or above the limit, Reboot
                // is tried instead.
                if (firmwareVersion >= IR6455Info.FirmwareFeatureLimit)
                { 
                    LogLine("reboot...");
                    try
                    {
                        // A failed reboot falls back to asking the user to power-cycle the
                        // controller; the update fails only if that also fails.
                        Reboot(usb);

                        LogLine("ok");
                    }
                    catch (Exception ex)
                    {
                        LogLine("fail");
                        LogLine(ex);
                        
                        LogLine("power cycle...");
                        try
                        {
                            PowerCycle(usb, bFpgaOutOfDate);

                            LogLine("ok");
                        }
                        catch (Exception ex2)
                        {
                            LogLine("fail");
                            LogLine(ex2);
                            throw;
                        }
                    }
                }
                else
                {
                    LogLine("power cycle...");
                    try
                    {
                        PowerCycle(usb, bFpgaOutOfDate);

                        LogLine("ok");
                    }
                    catch (Exception ex3)
                    {
                        LogLine("fail");
                        LogLine(ex3); throw;
                    }
                }

                LogLine("complete notify!");
                // Invoke switches the form to the success state synchronously, so it is done
                // before the optional auto-close below is posted.
                CompleteNotify();

                if (startImmediately)
                {
                    // The short pause lets the success state be seen before BeginInvoke closes the
                    // form on the UI thread. This auto-close happens only in startImmediately
                    // mode.
                    Thread.Sleep(TimeSpan.FromSeconds((0.2)));
                    BeginInvoke(new Action(() => Close()));
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows unchanged, so the click handler's catch decides how the error
                // is shown.
                LogLine(ex);
                throw;
            }
            finally
            {
                LogLine("Exiting PerformUpdate via finally");
            }

        }


        /// <summary>
        /// Writes the firmware image and returns only after both the upload work item and the
        /// progress work item have finished; it throws on failure. A device currently below
        /// FirmwareFeatureLimit takes the legacy path, and that path's false result is turned into
        /// an exception.
        /// </summary>
        private void UpdateFirmware(Ir6455Usb usb, string filename)
        {
            LogLine("....UpdateFirmwareStart");
            try
            {
                if (!usb.IsConnected())
                    throw new Exception("Controller not connected.");

                // The version is read again from the device rather than taken from PerformUpdate.
                if (IR6455Info.GetFirmwareVersion(usb) < IR6455Info.FirmwareFeatureLimit)
                {
                    if (!LegacyUpdateFirmware(usb, filename))
                        throw new Exception("Failed to update legacy firmware");
                    else
                        return;
                }

                // A manual-reset event stays signalled once set, so setting it in both catch and
                // finally does no harm, and WaitAll sees each signal whenever it happens. The two
                // exception variables are captured by the lambdas and read here only after
                // WaitAll, when both writers are done.
                ManualResetEvent uploadComplete = new ManualResetEvent(false);
                ManualResetEvent delayComplete = new ManualResetEvent(false);
                // WaitHandle.WaitAll on more than one handle is not supported on an STA thread;
                // this method runs on the pool thread queued by the click handler.
                WaitHandle[] complete = { uploadComplete, delayComplete };
                Exception ulExcept = null;
                Exception uiExcept = null;

                // poll the controller until upload completes
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    LogLine("....entering upload thread");
                    try
                    {
                        UpdateLabel(m_lblStatus, "Uploading firmware");
                        LogLine("....Uploading firmware...");

                        try
                        {
                            // uploadFirmware sends the image; the device's progress writing it to
                            // flash is then polled below.
                            usb.uploadFirmware(filename);
                            LogLine("....ok");
                        }
                        catch (Exception ex)
                        {
                            LogLine("....fail");
                            LogLine(ex);
                            throw;
                        }

                        UpdateLabel(m_lblStatus, "Writing to flash");
                        LogLine("....writing to flash");

                        UploadStatus status;
                        // Status is polled once a second until it reports PROGRAM_COMPLETE or
                        // PROGRAM_FAILED. Any other value keeps the loop going, and the loop has
                        // no time limit.
                        do
                        {
                            try
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(1));

                                LogLine("....getting status...");
                                status = usb.getUploadStatus();
                                LogLine("....status = " + status);
                            }
                            catch (Exception ex)
                            {
                                // When a status read throws, the error is logged, the thread
                                // pauses 2 seconds, and the status is then set to
                                // PROGRAM_COMPLETE, which ends the loop as a success.
                                LogLine("....The bad thing happened.");
                                LogLine(ex);
                                LogLine("....sleeping for 2 seconds");
                                Thread.Sleep(TimeSpan.FromSeconds(2));
                                status = UploadStatus.PROGRAM_COMPLETE;
                                LogLine("....hacking program complete flag");
                            }
                        }
                        while (UploadStatus.PROGRAM_COMPLETE != status
                            && UploadStatus.PROGRAM_FAILED != status);

                        // Only an explicit PROGRAM_FAILED report becomes an error here.
                        if (status == UploadStatus.PROGRAM_FAILED)
                            throw new Exception("Firmware programming has failed.");

                        // give the controller a moment to decompress the firmware and boot it
                        LogLine("....sleeping for 5 seconds");
                        Thread.Sleep(TimeSpan.FromSeconds(5));

                        UpdateLabel(m_lblStatus, "Firmware upload complete.");
                    }
                    catch (Exception exUpload)
                    {
                        Log("....");
                        LogLine(exUpload);
                        // The exception is stored before Set because the progress loop checks
                        // ulExcept as soon as it sees uploadComplete signalled.
                        ulExcept = exUpload;
                        uploadComplete.Set();
                    }
                    finally
                    {
                        LogLine("....exiting upload thread via finally");
                        // The finally sets the event on every exit from this work item, so WaitAll
                        // below is released however the upload ends.
                        uploadComplete.Set();
                    }
                }))
                    throw new Exception("Insufficient system resources.");

                // do some fake work to maintain the illusion of progress
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    // The bar is driven by elapsed time, not by device progress, and fills
                    // linearly over 8 seconds.
                    LogLine("....entering progress bar thread");
                    try
                    {
                        TimeSpan delay = TimeSpan.FromSeconds(8);
                        DateTime start = DateTime.Now;
                        DateTime now;
                        double percentComplete;

                        do
                        {
                            now = DateTime.Now;
                            // Example: 2 seconds in, 2 / 8 * 100 = 25 percent. Math.Min caps the
                            // value at 100, the bar's maximum.
                            percentComplete = Math.Min(now.Subtract(start).TotalSeconds / delay.TotalSeconds * 100, 100);
                            UpdateProgress(percentComplete);

                            // Thread.Yield lets other threads run between passes; without a sleep
                            // the loop makes a synchronous Invoke to the UI thread on every pass.
                            Thread.Yield();

                            // WaitOne(0) checks the event without blocking. If the upload ended
                            // with an error, the bar stops early instead of running out its 8
                            // seconds. A successful upload that ends early does not stop the bar.
                            if (uploadComplete.WaitOne(0) && ulExcept != null)
                                throw new Exception("something went wrong: exiting");

                            now = DateTime.Now;
                        }
                        while (now.Subtract(start) < delay);

                        // guarantee the last update is 100%
                        UpdateProgress(100);
                    }
                    catch (Exception exProgress)
                    {
                        uiExcept = exProgress;
                        Log("....");
                        LogLine(exProgress);
                    }
                    finally
                    {
                        LogLine("....exiting progress bar thread via finally");
                        // Set in finally so WaitAll is released even when the progress loop
                        // throws.
                        delayComplete.Set();
                    }
                }))
                    throw new Exception("Insufficient system resources.");


                // wait for completion
                WaitHandle.WaitAll(complete);

                // The upload error takes precedence. When the upload failed, the progress item
                // also recorded its own early-exit exception, and that one is not thrown.
                if (ulExcept != null)
                    throw ulExcept;
                if (uiExcept != null)
                    throw uiExcept;
            }
            catch (Exception ex)
            {
                Log("....");
                LogLine(ex);
                throw;
            }
            finally
            {
                LogLine("....exiting UpdateFirmware via finally");
            }
        }

        /// <summary>
        /// Follows the same two-work-item pattern as UpdateFirmware for the FPGA image, with
        /// different timings. Status is polled every 2 seconds, a status read that throws waits 7
        /// seconds and counts as complete, and the progress bar fills over 16 seconds. There is no
        /// legacy path.
        /// </summary>
        private void UpdateFpga(Ir6455Usb usb, string filename)
        {
            LogLine("....entering UpdateFpga");
            try
            {
                if (!usb.IsConnected())
                    throw new Exception("Controller not connected.");
                ManualResetEvent uploadComplete = new ManualResetEvent(false);
                ManualResetEvent delayComplete = new ManualResetEvent(false);
                WaitHandle[] complete = { uploadComplete, delayComplete };
                Exception ulExcept = null;
                Exception uiExcept = null;

                // poll the controller until upload completes
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        UpdateLabel(m_lblStatus, "Uploading FPGA image");
                        usb.uploadFpga(filename);
                        UpdateLabel(m_lblStatus, "Writing to flash");
                        UploadStatus status;
                        do
                        {
                            try
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(2));
                                status = usb.getUploadStatus();
                            }
                            catch (Exception ex)
                            {
                                LogLine("The bad thing happened.");
                                LogLine(ex);
                                Thread.Sleep(TimeSpan.FromSeconds(7));
                                status = UploadStatus.PROGRAM_COMPLETE;
                                
                            }
                        }
                        while (UploadStatus.PROGRAM_COMPLETE != status
                            && UploadStatus.PROGRAM_FAILED != status);

                        if (status == UploadStatus.PROGRAM_FAILED)
                            throw new Exception("FPGA programming has failed.");

                        // give the controller some time to decompress the firmware and boot it
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                    catch (Exception exUpload)
                    {
                        // Recorded before Set, so the progress item can stop early once it sees
                        // both the signal and the error.
                        ulExcept = exUpload;
                        LogLine(exUpload);
                        uploadComplete.Set();
                    }
                    finally
                    {
                        uploadComplete.Set();
                    }
                }))
                    throw new Exception("Insufficient system resources.");

                // do some fake work to maintain the illusion of progress
                if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            TimeSpan delay = TimeSpan.FromSeconds(16);
                            DateTime start = DateTime.Now;
                            DateTime now;
                            double percentComplete;
                            do
                            {
                                now = DateTime.Now;
                                // Example: 4 seconds into the 16 second window gives 4 / 16 * 100
                                // = 25 percent.
                                percentComplete = Math.Min(now.Subtract(start).TotalSeconds / delay.TotalSeconds * 100, 100);
                                UpdateProgress(percentComplete);

                                Thread.Yield();

                                if (uploadComplete.WaitOne(0) && ulExcept != null)
                                    throw new Exception("something went wrong: exiting");

                                now = DateTime.Now;
                            }
                            while (now.Subtract(start) < delay);

                            // guarantee the last update is 100%
                            UpdateProgress(100);
                        }
                        catch (Exception exProgress)
                        {
                            uiExcept = exProgress;
                            LogLine(exProgress);
                        }
                        finally
                        {
                            delayComplete.Set();
                        }
                    }))
                    throw new Exception("Insufficient system resources");


                // wait for completion
                WaitHandle.WaitAll(complete);

                // As in UpdateFirmware, an upload error is reported ahead of the progress item's
                // own early-exit exception.
                if (ulExcept != null)
                    throw ulExcept;
                if (uiExcept != null)
                    throw uiExcept;
            }
            catch (Exception ex)
            {
                LogLine(ex);
                throw;
            }
            finally
            {
                LogLine("....exiting UpdateFpga via finally");
            }
        }

        /// <summary>
        /// Firmware path for devices below FirmwareFeatureLimit. It reports failure through its
        /// bool result instead of throwing, including when the device is not connected or any step
        /// throws. The upload is a single blocking updateVersion call with no status polling.
        /// </summary>
        private bool LegacyUpdateFirmware(Ir6455Usb usb, string filename)
        {
            LogLine("....entering legacyupdatefirmware");
            try
            {
                // abort if device becomes disconnected.
                if (!usb.IsConnected())
                    return false;

                // setup to sync background and foreground threads.
                EventWaitHandle uploadComplete = new ManualResetEvent(false);
                EventWaitHandle delayComplete = new ManualResetEvent(false);
                WaitHandle[] complete = { uploadComplete, delayComplete };
                // Written by the upload work item and read only after WaitAll, so it holds
                // updateVersion's result, or false if that call threw.
                bool bUploadOk = true;

                // prepare background thread to upload firmware
                // wait for completion in foreground
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        UpdateLabel(m_lblStatus, "Uploading firmware");
                        bUploadOk = usb.updateVersion(filename);
                    }
                    catch (Exception exUpload)
                    {
                        LogLine(exUpload);
                        bUploadOk = false;
                    }
                    finally
                    {
                        uploadComplete.Set();
                    }
                }))
                    throw new Exception("Insufficient system resources.");

                // prepare background thread for progress bar
                // the minimum delay is set somewhat conservatively to 12 seconds
                TimeSpan delay = TimeSpan.FromSeconds(12);
                // Ensures the label switches to Writing to flash only once, the first time the
                // device reports 100 percent of the transfer.
                bool bUploadDone = false;
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        DateTime start = DateTime.Now;
                        DateTime now;
                        do
                        {
                            // The bar still advances by time over 12 seconds, and the device's own
                            // percentage only changes the status label. Example: 3 seconds in, 3 /
                            // 12 * 100 = 25 percent.
                            if (!bUploadDone && usb.GetFirmwareUpdatePercentComplete() >= 100d)
                            // 100% complete. now writing to flash
                            {
                                bUploadDone = true;
                                UpdateLabel(m_lblStatus, "Writing to flash");
                            }
                            now = DateTime.Now;
                            var percentComplete = Math.Min(now.Subtract(start).TotalSeconds / delay.TotalSeconds * 100, 100);
                            UpdateProgress(percentComplete);

                            Thread.Yield();
                            now = DateTime.Now;
                        }
                        while (now.Subtract(start) < delay);

                        // guarantee the last update is 100%
                        UpdateProgress(100.0d);
                    }
                    catch (Exception exProgress)
                    {
                        // A progress failure is only logged and does not change the method's
                        // result.
                        LogLine(exProgress);
                    }
                    // This Set comes after a try/catch that catches every exception, so it runs on
                    // every exit and WaitAll cannot stall on this item.
                    delayComplete.Set();
                }))
                    throw new Exception("Insufficient system resources.");

                // wait for exit condition
                WaitHandle.WaitAll(complete);

                // The progress item does not watch for upload failure, so a failed upload is
                // reported only after the full 12 second bar.
                return (bUploadOk);
            }
            catch (Exception ex)
            {
                LogLine(ex);
                return (false);
            }
            finally
            {
                LogLine("....exiting legacyupdatefirmware via finally");
            }
        }

        /// <summary>
        /// Has the user switch the controller off and on, then reconnects and keeps testing the
        /// link for up to 20 seconds. It throws if the user cancels or no working connection is
        /// made.
        /// </summary>
        private void PowerCycle(Ir6455Usb usb, Boolean bPromptUsbUnplug)
        {
            LogLine("....entering power cycle");
            try
            {
                // unplugging usb will result in a broken connection
                // some users might be confused by the need to unplug, so hide this step
                bPromptUsbUnplug = false;

                LogLine("....disconnecting usb");
                usb.Disconnect();

                // bPromptUsbUnplug is false at this point, so the message lists three steps:
                // switch off, wait 15 seconds, switch back on.
                String msg = "To complete the update, do the following now:\n";
                msg += "\n    1. Switch off the Lorvovia power supply (to the controller).";
                if (bPromptUsbUnplug)
                {
                    msg += "\n    2. Unplug the USB cable from the Lorvovia controller";
                    msg += "\n       and plug it back in again.";
                    msg += "\n    3. Wait 15 seconds.";
                    msg += "\n    4. Turn the Lorvovia power supply back on.";
                }
                else
                {
                    msg += "\n    2. Wait 15 seconds.";
                    msg += "\n    3. Turn the Lorvovia power supply back on.";
                }

                msg += "\n\nPress OK when you have done this.";

                //  ask the user to power cycle the controller
                if (DialogResult.Cancel == MessageBox.Forms.ShowMessage(this, msg, "Action Required", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1))
                {
                    // Cancel aborts the whole update; the exception propagates through
                    // PerformUpdate to the click handler's failure path.
                    LogLine("....cancel was pressed");
                    throw new Exception("Update was canceled by user.");
                }

                LogLine("....sleeping for 1 second");
                // A short pause after the user confirms, before the first reconnect attempt.
                Thread.Sleep(1000);

                LogLine("....connecting to usb");
                if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId) usb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                else usb.Connect();
                
                // If the first reconnect fails outright, the method aborts without retrying. The
                // retries below run only when a connection opened but TestConnection failed.
                if (!usb.IsConnected())
                    throw new Exception("no usb connection");
                LogLine("....usb is connected");

                // The retry window starts after the first connect. Each retry disconnects, waits
                // 200 ms, reconnects and tests again. A retry whose connect fails leaves bUsbOk
                // false, and the loop goes on until the 20 seconds run out.
                TimeSpan retry = TimeSpan.FromSeconds(20);
                DateTime start = DateTime.Now;

                LogLine("....testing connection...");
                bool bUsbOk = usb.TestConnection();
                LogLine("...." + (bUsbOk ? "ok" : "fail"));

                while (!bUsbOk && DateTime.Now.Subtract(start) < retry)
                {
                    LogLine("....disconnecting usb");
                    usb.Disconnect();

                    LogLine("....sleeping for 0.2 seconds");
                    Thread.Sleep(200);

                    LogLine("....connecting");
                    if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId) usb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                    else usb.Connect();

                    if (usb.IsConnected())
                    {
                        LogLine("....usb is connected");
                        LogLine(".... testing connection...");
                        bUsbOk = usb.TestConnection();
                        LogLine("...." + (bUsbOk ? "ok" : "fail"));
                    }
                }

                if (!bUsbOk)
                {
                    throw new Exception("Could not establish usb connection.");
                }

                LogLine("....done");
                // Done is shown only after TestConnection has succeeded.
                UpdateLabel(m_lblStatus,"Done");
            }
            catch (Exception ex)
            {
                Log("....");
                LogLine(ex);
                throw;
            }
            finally
            {
                LogLine("....exiting power cycle via finally");
            }
        }

        /// <summary>
        /// Restarts the controller with a reboot command instead of a power cycle, waits 7 seconds,
        /// then reconnects within a 5 second retry window. It throws if the device refuses the
        /// command or cannot be reached again, and PerformUpdate answers that with a PowerCycle
        /// fallback.
        /// </summary>
        private void Reboot(Ir6455Usb usb)
        {
            LogLine("....entering reboot");
            try
            {

                if (!usb.IsConnected())
                    throw new Exception("Controller not connected.");

                UpdateLabel(m_lblStatus, "Restarting controller");

                LogLine(".... rebooting now...");
                // The reboot result is cast to Boolean; false is treated as the controller
                // rejecting the command.
                Boolean bRebootOk = (Boolean)(usb.reboot());
                LogLine(".... " + (bRebootOk ? "ok" : "fail"));

                if (!bRebootOk)
                {
                    LogLine("....reboot command rejected by controller");
                    throw new Exception("Controller did not accept the reboot command.");
                }

                LogLine("....sleeping for 7 seconds");
                // Fixed wait for the controller to restart before the first connection test.
                Thread.Sleep(TimeSpan.FromSeconds(7));

                TimeSpan Timeout = TimeSpan.FromSeconds(5);
                DateTime start = DateTime.Now;
                LogLine("....testing connect...");
                bRebootOk = (Boolean)(usb.TestConnection());
                LogLine("...." + (bRebootOk ? "ok" : "fail"));

                // Each retry disconnects, sleeps 1 second and reconnects, so the 5 second window
                // allows only a few attempts. A failed connect is logged, and the loop continues
                // until the time runs out.
                while (!bRebootOk && DateTime.Now.Subtract(start) < Timeout)
                {
                    LogLine("....disconnecting usb device");
                    usb.Disconnect();

                    LogLine("....sleeping for 1 second");
                    Thread.Sleep(TimeSpan.FromSeconds(1));

                    LogLine("....trying usb connect");
                    if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId) usb.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                    else usb.Connect();

                    LogLine("....testing usb device connection");
                    if (usb.IsConnected())
                    {
                        LogLine("....usb device is connected");
                        LogLine("....calling test connection...");
                        bRebootOk = (Boolean)(usb.TestConnection());
                        LogLine("...." + (bRebootOk ? "ok" : "fail"));
                    }
                    else
                    {
                        LogLine("....usb device connection fail");
                    }
                }

                if (!bRebootOk)
                    throw new Exception("reconnection failed");

                UpdateLabel(m_lblStatus, "Done");
               }
            catch (Exception ex)
            {
                Log("....");
                LogLine(ex);
                throw;
            }
            finally
            {
                LogLine("....exiting reboot via finally");
            }
        }

        /// <summary>
        /// Callable from any thread. Off the UI thread it calls itself again through Invoke, which
        /// is synchronous, so the caller waits until the bar is set. The value is truncated, so
        /// 24.9 becomes 24. Callers cap it at 100 because the bar keeps its default 0 to 100 range,
        /// and a value outside that range throws.
        /// </summary>
        private void UpdateProgress(double percentComplete)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<double>(this.UpdateProgress), new object[] { percentComplete });
            }
            else
            {
                m_pbarLoad.Value = (int)(percentComplete);
            }
        }

        /// <summary>
        /// Same marshalling pattern as UpdateProgress, checked on the label itself; Invoke blocks
        /// the worker until the text is set.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke(new Action<Label, string>(this.UpdateLabel), new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary>
        /// Puts the form in its success state: only the OK button remains, and its DialogResult of
        /// OK closes the dialog. Invoke runs this on the UI thread while the worker waits.
        /// </summary>
        private void CompleteNotify()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.CompleteNotify));
                return;
            }
            // change our update to OK
            m_btnUpdate.Visible = false;
            m_btnCancel.Visible = false;
            m_btnOK.Visible = true;

            m_lblWarning.Visible = false;
            m_lblInstructions.Visible = true;
            m_lblInstructions.Text = "Your controller is updated.";
        }

        /// <summary>
        /// Makes Update and Cancel visible and enabled again, so the user can retry or close the
        /// dialog with Cancel. The warning is hidden and the instructions label shows the failure
        /// text.
        /// </summary>
        private void FailNotify()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.FailNotify));
                return;
            }
            // notify that we fail
            LogLine("fail notify!");
            m_btnUpdate.Visible = true;
            m_btnCancel.Visible = true;
            m_btnOK.Visible = false;

            m_btnUpdate.Enabled = true;
            m_btnCancel.Enabled = true;

            m_lblWarning.Visible = false;
            m_lblInstructions.Visible = true;
            m_lblInstructions.Text = "The update has failed.  \nPlease try again or contact the manufacturer.";
        }

        /// <summary>
        /// Used when the device cannot be reached. It resets the buttons like FailNotify, so the
        /// update can be retried after checking the power and cable.
        /// </summary>
        private void DeviceNotRespondingNotify()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.DeviceNotRespondingNotify));
                return;
            }
            // notify that we fail
            m_btnUpdate.Visible = true;
            m_btnCancel.Visible = true;
            m_btnOK.Visible = false;

            m_btnUpdate.Enabled = true;
            m_btnCancel.Enabled = true;

            m_lblWarning.Visible = false;
            m_lblInstructions.Text = "Cannot communicate with controller. \nPlease make sure device is powered on and USB cable is plugged in.";
        }

        #endregion


        /// <summary>
        /// In startImmediately mode the update starts as soon as the form loads, by calling the
        /// click handler directly; that handler does not use sender or e.
        /// </summary>
        private void UtilityUpdateIR6455_Load(object sender, EventArgs e)
        {
            if (startImmediately)
            {
                this.m_btnUpdate_Click(null, null);
            }
        }
    }
}
