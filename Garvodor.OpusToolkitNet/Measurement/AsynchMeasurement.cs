/*
 * Starts background and sample measurements in OPUS over DDE and polls the running OPUS thread
 * until it ends, reporting progress through two events. Background and Measure each build a
 * MeasureReference or MeasureSample command and hand it to AsynchMeasure, which switches OPUS to
 * command mode, starts the command, polls THREAD_PROGRESS, collects THREAD_RESULTS and switches
 * back to request mode on every exit. Both can compare a scan-count parameter read from a file
 * against the experiment file. Measure keeps the new spectrum's clone count and file name for the
 * getters, and AbortMeasurement can end the poll while it runs.
 */
#region

using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Garvodor.OpusToolkitNet.Files;
using Garvodor.OpusToolkitNet.Info;
using Garvodor.OpusToolkitNet.Parameters;

#endregion

namespace Garvodor.OpusToolkitNet.Measurement
{
    public class AsynchMeasurement
    {
        #region Delegates

        /// <summary>
        /// Receives the parsed progress value with negatives raised to 0, and a final 0 when
        /// AsynchMeasure ends.
        /// </summary>
        public delegate void MeasureProgressEventHandler(int progressValue);

        /// <summary>
        /// Receives cell 3 of each progress reply when present, and an empty string when
        /// AsynchMeasure ends.
        /// </summary>
        public delegate void StatusBarEventHandler(string statusMessage);

        #endregion

        /// <summary>
        /// Defaults to true; only Measure reads it, to unload the new spectrum. Background does not
        /// consult it.
        /// </summary>
        private bool _mBooUnloadFile = true;
        private string _mStrSpectrumFile = string.Empty;
        private ushort _mUinCloneCount;
        /// <summary>
        /// Cleared at the start of every AsynchMeasure call, so setting it before a measurement has
        /// no effect; it has to be set while the poll loop runs, from a progress handler or another
        /// thread.
        /// </summary>
        private bool _mBooAbortMeasurement;
        /// <summary>
        /// Set only by Background from the OPUS version; Measure reads whatever value the last
        /// Background call left, or false if none ran.
        /// </summary>
        private bool _useOpus78;

        #region Events

        public event MeasureProgressEventHandler MeasureProgress;
        public event StatusBarEventHandler StatusBar;

        #endregion

        #region Properties

        public bool UnloadFile
        {
            set { _mBooUnloadFile = value; }
        }

        public ushort CloneCount
        {
            get { return _mUinCloneCount; }
        }

        public string SpectrumFile
        {
            get { return _mStrSpectrumFile; }
        }


        public bool AbortMeasurement
        {
            set { _mBooAbortMeasurement = value; }
        }

        #endregion

        /// <summary>
        /// Returns the last THREAD_RESULTS reply before OPUS answers Invalid Thread ID, or the last
        /// status string when the poll was aborted.
        /// </summary>
        private string AsynchMeasure(string commandline)
        {
            string opusCommand = string.Empty;
            try
            {
                var booInProgress = false;
                var booThreadId = false;
                var booMeasurementStarted = false;
                var strThreadProgress = string.Empty;

                _mBooAbortMeasurement = false;
                // Command mode is requested before the measurement command; the finally block
                // restores REQUEST_MODE whether or not the steps below succeed.
                opusCommand = "COMMAND_MODE";
                var opusDde = new OPUSDde();
                var result = opusDde.RequestDde(opusCommand);
                if (Functions.CheckResult(ref result) == false)
                {
                    throw new OpusException(opusCommand, result);
                }

                result = opusDde.RequestDde(commandline);
                if (Functions.CheckResult(ref result) == false)
                {
                    throw new OpusException(opusCommand, result);
                }

                string threadId;
                try
                {
                    // The thread id is the third line of the reply; a reply with fewer lines
                    // throws IndexOutOfRangeException, caught here so id 0 is polled instead.
                    threadId = result.Split(new[] {'\n'})[2];
                }
                catch (Exception)
                {
                    threadId = "0";
                }

                // A byte counter; the check against 255 below ends the loop before the counter
                // could wrap.
                byte loopCount = 0;
                while (booInProgress == false)
                {
                    // Sleep(0) only gives up the rest of the time slice, so the pace of polling is
                    // set by the DDE round trip.
                    Thread.Sleep(0);
                    //progress is undefined at the beginning
                    //and may signal '-1' for failure
                    //allow 255 retries to set a result
                    loopCount++;

                    //inquire measurement status: 
                    //0: thread is running
                    //-1: thread has terminated -> calculations complete
                    //retrieve status text:
                    //[3] = return value (0: measuring, -1: calcs finished), 
                    //[4] = progress Integer 
                    //[5] = progress statustext.
                    opusCommand = "THREAD_PROGRESS " + threadId;
                    result = opusDde.RequestDde(opusCommand);
                    // Example: a reply with lines a, b, 0 and Scanning gives status 0 and status
                    // text Scanning; a reply with fewer than three lines is treated as status -1.
                    var tmpthreadProgress = result.Split(new[] {'\n'});
                    strThreadProgress = tmpthreadProgress.GetUpperBound(0) >= 2
                        ? tmpthreadProgress[2].Trim()
                        : "-1";

                    // A first 0 proves the thread id is live; until then a -1 is not taken as
                    // completion.
                    if (strThreadProgress == "0")
                    {
                        booThreadId = true;
                    }

                    if (booThreadId && booInProgress == false)
                    {
                        // Resetting the counter on every pass once the thread is known means the
                        // 255 limit only bounds passes spent waiting for that first 0.
                        loopCount = 0;
                        // default values
                        int opusProgress;
                        // The value parsed is the status cell itself; values below zero become 0,
                        // any positive value marks the measurement as started, and after that a 0
                        // is reported as 100.
                        int.TryParse(strThreadProgress, NumberStyles.Integer, CultureInfo.InvariantCulture,
                                     out opusProgress); // [3]
                        if (opusProgress < 0)
                        {
                            opusProgress = 0;
                        }
                        if (opusProgress > 0)
                        {
                            booMeasurementStarted = true;
                        }
                        if (booMeasurementStarted && opusProgress == 0) //OPUS 6.5
                        {
                            opusProgress = 100;
                        }

                        if (MeasureProgress != null)
                        {
                            MeasureProgress(opusProgress);
                        }
                        if (tmpthreadProgress.GetUpperBound(0) >= 3 && StatusBar != null)
                        {
                            StatusBar(tmpthreadProgress[3]); // [4]
                        }
                    }
                    if (booThreadId && strThreadProgress == "-1")
                    {
                        booInProgress = true;
                    }
                    if (_mBooAbortMeasurement) //abort measurement
                    {
                        // CANCEL_THREAD is sent with OPUS 7.8 and STOP_THREAD otherwise; either
                        // way the loop ends on this pass without waiting for the thread.
                        if (_useOpus78)
                        {
                            opusDde.RequestDde("CANCEL_THREAD " + threadId);
                        }
                        else
                        {
                            opusDde.RequestDde("STOP_THREAD " + threadId); // as syncronous call
                        }
                        booInProgress = true;
                    }
                    // Example: if OPUS never reports 0 and keeps answering -1, the loop exits
                    // after 255 passes and the results phase below still runs.
                    if (loopCount == 255)
                    {
                        booInProgress = true;
                    }
                }

                if (_mBooAbortMeasurement == false)
                {
                    var strResult = string.Empty;
                    // Trace: the status -1 is kept, then reply A is requested; A is kept and the
                    // next request returns Invalid Thread ID, so A is returned. If the first reply
                    // already says Invalid Thread ID, -1 is returned.
                    while (strThreadProgress.Contains("Invalid Thread ID") == false)
                    {
                        strResult = strThreadProgress;
                        strThreadProgress = opusDde.RequestDde("THREAD_RESULTS " + threadId);
                    }
                    strThreadProgress = strResult;
                }

                return strThreadProgress;
            }
            catch (Exception ex)
            {
                ex.Data.Add("commandline", commandline);
                ex.Data.Add("Measurement.AsyncMeasurement.AsynchMeasure", opusCommand);
                throw;
            }
            finally
            {
                //switch back to request mode
                var opus = new OPUSDde();
                // Runs after success, failure or abort so OPUS is never left in command mode; the
                // events are then reset for the caller's display.
                opus.RequestDde("REQUEST_MODE");

                if (MeasureProgress != null)
                {
                    MeasureProgress(0);
                }
                if (StatusBar != null)
                {
                    StatusBar("");
                }
            }
        }

        private void Background(string xpmFile, string parmList = null, bool confirmScans = false)
        {
            if (!File.Exists(xpmFile))
            {
                throw new FileNotFoundException(Globals.ERR22, xpmFile);
            }

            // Must be set before AsynchMeasure runs, since its abort path reads this flag.
            var opusVersion = new GetOpusVersion();
            _useOpus78 = opusVersion.IsOpus78();

            var strXpmName = string.Empty;
            var strXpmPath = string.Empty;
            var strCommandline = string.Empty;

            try
            {
                var finfo = new FileInfo(xpmFile);
                strXpmName = finfo.Name;
                strXpmPath = finfo.DirectoryName;
                // Example: D:\Exp\bg.xpm gives MeasureReference (0, {EXP='bg.xpm', XPP='D:\Exp'});
                // a parameter list is placed inside the braces as given.
                strCommandline = string.Format("MeasureReference (0, {{EXP='{0}', XPP='{1}'}});", strXpmName,
                                               strXpmPath);
                if (String.IsNullOrEmpty(parmList) == false)
                {
                    strCommandline = string.Format("MeasureReference (0, {{EXP='{0}', XPP='{1}', {2}}});", strXpmName,
                                                   strXpmPath, parmList);
                }

                var opus = new OPUSDde();
                var strResult = AsynchMeasure(strCommandline);
                // The string checked here is the one AsynchMeasure returned, the last
                // THREAD_RESULTS reply.
                if (Functions.CheckResult(ref strResult) == false)
                {
                    throw new OpusException(strCommandline, strResult);
                }

                if (confirmScans)
                {
                    //check for correct reference scans - get OPUS default path
                    strCommandline = "GET_OPUSPATH";
                    strResult = opus.SendDde(strCommandline);
                    if (Functions.CheckResult(ref strResult) == false)
                    {
                        throw new OpusException(strCommandline, strResult);
                    }
                    // The OPUS directory is taken from field 2 of the GET_OPUSPATH reply.
                    var strOpusPath = Functions.ExtractResult(strResult, 2);

                    var strBgFile = Path.Combine(strOpusPath, "OPUS.BG");
                    // Without OPUS.BG in that directory the scan check is skipped and the method
                    // returns normally.
                    if (File.Exists(strBgFile) == false)
                    {
                        return;
                    }
                    //get NSR parameter
                    var rp = new ReadParameters {UnloadFile = false, Datablock = ""};
                    // This read keeps the file loaded; the next read, on the experiment file with
                    // clone 0, unloads.
                    rp.ReadParameter("NSR", strBgFile);
                    int strNsr;
                    int.TryParse((string) rp.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out strNsr);

                    rp.UnloadFile = true;
                    rp.Datablock = "";
                    rp.CloneCount = 0; //default
                    rp.ReadParameter("NSR", xpmFile);
                    int nNsr1;
                    int.TryParse((string) rp.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture, out nNsr1);
                    // A failed parse leaves 0, so two unreadable values compare equal and pass the
                    // check.
                    if (strNsr != nNsr1)
                    {
                        throw new OpusException(Globals.ERR14);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("xpmFile", xpmFile);
                ex.Data.Add("parmList", parmList);
                ex.Data.Add("confirmScans", confirmScans);
                ex.Data.Add("xpmName", strXpmName);
                ex.Data.Add("xpmPath", strXpmPath);
                ex.Data.Add("Measurement.AsynchMeasurement.Background", strCommandline);
                throw;
            }
        }

        /// <summary>
        /// Measures a background spectra according to the given xpmfile
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureBackground(string xpmFile)
        {
            // Only this overload turns the scan check on by default; the parameter-list overload
            // leaves it off.
            Background(xpmFile, null, true);
        }

        /// <summary>
        /// Measures a background spectra according to the given xpmfile and parameters
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureBackground(string xpmFile, string parmList)
        {
            Background(xpmFile, parmList, false);
        }

        /// <summary>
        /// Measures a background spectra according to the given xpmfile
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureBackground(string xpmFile, bool confirmScans)
        {
            Background(xpmFile, null, confirmScans);
        }

        private void Measure(string xpmFile, string spectraFilename = "", string spectraPath = "", string parmList = "",
                             bool confirmScans = false)
        {
            //initialize variables
            if (!File.Exists(xpmFile))
            {
                throw new FileNotFoundException(Globals.ERR22, xpmFile);
            }
            var strCommandline = string.Empty;

            var strResult = string.Empty;
            var strXpmName = string.Empty;
            var strXpmPath = string.Empty;
            var nXpmNsr = 0;
            var nBgNsr = 0;

            try
            {
                var finfo = new FileInfo(xpmFile);
                strXpmName = finfo.Name;
                strXpmPath = finfo.DirectoryName;

                // The command is left open so optional fields can be appended before closing.
                // Example: a.xpm in D:\Exp with name s gives COMMAND_LINE MeasureSample (0,
                // {EXP='a.xpm', XPP='D:\Exp', NAM='s'});
                strCommandline = string.Format("COMMAND_LINE MeasureSample (0, {{EXP='{0}', XPP='{1}'", strXpmName,
                                               strXpmPath);

                //append parameter list
                if (String.IsNullOrEmpty(spectraFilename) == false)
                {
                    strCommandline += string.Format(", NAM='{0}'", spectraFilename);
                }

                if (String.IsNullOrEmpty(spectraPath) == false)
                {
                    strCommandline += string.Format(", PTH='{0}'", spectraPath);
                }

                if (String.IsNullOrEmpty(parmList) == false)
                {
                    strCommandline += string.Format(", {0}", parmList);
                }
                strCommandline = strCommandline + "});";

                //Measure Sample AND handle DDE result
                strResult = AsynchMeasure(strCommandline);
                if (Functions.CheckResult(ref strResult) == false)
                {
                    throw new OpusException(strCommandline, strResult);
                }

                // Clone count and spectrum path come from positions 2 and 3 of the final result
                // and serve the getters and the unload below.
                _mUinCloneCount = Functions.ExtractCloneCount(strResult, 2);
                _mStrSpectrumFile = Functions.ExtractFilename(strResult, 3);

                // The check needs the new spectrum on disk; if it is absent, no comparison is
                // made.
                if (confirmScans && File.Exists(_mStrSpectrumFile))
                {
                    //get NSS from spectrum file
                    var rp = new ReadParameters {UnloadFile = false, Datablock = ""};
                    // The spectrum's NSS goes into nBgNsr and the experiment file's into nXpmNsr;
                    // a failed parse leaves 0 in either.
                    rp.ReadParameter("NSS", _mStrSpectrumFile);
                    int.TryParse((string) rp.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture,
                                 out nBgNsr);

                    //get NSS from xpm file
                    rp.UnloadFile = true;
                    rp.Datablock = "";
                    rp.ReadParameter("NSS", xpmFile);
                    int.TryParse((string) rp.ParamValues, NumberStyles.Integer, CultureInfo.InvariantCulture,
                                 out nXpmNsr);

                    //compare NSS
                    if (nBgNsr != nXpmNsr)
                    {
                        throw new OpusException(Globals.ERR14);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Data.Add("xpmFile", xpmFile);
                ex.Data.Add("spectraFilename", spectraFilename);
                ex.Data.Add("spectraPath", spectraPath);
                ex.Data.Add("parmList", parmList);
                ex.Data.Add("confirmScans", confirmScans);
                ex.Data.Add("Measurement.AsynchMeasurement.Measure", strCommandline);
                ex.Data.Add("result", strResult);
                ex.Data.Add("xpmName", strXpmName);
                ex.Data.Add("xpmPath", strXpmPath);
                ex.Data.Add("_mUinCloneCount", _mUinCloneCount);
                ex.Data.Add("_mStrSpectrumFile", _mStrSpectrumFile);
                throw;
            }
            finally
            {
                // Runs on success and on failure, but only when the path kept in the field names a
                // file on disk.
                if (_mBooUnloadFile && File.Exists(_mStrSpectrumFile))
                {
                    var uf = new UnloadFiles();
                    uf.UnloadFile(_mStrSpectrumFile, _mUinCloneCount);
                }
            }
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureSample(string xpmFile)
        {
            // The shorter overloads pass empty strings, which Measure treats as absent and leaves
            // out of the command.
            Measure(xpmFile);
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile and parameters
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureSample(string xpmFile, string parmList)
        {
            Measure(xpmFile, "", "", parmList);
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        public void MeasureSample(string xpmFile, bool confirmScans)
        {
            Measure(xpmFile, "", "", "", confirmScans);
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile, sample filename and sample spectra path
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        /// <param name="spectraFilename">String</param>
        /// <param name="spectraPath">String</param>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath)
        {
            Measure(xpmFile, spectraFilename, spectraPath);
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile, sample filename and sample spectra path
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        /// <param name="spectraFilename">String</param>
        /// <param name="spectraPath">String</param>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath, bool confirmScans)
        {
            Measure(xpmFile, spectraFilename, spectraPath, "", confirmScans);
        }

        /// <summary>
        /// Measures a sample spectra according to the given xpmfile, sample filename and sample spectra path and parameters
        /// </summary>
        /// <param name="xpmFile">String - full path of the Opus experiment file</param>
        /// <param name="spectraFilename">String</param>
        /// <param name="spectraPath">String</param>
        public void MeasureSample(string xpmFile, string spectraFilename, string spectraPath, string parmList)
        {
            Measure(xpmFile, spectraFilename, spectraPath, parmList);
        }
    }
}
