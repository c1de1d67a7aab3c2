/*
 * Runs an OPUS validation measurement over DDE and reports its progress while it runs.
 * PerformOQTest and PerformPQTest build a MeasureOVP command from the channel, user comments,
 * print option and plugin file. OVPAsynchMeasure then switches OPUS to command mode, starts the
 * command and polls its thread, raising MeasureProgress and StatusBar. When polling ends it reads
 * the thread's results, and in every case it returns OPUS to request mode and resets both
 * listeners. Setting AbortMeasurement while polling is under way stops the OPUS thread.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Garvodor.OpusToolkitNet.Validation
{
    /// <summary>
    /// Asynch internal operational validation class
    /// </summary>
    public class AsynchMeasureOVP
    {
        #region Public events

        /// <summary>
        /// Provide feedback for the progress bar
        /// </summary>
        public event MeasureProgressEventHandler MeasureProgress;

        /// <summary>
        /// For metadat update on the status bar
        /// </summary>
        public event StatusBarEventHandler StatusBar;

        #region Nested type: MeasureProgressEventHandler

        /// <summary>
        /// Receives values of 0 or more. A 0 that follows a positive value arrives as 100, and a
        /// final 0 is sent when the measurement ends.
        /// </summary>
        public delegate void MeasureProgressEventHandler(int progressValue);

        #endregion

        #region Nested type: StatusBarEventHandler

        /// <summary>
        /// Receives the fourth line of a progress reply, and an empty string when the measurement
        /// ends.
        /// </summary>
        public delegate void StatusBarEventHandler(string statusMessage);

        #endregion

        #endregion

        #region DDE Private Methods

        /// <summary>
        /// Execute the OVP command through asynch DDE
        /// </summary>
        /// <param name="commandline">The OVP call.</param>
        /// <returns></returns>
        private string OVPAsynchMeasure(string commandline)
        {
            string commandStr = string.Empty;

            try
            {
                bool isFinished = false;
                bool isStarted = false;
                bool hasNonZeroOvpProgress = false;
                string currentOvpProgress = string.Empty;

                // The abort flag is cleared here, so an abort set before this call is ignored.
                // Only an abort set while polling takes effect.
                m_booAbortMeasurement = false;
                commandStr = "COMMAND_MODE";
                var dde = new OPUSDde();
                // RequestDde is called directly rather than through SendDde, so every command
                // takes the advise path, which splits text longer than 250 characters.
                string result = dde.RequestDde(commandStr);
                if (!Functions.CheckResult(ref result)) throw new OpusException(commandStr, result);

                result = dde.RequestDde(commandline);
                if (!Functions.CheckResult(ref result)) throw new OpusException(commandStr, result);

                // The third line of the reply (index 2) becomes the thread id used by every later
                // THREAD_PROGRESS, STOP_THREAD and THREAD_RESULTS call.
                string[] threadArray = result.Split('\n');
                string threadId = threadArray[2];

                // Counts polls until progress "0" is first seen. After the start it is reset on
                // every poll, so the limit of 255 polls only bounds the wait for the start.
                byte failureCounter = 0;

                while (!isFinished)
                {
                    // Yields the rest of the time slice. Apart from this, polling is paced only by
                    // the DDE round trip.
                    Thread.Sleep(0);
                    failureCounter++;
                    //Get the Progress
                    commandStr = "THREAD_PROGRESS " + threadId;
                    result = dde.RequestDde(commandStr);
                    string[] resultArray = result.Split('\n');
                    //Inspect the array
                    currentOvpProgress = resultArray[2].Trim();

                    // Polling counts as started only when the reported progress is exactly "0".
                    // Until then no events are raised.
                    if (currentOvpProgress == "0") isStarted = true;

                    if (isStarted && !isFinished)
                    {
                        failureCounter = 0;
                        int ovpProgress;
                        int.TryParse(currentOvpProgress, NumberStyles.Integer, CultureInfo.InvariantCulture,
                                     out ovpProgress);
                        // An unparsable value becomes 0 and -1 is clamped to 0. Once a positive
                        // value has been seen, 0 is reported as 100: replies 0, 40, 0 raise 0, 40,
                        // 100.
                        if (ovpProgress < 0) ovpProgress = 0;
                        if (ovpProgress > 0) hasNonZeroOvpProgress = true;
                        if (hasNonZeroOvpProgress && ovpProgress == 0) ovpProgress = 100;
                        if (MeasureProgress != null)
                            MeasureProgress(ovpProgress);
                        // Status text is raised only when the reply has exactly four lines.
                        if (resultArray.GetUpperBound(0) == 3)
                            if (StatusBar != null)
                                StatusBar(resultArray[3]);
                    }

                    //Abnormal result
                    if (isStarted && currentOvpProgress == "-1") isFinished = true;
                    //Check to see if we should quit the loop.
                    if (m_booAbortMeasurement)
                    {
                        //we can't stop the measurement itself
                        result = dde.RequestDde("STOP_THREAD " + threadId);
                        isFinished = true;
                    }
                    //Not carrying on forever
                    if (failureCounter == 255) isFinished = true;
                }

                // After an abort the results are not read, so the method returns the last progress
                // text.
                if (!m_booAbortMeasurement)
                {
                    //Get the returned result - necessary to get rid of the OVP_PROGRESS = n set at the end
                    //It overwrites the true result when using the ddeclient.endrequest method

                    string guiResult1 = string.Empty;
                    // Keeps requesting THREAD_RESULTS until a reply contains "Invalid Thread ID",
                    // and returns the reply before it. If the first request already gets that
                    // reply, the last progress text is returned.
                    while (!currentOvpProgress.Contains("Invalid Thread ID"))
                    {
                        guiResult1 = currentOvpProgress;
                        currentOvpProgress = dde.RequestDde("THREAD_RESULTS " + threadId);
                    }
                    currentOvpProgress = guiResult1;
                }

                return currentOvpProgress;
            }
            catch (Exception ex)
            {
                ex.Data.Add("commandline", commandline);
                ex.Data.Add("Validation.AsynchMeasureOVP.OVPAsynchMeasure", commandStr);
                throw;
            }
            finally
            {
                // A fresh DDE object returns OPUS to request mode and resets the listeners,
                // whether the measurement succeeded, was aborted or threw.
                var dde = new OPUSDde();
                dde.RequestDde("REQUEST_MODE");
                if (StatusBar != null) StatusBar(string.Empty);
                if (MeasureProgress != null) MeasureProgress(0);
            }
        }

        #endregion

        #region Properties

        //used for OQ and PQ
        public string User_Comments
        {
            get { return _mStrUserComments; }
            // Inserted as-is as the OV6 value, inside single quotes, in the MeasureOVP command.
            set { _mStrUserComments = value; }
        }

        /// <summary>
        /// Optional for overriding OVP Plugin file name. If this property is set,
        /// the PerformOQTest and PerformPQTest methods will use the file name
        /// provided instead of the default OPU file.
        /// </summary>
        public string OVPPlugin
        {
            // Null or empty selects OVPPLUGIN_OQ.DLL or OVPPLUGIN_PQ.DLL, depending on the test
            // type.
            set { m_strOVPPlugin = value; }
        }

        public OVPPrintOptionsEnum OVPPrintOptions
        {
            set { _mOvpPrintOptions = value; }
        }

        /// <summary>
        /// Write-only. It is read once per poll, and setting it sends STOP_THREAD for the running
        /// thread.
        /// </summary>
        public bool AbortMeasurement
        {
            set { m_booAbortMeasurement = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Private method called by PerformOQTest and PerformPQTest
        /// </summary>
        /// <param name="channelNumber">Channel Number</param>
        /// <param name="isOq">Is OQ test; Falce for PQ test</param>
        private void PerformTest(ushort channelNumber, bool isOq = false)
        {
            var command = string.Empty;
            // ensure valid input
            if (channelNumber < 1 || channelNumber > 12)
                throw new ArgumentOutOfRangeException("channelNumber", channelNumber, Globals.ERR5);

            // A channel outside 1 to 12 throws before this block, so that exception carries no
            // added data.
            try
            {
                var channel = channelNumber.ToString(CultureInfo.InvariantCulture);

                //open the plugin
                var pluginFile = m_strOVPPlugin;
                if (isOq)
                {
                    if (string.IsNullOrEmpty(pluginFile))
                        pluginFile = "OVPPLUGIN_OQ.DLL";
                }
                else
                {
                    if (string.IsNullOrEmpty(pluginFile))
                        pluginFile = "OVPPLUGIN_PQ.DLL";
                }

                //print setting
                string printOptions;
                // DoNotPrint and any unlisted value fall to the default branch and give an empty
                // OV7.
                switch (_mOvpPrintOptions)
                {
                    case OVPPrintOptionsEnum.Print:
                        printOptions = "PRINT";
                        break;
                    case OVPPrintOptionsEnum.PrintAndShow:
                        printOptions = "PRINTSHOW";
                        break;
                    case OVPPrintOptionsEnum.PrintAndShowNoSpectra:
                        printOptions = "PRINTSKIPSPECSHOW";
                        break;
                    case OVPPrintOptionsEnum.Show:
                        printOptions = "SHOW";
                        break;
                    default:
                        printOptions = string.Empty;
                        break;
                }

                // Doubled braces become single braces. Channel 3 with Print and no plugin set
                // gives COMMAND_LINE MeasureOVP (0, {OV5='3', OV6='', OV7='PRINT',
                // PG1='OVPPLUGIN_PQ.DLL', PT1='0'}). For OQ the command is replaced with one
                // without the COMMAND_LINE prefix and with PT1='1'.
                command =
                    string.Format(
                        "COMMAND_LINE MeasureOVP (0, {{OV5='{0}', OV6='{1}', OV7='{2}', PG1='{3}', PT1='0'}});",
                        channel, _mStrUserComments, printOptions, pluginFile);

                //****************************
                //Operational Qualification
                //****************************
                if (isOq)
                    command = string.Format("MeasureOVP (0, {{OV5='{0}', OV6='{1}', OV7='{2}', PG1='{3}', PT1='1'}});",
                                            channel, _mStrUserComments, printOptions, pluginFile);

                // Receives the last THREAD_RESULTS reply, or the last progress text after an
                // abort. CheckResult then decides whether to throw.
                var result = OVPAsynchMeasure(command);

                if (!Functions.CheckResult(ref result)) throw new OpusException(command, result);
            }
            catch (Exception ex)
            {
                ex.Data.Add("channelNumber", channelNumber);
                ex.Data.Add("isOq", isOq);
                ex.Data.Add("Validation.AsynchMeasureOVP.PerformTest", command);
                throw;
            }
        }

        /// <summary>
        /// PT1='0' variant, with the PQ default plugin.
        /// </summary>
        public void PerformPQTest(ushort channelNumber)
        {
            PerformTest(channelNumber, false);
        }

        /// <summary>
        /// PT1='1' variant, with the OQ default plugin.
        /// </summary>
        public void PerformOQTest(ushort channelNumber)
        {
            PerformTest(channelNumber, true);
        }

        #endregion

        #region Enums

        /// <summary>
        /// Maps to OV7 as PRINT, SHOW, PRINTSHOW and PRINTSKIPSPECSHOW, with DoNotPrint giving
        /// empty text.
        /// </summary>
        public enum OVPPrintOptionsEnum
        {
            DoNotPrint,
            Print,
            Show,
            PrintAndShow,
            PrintAndShowNoSpectra
        }

        #endregion

        #region Member Variables

        //used for OQ and PQ
        private string _mStrUserComments = string.Empty; //used for OQ and PQ
        private OVPPrintOptionsEnum _mOvpPrintOptions;
        private string m_strOVPPlugin = string.Empty;
        /// <summary>
        /// Shared between the caller that sets AbortMeasurement and the polling loop that reads it.
        /// </summary>
        private bool m_booAbortMeasurement;

        #endregion
    }
}
